/*
 * Builds a troop setup panel. BindData clones the form-panel template into formContainer and
 * passes it the form data. It also ties each action button's visibility and its label to an
 * observable flag or text in TroopSetViewData. AddPointPos forwards positions to that clone, so
 * BindData must run first.
 */
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

using Assets.Src.SG;
using Assets.Src.SG.System.Visual;

using Assets.Src.SG.Server.Enum;
using DG.Tweening;
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.M.MGeneral.Domain;

class TroopSetPanel : MonoBehaviour
{
    /// <summary>
    /// Template that is cloned on every BindData call; the live form panel is the clone, not this
    /// object.
    /// </summary>
    public GameObject troopFormPanel;
    public GameObject formContainer;
    public Button useFormBtn;
    public Button equipBtn;
    public Button battleBtn;
    public Button templateFormBtn;
    public Button mainCityFormBtn;
    public Button maxPowerBtn;
    public Button coliseumBtn;
    public Button escortBtn;
    public Button maxDeadWeightBtn;
    public Button mopUpBtn;
    public Button changeBtn;
    public Button joinBtn;

    /// <summary>
    /// 编队
    /// </summary>
    public Text useFormBtnText;
    /// <summary>
    /// 装备
    /// </summary>
    public Text equipBtnText;
    /// <summary>
    /// 出征
    /// </summary>
    public Text battleBtnText;
    /// <summary>
    /// 防守编队
    /// </summary>
    public Text templateFormBtnText;
    /// <summary>
    /// 主城防守
    /// </summary>
    public Text mainCityFormBtnText;
    /// <summary>
    /// 最大战力
    /// </summary>
    public Text maxPowerBtnText;
    /// <summary>
    /// 竞技场
    /// </summary>
    public Text coliseumBtnText;
    /// <summary>
    /// 护送
    /// </summary>
    public Text escortBtnText;
    /// <summary>
    /// 最大运力
    /// </summary>
    public Text maxDeadWeightBtnText;
    /// <summary>
    /// 扫荡
    /// </summary>
    public Text mopUpBtnText;
    /// <summary>
    /// 更换
    /// </summary>
    public Text changeBtnText;
    /// <summary>
    /// 加入
    /// </summary>
    public Text joinBtnText;

    /// <summary>
    /// Set by BindData and null until then; each BindData call clones a fresh panel, and this field
    /// keeps the newest one.
    /// </summary>
    private TroopFormPanel mTroopFormPanel;

    public void BindData(TroopSetViewData vd)
    {
        // A copy of the template, not the template itself, is parented under formContainer and
        // bound to the form data.
        mTroopFormPanel = troopFormPanel.Clone().AddTo(formContainer, true).GetComponent<TroopFormPanel>();
        mTroopFormPanel.BindData(vd.TroopForm);

        //设置按钮显隐
        this.battleBtn.gameObject.BindActive(vd.IsBattleForm);
        this.mopUpBtn.gameObject.BindActive(vd.IsMopUpForm);

        // Form-type flags: each of these three buttons shows only while its matching flag in the
        // view data is true.
        this.templateFormBtn.gameObject.BindActive(vd.IsTemplateForm);
        this.coliseumBtn.gameObject.BindActive(vd.IsColiseumForm);
        this.mainCityFormBtn.gameObject.BindActive(vd.IsMainCityForm);

        this.escortBtn.BindActive(vd.IsEscortForm);

        this.equipBtn.gameObject.BindActive(vd.ShowEquipBtn);
        this.useFormBtn.gameObject.BindActive(vd.ShowUseFormBtn);

        //最大战力按钮
        this.maxPowerBtn.gameObject.BindActive(vd.ShowMaxPowerBtn);
        // The max-capacity button is bound to the opposite of ShowMaxPowerBtn, so it shows when
        // the max-power button is hidden and hides when it is shown.
        this.maxDeadWeightBtn.gameObject.BindUnActive(vd.ShowMaxPowerBtn);

        this.changeBtn.gameObject.BindActive(vd.ShowChangeBtn);
        this.joinBtn.gameObject.BindActive(vd.ShowJoinBtn);

        //绑定按钮文本
        this.useFormBtnText.BindText(vd.UseFormBtnText);
        this.equipBtnText.BindText(vd.EquipBtnText);
        this.battleBtnText.BindText(vd.BattleBtnText);
        this.templateFormBtnText.BindText(vd.TemplateFormBtnText);
        this.mainCityFormBtnText.BindText(vd.MainCityFormBtnText);
        this.maxPowerBtnText.BindText(vd.MaxPowerBtnText);
        this.coliseumBtnText.BindText(vd.ColiseumBtnText);
        this.escortBtnText.BindText(vd.EscortBtnText);
        this.maxDeadWeightBtnText.BindText(vd.MaxDeadWeightBtnText);
        this.mopUpBtnText.BindText(vd.MopUpBtnText);
        this.changeBtnText.BindText(vd.ChangeBtnText);
        this.joinBtnText.BindText(vd.JoinBtnText);
    }
    /// <summary>
    /// Passes a form slot and its position to the live form panel; calling this before BindData
    /// dereferences a null field.
    /// </summary>
    public void AddPointPos(FormIndex index, Vector3 pos)
    {
        mTroopFormPanel.AddPointPos(index, pos);
    }
}
