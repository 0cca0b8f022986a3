/*
 * Acts as the root battle view, holding references to its child panels. It exposes most of them
 * through properties and forwards setup, binding, battler, effect and notice calls to the right
 * child. Adding a battler also gives it its own clone of the blood-bar object. The battler and
 * blood bar go to the battler panel, and the battler then gets a back-reference to this panel.
 */
using UnityEngine;
using FF.Worker;

internal class BattlePanel : MonoBehaviour
{
    [SerializeField]
    private GameObject bgPanel;
    [SerializeField]
    private BattlerPanel battlerPanel;
    [SerializeField]
    private EffectPanel effectPanel;
    [SerializeField]
    private BattleUIPanel battleUIPanel;
    [SerializeField]
    private SkillNoticePanel skillNoticePanel;
    [SerializeField]
    private BattleFloatTextPanel floatTextPanel;
    [SerializeField]
    private GameObject battleBlood;

    public BattlerPanel BattlerPanel
    {
        get
        {
            return this.battlerPanel;
        }
    }

    public EffectPanel EffectPanel
    {
        get
        {
            return this.effectPanel;
        }
    }

    public BattleUIPanel BattleUIPanel
    {
        get
        {
            return this.battleUIPanel;
        }
    }

    public BattleFloatTextPanel FloatTextPanel
    {
        get
        {
            return this.floatTextPanel;
        }
    }

    /// <summary>
    /// Passes this panel to the battler and effect sub-panels so they can reach it later.
    /// </summary>
    public void Init()
    {
        this.battlerPanel.Init(this);
        this.effectPanel.Init(this);
    }

    public void BindData(Assets.Src.SG.M.MBattle.View.BattleViewData vd)
    {
        this.battleUIPanel.BindData(vd);
    }

    /// <summary>
    /// Each battler gets its own clone of the blood-bar object. The bar is registered with the
    /// battler panel before the battler itself is added, and the battler is told last through
    /// OnAdded.
    /// </summary>
    public void AddBattler(BattlerVisual battler)
    {
        BattleBood battleBood = this.battleBlood.Clone().GetComponent<BattleBood>();
        this.battlerPanel.AddBattlerBlood(battler, battleBood);
        this.battlerPanel.AddBattler(battler);
        battler.OnAdded(this);
    }

    public void AddEffect(string effectName, BattleEffect effect)
    {
        this.effectPanel.AddEffect(effectName, effect);
    }

    /// <summary>
    /// Returns the notice panel's Yieldable so a caller can wait until the skill notice has been
    /// shown.
    /// </summary>
    public Yieldable ShowNotice(int skillItemID, bool right = false)
    {
        return this.skillNoticePanel.ShowNotice(skillItemID, right);
    }
}
