/*
 * Binds the battle HUD to observable view data: troop names and levels, general names and head
 * icons, energy pips for each side, and the round counter. After BindData, the Bind helpers update
 * the widgets when the bound values change. Each side's energy pips are rebuilt from scratch
 * whenever that general's MP changes. The skip button is turned on one second after each enable,
 * through a job.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FF;
using FF.Worker;
using FF.Event.Observable;
using Assets.Src.SG.M.MBattle.View;
using Assets.Src.SG.System.Visual;

internal class BattleUIPanel : MonoBehaviour
{
    [SerializeField]
    private Text attackTroopName;
    [SerializeField]
    private Text attackTroopLevel;
    [SerializeField]
    private Text defendTroopName;
    [SerializeField]
    private Text defendTroopLevel;
    [SerializeField]
    private Text atkGeneralName;
    [SerializeField]
    private SpriteText atkHeadIcon;
    [SerializeField]
    private GameObject energyItem;
    [SerializeField]
    private GameObject arkEnergyCon;
    [SerializeField]
    private GameObject defEnergyCon;
    [SerializeField]
    private Text defGeneralName;
    [SerializeField]
    private SpriteText defHeadIcon;
    [SerializeField]
    private GameObject atkGeneralInfo;
    [SerializeField]
    private Image atkGeneralDefaultHead;
    [SerializeField]
    private GameObject defGeneralInfo;
    [SerializeField]
    private Text roundText;
    [SerializeField]
    private UIEventCatcher skipBtn;
    /// <summary>
    /// These lists hold the pip clones currently shown for each side's energy, so the MP callbacks
    /// can return them before they build new ones.
    /// </summary>
    private IList<GameObject> atkEnergyItemList;
    private IList<GameObject> defEnergyItemList;

    /// <summary>
    /// Runs each time the panel becomes active and sets the skip button's enabled flag one second
    /// later.
    /// </summary>
    private void OnEnable()
    {
        this.DelayEnableSkipBtn().RunAsJob();
    }

    private IEnumerator<Yieldable> DelayEnableSkipBtn()
    {
        yield return Jobs.WaitSecond(1f, false);
        this.skipBtn.enabled = true;
        yield break;
    }

    public void BindData(BattleViewData vd)
    {
        // New lists are made on each bind, so pips that were tracked in the old lists are no
        // longer reachable from here.
        this.atkEnergyItemList = new List<GameObject>();
        this.defEnergyItemList = new List<GameObject>();
        TroopViewData attackTroop = vd.AttackTroop;
        TroopViewData defendTroop = vd.DefendTroop;
        this.attackTroopName.BindText(attackTroop.Name);
        this.attackTroopLevel.BindText(attackTroop.Level);
        // The default head and the real head icon follow separate flags in the data; nothing here
        // makes them exclusive.
        this.atkGeneralDefaultHead.gameObject.BindActive(attackTroop.ShowDefaultIcon);
        this.atkHeadIcon.gameObject.BindActive(attackTroop.HasGeneral);
        if (attackTroop.HasGeneral)
        {
            BattlerViewData battler = vd.GetBattler(attackTroop.GeneralID);
            this.atkGeneralName.BindText(battler.BattlerName);
            this.atkHeadIcon.BindData(battler.BattlerIconName, false);
            // Each MP change calls Back on every current pip, clears the list, then clones one pip
            // per energy point. If MP drops from 3 to 1, three pips go to Back and one new pip is
            // placed in arkEnergyCon. An MP of zero or less leaves no pips.
            this.Bind(battler.MP, delegate(ObsVal<int> v)
            {
                this.atkEnergyItemList.Stream<GameObject>().ForEach(delegate(GameObject i)
                {
                    i.Back();
                });
                this.atkEnergyItemList.Clear();
                for (int i = 0; i < v; i++)
                {
                    GameObject gameObject = this.energyItem.Clone().AddTo(this.arkEnergyCon, true);
                    gameObject.SetActive(true);
                    this.atkEnergyItemList.Add(gameObject);
                }
            });
        }
        else
        {
            // With no general, the name field shows the troop's OpenDesc text instead of a general
            // name.
            this.atkGeneralName.BindText(attackTroop.OpenDesc);
        }
        this.defendTroopName.BindText(defendTroop.Name);
        this.defendTroopLevel.BindText(defendTroop.Level);
        // On the defending side one container is toggled for the whole general block, while the
        // attacking side toggles its head images one by one.
        this.defGeneralInfo.BindActive(defendTroop.HasGeneral);
        if (defendTroop.HasGeneral)
        {
            BattlerViewData defBattler = vd.GetBattler(defendTroop.GeneralID);
            this.defGeneralName.BindText(defBattler.BattlerName);
            this.defHeadIcon.BindData(defBattler.BattlerIconName, false);
            // Mirrors the attacker's MP callback, but uses its own pip list and defEnergyCon, so
            // each side's pips are tracked apart.
            this.Bind(defBattler.MP, delegate(ObsVal<int> v)
            {
                this.defEnergyItemList.Stream<GameObject>().ForEach(delegate(GameObject i)
                {
                    i.Back();
                });
                this.defEnergyItemList.Clear();
                for (int i = 0; i < v; i++)
                {
                    GameObject gameObject = this.energyItem.Clone().AddTo(this.defEnergyCon, true);
                    gameObject.SetActive(true);
                    this.defEnergyItemList.Add(gameObject);
                }
            });
        }
        // The round label stays bound to vd.Round, so it changes when the round value changes.
        this.roundText.BindText(vd.Round);
    }
}
