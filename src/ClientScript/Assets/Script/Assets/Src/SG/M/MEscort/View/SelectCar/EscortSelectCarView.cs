/*
 * Defines the car-selection panel. Its view data holds the title, cost and resource strings and a
 * list of car entries. The view loads the prefab, binds that data to the panel component and
 * routes four named button clicks to the presenter. Loading must finish before pause or continue,
 * because both toggle the prefab object that loading stores.
 */
using FF.IOC.Injection;
using FF.Event.Observable;
using FF.Worker;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MCommon.ScrollView;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MEscort.View.SelectCar
{

    class EscortSelectCarViewData : BasicPanelViewData
    {
        protected override void Init()
        {
            base.Init();
            this.Title.Value = CommonExtensions.GetLan("ESCORT_SELECT_CAR_TITLE");

            // Both strings start empty, so bound text fields show nothing until a value is
            // assigned.
            this.CostText = NewVal<string>(string.Empty);
            this.ResStr = NewVal<string>(string.Empty);

            this.CarList = NewData<ListViewData<EscortSelectCarItemViewData>>();
        }

        public ObsVal<string> CostText { get; private set; }
        public ObsVal<string> ResStr { get; private set; }

        public ListViewData<EscortSelectCarItemViewData> CarList { get; private set; }
    }

    class EscortSelectCarView : BasicPanelView<EscortSelectCarPresenter>
    {
        [Inject(false)]
        EscortSelectCarViewData mViewData;

        protected override ObsVal<string> PanelTitle
        {
            get
            {
                return mViewData.Title;
            }
        }

        /// <summary>
        /// Set only by DoLoadPanel; DoContinuePanel and DoPausePanel dereference it, so they depend
        /// on loading having completed.
        /// </summary>
        UnityEngine.GameObject mPanel;
        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            var mGhost = NewResGhost();
            yield return ResService.LoadPrefab("escort/prefab/escortselectcarpanel", "EscortSelectCarPanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();


            mPanel.GetComponent<EscortSelectCarPanel>().BindData(mViewData);

            // Each handler runs only for clicks whose element name matches exactly. The two
            // refresh buttons differ only in the refresh type they pass, NORMAL or SYCEE.
            UIEvent.onClick.AddHandler(() => { Presenter.RefreshCar(Server.Enum.CarRefreshType.NORMAL); }).Filter((e) => { return e.ElementName == "RefreshBtn"; });
            UIEvent.onClick.AddHandler(() => { Presenter.RefreshCar(Server.Enum.CarRefreshType.SYCEE); }).Filter((e) => { return e.ElementName == "RefreshTopQualityBtn"; });
            // The self and for-help buttons call the same Escort method, passing true and false
            // respectively.
            UIEvent.onClick.AddHandler(() => { Presenter.Escort(true); }).Filter((e) => { return e.ElementName == "EscortSelfBtn"; });
            UIEvent.onClick.AddHandler(() => { Presenter.Escort(false); }).Filter((e) => { return e.ElementName == "EscortForHelpBtn"; });
        }

        protected override void DoContinuePanel()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {

        }
    }
}
