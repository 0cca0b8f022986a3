/*
 * Drives the soldier selection popup. DoPopLoad loads the panel prefab into Container, binds the
 * injected TroopSoldierSelectVD to it and registers click handlers. Each handler is filtered by
 * element name and forwards to the presenter or closes the popup. Pausing and continuing the popup
 * hide and show the same panel, so both depend on DoPopLoad having stored it first.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MTroop.View
{
    class TroopSoldierSelectView : BasicPopView<TroopFighterSelectPresenter>
    {
        [ Inject (false)]
        private  TroopSoldierSelectVD mTroopSoldierSelectVD;

        /// <summary>
        /// Set in DoPopLoad from the loaded prefab and used by the pause and continue hooks.
        /// </summary>
        private TroopSoldierSelectPanel mTroopSoliderSelectPanel;
        
        protected    override    void    DoPopContinue()
        {
            // This brings back the panel hidden in DoPopPause.
            mTroopSoliderSelectPanel.gameObject.SetActive(true);
        }
        
        protected    override    IEnumerator<Yieldable>  DoEnter(object[] args)
        {
            // Entering shows the container with AppearType.NONE, and exiting below reverses it
            // with Disappear.
            yield return Container.Appear(AppearType.NONE); 
        }

        protected    override    IEnumerator<Yieldable>  DoExit()
        {
            yield return Container.Disappear();
        }

        protected    override    IEnumerator<Yieldable>  DoPopLoad(object[] args)
        {
            var ghost = NewResGhost();
            // The prefab is loaded through a fresh ghost, and the panel component is read from
            // that ghost once the load has been yielded on.
            yield return ResService.LoadPrefab("troop/prefab/troopsoldierselectpanel", "TroopSoldierSelectPanel", ghost, Container, true);
            mTroopSoliderSelectPanel = ghost.AsPrefab().GetComponent<TroopSoldierSelectPanel>();
            // Binding happens before any handler is added, so items clicked later already carry
            // the view data read by GetData.
            mTroopSoliderSelectPanel.BindData(mTroopSoldierSelectVD);

            //关闭按钮
            UIEvent.onClick.AddHandler (  () =>   {
                Close ();       
            }).Filter (catcher => catcher.ElementName == "CloseBtn");
            
            //确认
            UIEvent.onClick.AddHandler (  (catcher, data) =>   {
                Presenter.SureSelect();
            }).Filter (catcher => catcher.ElementName == "SureBtn");
            
            //选中佣兵
            UIEvent.onClick.AddHandler (  (catcher, data) =>   {
                // The clicked element's TroopFighterSelectItemVD is handed to the presenter to
                // select that soldier.
                Presenter.SelectSoldier (catcher.GetData<TroopFighterSelectItemVD>());
            }).Filter (catcher => catcher.ElementName == "SoldierItem");
            
            // OutFormBtn closes the popup just as CloseBtn does; its label comes from the common
            // cancel text.
            UIEvent.onClick.AddHandler (  () =>   {
                Close ();
            }).Filter (catcher => catcher.ElementName == "OutFormBtn");
            
            //上阵
            UIEvent.onClick.AddHandler (  (catcher, data) =>   {
                // OnFormBtn passes the item data of the clicked row to the presenter.
                Presenter.OnGeneralFormPoint(catcher.GetData<TroopFighterSelectItemVD>());
            }).Filter (catcher => catcher.ElementName == "OnFormBtn");

            UIEvent.onClick.AddHandler((catcher, data)=>
            {
                // The skill's LeftDesc from the clicked grid item is cast to string and handed to
                // the presenter.
                Presenter.CheckSkill((string)catcher.GetData<ItemGridViewData>().LeftDesc);
            }).Filter(catcher => catcher.ElementName == "SkillItem");
        }
        
        protected    override    void    DoPopPause()
        {
            // Pausing deactivates the panel's GameObject rather than unloading it, so
            // DoPopContinue can show the same panel again.
            mTroopSoliderSelectPanel.gameObject.SetActive (false);
        }
        
        protected    override    void    DoUnload()
        {
        }
    }
}
