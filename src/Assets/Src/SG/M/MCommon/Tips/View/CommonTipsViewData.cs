/*
 * Observable data behind the item tips popup: a nested item grid data plus name and description
 * strings. Init creates all three, and both strings start empty.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.Tips.View
{
    /// <summary>
    /// 物品提示框的数据: 物品格子、名字与说明
    /// </summary>
    class CommonTipsViewData : ViewData
    {
        protected override void Init()
        {
            ItemGrid = NewData<ItemGridViewData>();
            Name = NewVal(string.Empty);
            Desc = NewVal(string.Empty);
        }

        public ItemGridViewData ItemGrid { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> Desc { get; private set; }
    }
}
