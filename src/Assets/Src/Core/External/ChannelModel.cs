/*
 * Channel descriptor whose Code getter always returns string.Empty.
 */
namespace Assets.Src.Core.External
{
    public class ChannelModel
    {
        public string Code
        {
            get { return string.Empty; }
        }

    }
}
