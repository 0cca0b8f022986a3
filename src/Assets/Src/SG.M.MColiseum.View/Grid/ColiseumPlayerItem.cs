/*
 * Binds one row of view data onto each of two Coliseum list rows: the opponent row fills rank,
 * name, level and power, and the battle-record row fills title, name, time and read state. Both
 * rows attach their view data to a button's visual element, so a click handler can tell which row
 * was pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MColiseum.View;
using Assets.Src.SG.M.MColiseum.View.Record;

class ColiseumPlayerItem : MonoBehaviour
{
    //竞技场对手grid组件

    [SerializeField]
    private Text rank,nameText,level,power;
    [SerializeField]
    private Button challengeBtn;
    [SerializeField]
    private Image myselfBg;

    public void BindData(ColiseumPlayerViewData vd)
    {
        rank.BindText(vd.Rank);
        nameText.BindText(vd.Name);
        level.BindText(vd.Level);
        power.BindText(vd.Power);
        // Both bindings read IsMyself, so the player's own row hides the challenge button and
        // shows myselfBg instead.
        challengeBtn.gameObject.BindUnActive(vd.IsMyself);
        challengeBtn.GetVisualElement().Data = vd;
        myselfBg.gameObject.BindActive(vd.IsMyself);
    }
}

class ColiseumRecordItem : MonoBehaviour
{
    //战报grid组件

    public Image readIcon, unreadIcon;
    public Text title,Name,time;
    public Button infoBtn;

    public void BindData(ColiseumRecordItemViewData vd)
    {
        //设置是否已读
        readIcon.gameObject.BindUnActive(vd.Unread);
        unreadIcon.gameObject.BindActive(vd.Unread);
        title.BindText(vd.Title);
        Name.BindText(vd.Name);
        time.BindText(vd.Time);
        //记录域对象
        infoBtn.GetVisualElement().Data = vd;
    }
}
