/* 武器建造 EquipModule */

using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MPlayer.View;
using Assets.Src.Core.Common;
using FF.Event;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MEquip.View;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MPackages;

namespace Assets.Src.SG.M.MEquip
{
    /// <summary>
    /// Registers the equipment feature with the framework: one event group, two item models under
    /// string keys, one service, and eight view codes, each tied to a view class, a presenter
    /// class, a display type and a view-data class. Each override only fills the helper it is
    /// given, and the class holds no state of its own.
    /// </summary>
    internal class EquipModule : Assets.Src.Core.Framework.BasicModule
    {
        public EquipModule()
            : base()
        {

        }

        protected override void DoConfigEvent(BasicModule.EventGroupBindHelper helper)
        {
            helper.Bind<EquipEventGroup>();

        }

        /// <summary>
        /// ArmStoreModel and EquipModel are bound under these string keys. EquipService later reads
        /// ArmStoreModel entries with SGItemType.ARM_STORE and builds each Equip from the
        /// EquipModel for its item ID.
        /// </summary>
        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            helper.Bind("ArmStoreModel").To<ArmStoreModel>();
            helper.Bind("EquipModel").To<EquipModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<EquipService>();
        }

        /// <summary>
        /// Each view code maps to a view and presenter pair plus its view-data class. UI_CONTENT is
        /// used for the equip, storage and improve screens, and UI_POP for the info, decompose and
        /// gain pop-ups. The builder returned by each fluent chain is discarded with _.
        /// </summary>
        protected override void DoConfigView(ViewBindHelper helper)
        {
             _ = helper.BindViewCode("EQUIP").To<EquipView, EquipPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<EquipViewData>();

            _ = helper.BindViewCode("EQUIP_STORAGE").To<EquipStorageView, EquipStoragePresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<EquipStorageViewData>();

            _= helper.BindViewCode("EQUIP_CHECKD_INFO").To<EquipCheckedView, EquipCheckedPresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<EquipCheckedViewData>();
            _ = helper.BindViewCode("EQUIP_IMPROVE").To<EquipImproveView, EquipImprovePresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<EquipImproveViewData>();
            // CHIP_CHECKD_INFO is the pop-up whose presenter, ChipCheckdInfoPresenter, fills
            // ChipCheckdInfoViewData.
            _ = helper.BindViewCode("CHIP_CHECKD_INFO").To<ChipCheckdInfoView, ChipCheckdInfoPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<ChipCheckdInfoViewData>();

            _ = helper.BindViewCode("EQUIP_DECOMPOSE").To<EquipDecomposeView, EquipDecomposePresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<EquipDecomposeViewData>();
            _ = helper.BindViewCode("EQUIP_DECOMPOSE_INFO").To<EquipDecomposeInfoView, EquipDecomposeInfoPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<EquipDecomposeInfoViewData>();

            _= helper.BindViewCode("EQUIP_GAIN_INFO").To<EquipGainInfoView, EquipGainInfoPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<EquipGainInfoViewData>();

        }

        protected override void DoPreConfig()
        {
        }
    }
}
