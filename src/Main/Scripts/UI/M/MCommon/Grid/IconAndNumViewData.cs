/*
 * Observable data for an icon with a number beside it. Both parts start visible, and the Update
 * overloads set only the icon name and number text.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MCommon.Grid
{
    internal class IconAndNumViewData : ViewData
    {
        protected override void Init()
        {
            ShowIcon = NewVal(true);
            ShowNum = NewVal(true);
            IconName = NewVal(string.Empty);
            NumStr = NewVal(string.Empty);
        }

        public ObsVal<bool> ShowIcon { get; private set; }
        public ObsVal<bool> ShowNum { get; private set; }
        public ObsVal<string> IconName { get; private set; }
        public ObsVal<string> NumStr { get; private set; }

        public void Update(string iconName, string numStr)
        {
            IconName.Value = iconName;
            NumStr.Value = numStr;
        }

        public void Update(ResourcesType type, string numStr)
        {
            // Converts the resource type to its sprite name and delegates to the string overload.
            Update(TextUtil.GetResSpriteName(type), numStr);
        }
    }
}
