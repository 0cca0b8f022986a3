/*
 * Pairs a TextContentModel with the title and content text already resolved for one mail or chat
 * message. It can also hold an untyped payload, such as a generated report, set through
 * UpdateData. ID comes from the base item's ItemID.
 */
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MTextContent.Domain
{
    class TextContent : BasicItem<TextContentModel>
    {
        public TextContent(TextContentModel model, string title, string content)
            : base(model)
        {
            Title = title;
            Content = content;
        }
        public string Title { get; private set; }
        public string Content { get; private set; }
        public object Data { get; private set; }
        public void UpdateData(object data)
        {
            Data = data;
        }
        /// <summary>
        /// Casts the stored payload directly, so T must match the type that UpdateData stored.
        /// </summary>
        public T GetData<T>()
        {
            return (T)Data;
        }
        public bool HasData()
        {
            return Data.IsNotNull();
        }
        public override long ID
        {
            get { return ItemID; }
        }
    }
}
