/*
 * Shows a pop-up comparing a player's old and new upgrade values. PlayerUpgradeContentViewData
 * holds observable strings for level, troop count, leadership level, equipment level and
 * new-content text, and UpdateContent fills them from two PlayerUpgradeContent objects. DoPopLoad
 * loads the panel prefab under Container, binds the injected view data to its
 * PlayerUpgradeContentPanel component and registers the background-click close. Pause and continue
 * only toggle the loaded panel, so they depend on DoPopLoad having assigned mPanel first.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPlayer.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MPlayer.View
{
    class PlayerUpgradeContentView : BasicPopView<PlayerUpgradeContentPresenter>
    {
        [Inject]
        private PlayerUpgradeContentViewData mViewData;

        /// <summary>
        /// Fixed to false; closing on a background click is instead done by the ClickBg handler
        /// registered in DoPopLoad.
        /// </summary>
        protected override bool ClickToClose { get { return false; } }

        private GameObject mPanel;

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab(
                "player/prefab/playerupgradecontentpanel",
                "PlayerUpgradeContentPanel",
                ghost, Container, true);
            // mPanel stays null until this line, so DoPopPause and DoPopContinue must not run
            // before the load completes.
            mPanel = ghost.AsPrefab();
            mPanel.GetComponent<PlayerUpgradeContentPanel>().BindData(mViewData);

            // Reacts only to clicks from the element named ClickBg: the panel's GraphicRaycaster
            // and Canvas components are destroyed first, and only then is Close called.
            UIEvent.onClick.AddHandler(() =>
            {
                Object.Destroy(mPanel.GetComponent<GraphicRaycaster>());
                Object.Destroy(mPanel.GetComponent<Canvas>());
                Close();
            })
            .Filter((catcher) => { return catcher.ElementName == "ClickBg"; });
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {

        }
    }

    class PlayerUpgradeContentViewData : ViewData
    {
        public ObsVal<string> OldLevel { get; private set; }
        public ObsVal<string> NewLevel { get; private set; }
        public ObsVal<string> TroopsNumDesc { get; private set; }
        public ObsVal<string> OldTroopsNum { get; private set; }
        public ObsVal<string> NewTroopsNum { get; private set; }
        public ObsVal<string> LeaderShipLVDesc { get; private set; }
        public ObsVal<string> NewLeaderShipLV { get; private set; }
        public ObsVal<string> OldLeaderShipLV { get; private set; }
        public ObsVal<string> EquipLVDesc { get; private set; }
        public ObsVal<string> NewEquipLV { get; private set; }
        public ObsVal<string> OldEquipLV { get; private set; }
        public ObsVal<string> NewContent { get; private set; }
        public ObsVal<bool> ShowNewContent { get; private set; }

        /// <summary>
        /// Every value is created here; the before and after fields start empty until UpdateContent
        /// runs, while the three description labels take their localized text once at Init.
        /// </summary>
        protected override void Init()
        {
            OldLevel = NewVal<string>(string.Empty);
            NewLevel = NewVal<string>(string.Empty);
            OldTroopsNum = NewVal<string>(string.Empty);
            NewTroopsNum = NewVal<string>(string.Empty);
            NewLeaderShipLV = NewVal<string>(string.Empty);
            OldLeaderShipLV = NewVal<string>(string.Empty);
            NewEquipLV = NewVal<string>(string.Empty);
            OldEquipLV = NewVal<string>(string.Empty);
            NewContent = NewVal<string>(string.Empty);

            TroopsNumDesc = NewVal<string>("PLAYER_UPGRADE_TROOPS_NUM_DESC".GetLan());
            LeaderShipLVDesc =  NewVal<string>("PLAYER_UPGRADE_LEADERSHIP_LV_DESC".GetLan());
            EquipLVDesc = NewVal<string>("PLAYER_UPGRADE_EQUIP_LV_DESC".GetLan());
            ShowNewContent = NewVal<bool>(false);
        }

        /// <summary>
        /// Copies one upgrade step into the observable values. Old values are taken as the already
        /// prepared strings of oldContent (LevelDesc and the _C fields), while new numeric values
        /// are converted with ToString and passed through FormatGreen. Both arguments must be
        /// non-null. Example: a new TroopsNum of 1200 becomes "1200" before FormatGreen is applied.
        /// </summary>
        public void UpdateContent(PlayerUpgradeContent oldContent, PlayerUpgradeContent newContent)
        {
            OldLevel.Value = oldContent.LevelDesc;
            NewLevel.Value = newContent.LevelDesc;
            OldTroopsNum.Value = oldContent.TroopsNum_C;
            NewTroopsNum.Value = newContent.TroopsNum.ToString().FormatGreen();
            OldLeaderShipLV.Value = oldContent.LeaderShipLV_C;
            NewLeaderShipLV.Value = newContent.LeaderShipLV.ToString().FormatGreen();
            OldEquipLV.Value = oldContent.EquipLV_C;
            NewEquipLV.Value = newContent.EquipLV.ToString().FormatGreen();
            NewContent.Value = newContent.NewContentDesc;
            ShowNewContent.Value = newContent.ShowNewContent;
        }
    }
}
