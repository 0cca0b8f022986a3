/*
 * Builds the legion function list from three comma-separated localized strings, pairing their
 * entries by index into LegionFunction records. Each record is then mapped onto a list item's
 * icon, name, description and prompt type.
 */
namespace Assets.Src.SG.M.MLegion.View
{
    #region Imports

    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MLegion.Domain;
    using FF.Event.Observable;
    using global::System;
    using global::System.Collections.Generic;

    #endregion

    class LegionFuncContainerViewData : ViewData
    {
        public ListViewData<LegionFuncItemViewData> FuncItemList { get; private set; }

        protected override void Init()
        {
            FuncItemList = this.NewData<ListViewData<LegionFuncItemViewData>>();

            List<LegionFunction> funcs = new List<LegionFunction>();

            // The loop length comes from names; descs and funcTypes need at least as many
            // comma-separated entries, or indexing throws.
            String[] names = ((String)Local.Ins["LEGION_LEGIONFUNCVIEW_FUNC_NAME"]).Split(',');
            String[] descs = ((String)Local.Ins["LEGION_LEGIONFUNCVIEW_FUNC_DESC"]).Split(',');//描述
            String[] funcTypes = ((String)Local.Ins["LEGION_LEGIONFUNCVIEW_FUNC_PROMPT_TYPE"]).Split(',');//提示
            for (int i = 0; i < names.Length; i++)
            {
                LegionFunction data = new LegionFunction();
                // The index doubles as item id and icon suffix: the third entry gets ID 2 and icon
                // name legionFunc_2.
                data.ItemID = i;
                data.Name = names[i];
                data.Desc = descs[i];
                data.Type = funcTypes[i].ToEnum<FuncPromptType>();
                funcs.Add(data);
            }
            FuncItemList.RefreshDataList(funcs, (data, item) =>
            {
                // The right-side description on the icon grid is turned off for every function
                // item.
                data.Icon.HasRightDesc.Value = false;
                data.Icon.IconName.Value = "legionFunc_" + item.ItemID;
                data.Icon.ItemID.Value = item.ItemID;
                data.Name.Value = item.Name;
                data.Desc.Value = item.Desc;
                data.PromptType.Value = item.Type;
            });
        }
    }
}
