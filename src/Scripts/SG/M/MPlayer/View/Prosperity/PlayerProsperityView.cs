/*
 * Shows the prosperity pop-up. DoPopLoad loads the panel prefab under Container and binds the
 * injected PlayerProsperityViewData to its PlayerProsperityPanel component.
 * PlayerProsperityPresenter writes the level descriptions into that data type when the view is
 * entered. The view has no click handlers of its own, and pause and continue only toggle the
 * loaded panel, which is null until DoPopLoad assigns it.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MPlayer.View.Prosperity
{
    class PlayerProsperityView : BasicPopView<PlayerProsperityPresenter>
    {
        [Inject]
        private PlayerProsperityViewData mViewData;
        private GameObject mPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab(
                "player/prefab/playerprosperitypanel",
                "PlayerProsperityPanel",
                mGhost,
                Container,
                true);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<PlayerProsperityPanel>().BindData(mViewData);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {

        }
    }

    class PlayerProsperityViewData : ItemGridViewData
    {
        public ObsVal<string> NameAndLevel { get; private set; }

        /// <summary>
        /// 增加的兵力值
        /// </summary>
        public ObsVal<string> SoilderNumStr { get; private set; }
        
        /// <summary>
        /// 当前增加的繁荣度数值
        /// </summary>
        public ObsVal<string> CurrValueStr { get; private set; }

        /// <summary>
        /// 当前繁荣度
        /// </summary>
        public ObsVal<string> NowLevelTitle { get; private set; }
        /// <summary>
        /// Written by PlayerProsperityPresenter with the formatted description of the current
        /// prosperity level.
        /// </summary>
        public ObsVal<string> NowLevelDesc { get; private set; }

        /// <summary>
        /// 下一级繁荣度
        /// </summary>
        public ObsVal<string> NextLevelTitle { get; private set; }
        /// <summary>
        /// Written by PlayerProsperityPresenter for the level one above the current one.
        /// </summary>
        public ObsVal<string> NextLevelDesc { get; private set; }

        public ObsVal<string> Desc { get; private set; }

        /// <summary>
        /// The two level titles and Desc take their localized text once here. NameAndLevel,
        /// SoilderNumStr and CurrValueStr start empty and are not written by
        /// PlayerProsperityPresenter.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            NameAndLevel = NewVal<string>(string.Empty);
            SoilderNumStr = NewVal<string>(string.Empty);
            CurrValueStr = NewVal<string>(string.Empty);

            NowLevelTitle = NewVal<string>((string)Local.Ins["PLAYER_PROSPERITY_NOW_LEVEL_TITLE"]);
            NowLevelDesc = NewVal<string>(string.Empty);

            NextLevelTitle = NewVal<string>((string)Local.Ins["PLAYER_PROSPERITY_NEXT_LEVEL_TITLE"]);
            NextLevelDesc = NewVal<string>(string.Empty);

            Desc = NewVal<string>((string)Local.Ins["PLAYER_PROSPERITY_DESC"]);
        }
    }
}
