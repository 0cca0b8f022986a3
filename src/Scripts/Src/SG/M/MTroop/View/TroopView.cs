/*
 * Panel view for the troop window. On load it waits for the TroopPanel prefab to load into the
 * container, binds the injected TroopViewData, and pushes each formation slot's position into the
 * bound panel. It then registers UI event handlers that route clicks and custom events, by element
 * name, to presenter calls. Enter, continue and pause only show, hide or animate the already
 * loaded panel, so they rely on DoLoadPanel having run first.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MTroop.Domain;

namespace Assets.Src.SG.M.MTroop.View
{
    class TroopView : BasicPanelView<TroopPresenter>
{
        /// <summary>
        /// Supplied by injection, not created here; the title, the binding and the point positions
        /// all read from it.
        /// </summary>
        [Inject(false)]
        private TroopViewData mViewData;

        /// <summary>
        /// Assigned in DoLoadPanel; the other lifecycle methods dereference it without a check.
        /// </summary>
        private TroopPanel mTroopPanel;

        protected override ObsVal<string> PanelTitle
        {
            get { return mViewData.Title; }
        }

        protected override bool ShowAnime
        {
            get
            {
                // Opening the panel with the code TROOP_NO_ANIME turns the animation off; any
                // other code, null included, leaves it on.
                return Code != "TROOP_NO_ANIME";
            }
        }

        protected override void DoContinuePanel()
        {
            // Undoes the deactivation done in DoPausePanel.
            mTroopPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            mTroopPanel.SetActive(true);
            // The panel is activated first, then the container's appear step is yielded, so
            // entering completes only after it.
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        /// <summary>
        /// 加载Prefab，绑定数据，注册事件
        /// </summary>
        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            // The ghost receives the loaded prefab; yielding on the load means AsPrefab below is
            // reached only once loading has finished.
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("troop/prefab/trooppanel",
                "TroopPanel", ghost, Container);
            mTroopPanel = ghost.AsPrefab().GetComponent<TroopPanel>();

            // BindData must come before AddPointPos, because binding is what assigns TroopPanel's
            // troop set reference that the positions are forwarded to.
            mTroopPanel.BindData(mViewData);
            foreach (var index in CommonExtensions.GetValues<FormIndex>())
            {
                // One position per FormIndex value, taken from the matching point of the troop set
                // form, reaches the formation panel.
                mTroopPanel.AddPointPos(index, mViewData.TroopSet.TroopForm.Form.GetPoint(index).PointPos);
            }
            // Handlers are registered last, after the panel is fully bound.
            AddHandler();
        }

        /// <summary>
        /// Each registration adds a handler to a UIEvent stream, casts the result to
        /// EventFilter&lt;UIVisualElement&gt; and filters on ElementName, so a lambda fires only
        /// for elements whose name matches. Renaming an element in the prefab disconnects it with
        /// no error. Handlers without parameters ignore the catcher and pointer data.
        /// </summary>
        private void AddHandler()
        {
            UIEvent.onTabSelected
                .AddHandler((UIVisualElement catcher, int index) =>
                {
                    // Only the tab index is forwarded; the catcher is unused.
                    Presenter.SelectTab(index);
                });

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler(() =>
                {
                    // Challenge yields a coroutine that is started as a job rather than awaited;
                    // JoinBtn below triggers the same call.
                    Presenter.Challenge().RunAsJob();
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "BattleBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) =>
                {
                    // MainCityFormBtn, TemplateFormBtn and ChangeBtn all lead to the same SetForm
                    // call.
                    Presenter.SetForm();
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "MainCityFormBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) =>
                {
                    Presenter.SetForm();
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "TemplateFormBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) =>
                {
                    Presenter.MopUp();
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "MopUpBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) =>
                {
                    // A click that ends a drag is ignored, so dragging across a formation point
                    // does not also open the soldier selection.
                    if (!data.dragging)
                    {
                        // The point's own FormPointViewData, attached to its visual element, tells
                        // the presenter which slot was clicked.
                        Presenter.OpenSoldierSelectPanel(catcher.GetData<FormPointViewData>());
                    }
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "FormPointVisual");

            ((EventFilter<UIVisualElement>)UIEvent.onCustom
                .AddHandler((UIVisualElement catcher, string name, object data) =>
                {
                    // The custom event's name and payload are passed through. The payload is cast
                    // to FormPointViewData, so a payload of any other type throws
                    // InvalidCastException, while null passes through.
                    Presenter.OnMoveForm(name, catcher.GetData<FormPointViewData>(), (FormPointViewData) data);
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "FormPointGrid");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) =>
                {
                    Presenter.SetMaxPowerForm();
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "MaxPowerBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) =>
                {
                    Presenter.SetMaxDeadWeightForm();
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "MaxDeadWeightBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler(() =>
                {
                    Presenter.OpenEquipView();
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "EquipBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler(() =>
                {
                    Presenter.UseForm();
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "UseFormBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler(() =>
                {
                    Presenter.Challenge().RunAsJob();
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "JoinBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler(() =>
                {
                    Presenter.SetForm();
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "ChangeBtn");

            //一键赛马
            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler(() =>
                {
                    // The bulk repair buttons pass only a RepairSoldierType; the presenter decides
                    // which soldiers are repaired.
                    Presenter.MoreRepairSoldiers(RepairSoldierType.GOLD);
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "AllSyceeRepairBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler(() =>
                {
                    Presenter.MoreRepairSoldiers(RepairSoldierType.COIN);
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "AllGoldRepairBtn");

            //单条赛马
            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) =>
                {
                    var vd = catcher.GetData<TroopRepairItemViewData>();
                    // The row's soldier is identified by its item ID as a string, read from the
                    // data that TroopRepairItem placed on its catchers.
                    Presenter.SingleRepairSoldier(vd.Soldier.Value.ItemID.ToString(), RepairSoldierType.GOLD);
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "SyceeRepairBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) =>
                {
                    var vd = catcher.GetData<TroopRepairItemViewData>();
                    // Same lookup as the sycee row button, with COIN as the repair type.
                    Presenter.SingleRepairSoldier(vd.Soldier.Value.ItemID.ToString(), RepairSoldierType.COIN);
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "GoldRepairBtn");

            //执行任务
            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) =>
                {
                    // QuestTask from the row data is cast explicitly, so a value of another type
                    // makes the cast throw. The return and speed-up buttons below use the same
                    // cast.
                    Presenter.OpenExecuteTaskInfo((QuestTask) catcher.GetData<TroopExecuteTaskVD>().QuestTask);
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "InfoBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) =>
                {
                    Presenter.ExecuteTaskComeBack((QuestTask) catcher.GetData<TroopExecuteTaskVD>().QuestTask);
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "ComeBackBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) =>
                {
                    Presenter.MarchSpeedUp((QuestTask) catcher.GetData<TroopExecuteTaskVD>().QuestTask);
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "SpeedUpBtn");

            //护送统领
            ((EventFilter<UIVisualElement>)UIEvent.onClick
                .AddHandler(()=>
                {
                    Presenter.Escort();
                }))
                .Filter((UIVisualElement catcher) => catcher.ElementName == "EscortBtn");
        }

        /// <summary>
        /// 暂停
        /// </summary>
        protected override void DoPausePanel()
        {
            // Pausing only hides the panel; DoContinuePanel shows it again without rebinding.
            mTroopPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// 卸载
        /// </summary>
        protected override void DoUnloadPanel()
        {
        }
    }
}
