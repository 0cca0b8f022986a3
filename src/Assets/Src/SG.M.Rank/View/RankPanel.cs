/*
 * Binds the rank screen to a RankViewData: the header and column texts, the next button's label
 * and visibility, and two ListPanels that create one tab or one row per data entry.
 */
using FF.Event.Observable;
using UnityEngine;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MRank.View;
using UnityEngine.UI;

class RankPanel : MonoBehaviour
{
	//标题
	public Text title;
	//我的排名
	public Text myRank;
	//我的等级
	public Text myLevel;
	//我的排名类型
	public Text myTypeText;
	//排名
	public Text rankTip;
	//名字
	public Text nameTip;
	//等级
	public Text levelTip;
	//类型
	public Text typeTip;
	//下一名次按钮
	public Text nextBtnText;
	public Button nextBtn;
	//排行列表
	public ListPanel tabList;
	//排行item
	public ListPanel rankList;

	public void BindData(RankViewData vd) {
		//绑定标题
		title.BindText(vd.RankTitle);
		//绑定我的排名信息
		myRank.BindText(vd.MyRankText);
		myLevel.BindText(vd.LevelText);
		myTypeText.BindText(vd.RankTypeText);
		//绑定三个tip
		rankTip.BindText(vd.RankTip);
		nameTip.BindText(vd.NameTip);
		levelTip.BindText(vd.LevelTip);
		typeTip.BindText(vd.RankTypeTip);
		//按钮绑定
		nextBtnText.BindText(vd.ShowNextRankText);
		nextBtn.gameObject.BindActive(vd.ShowNextRankBtn);
		//绑定tab
		tabList.BindData<RankTabViewData>(vd.TabList.DataList, UpdateTab);
		//绑定rank
		rankList.BindData<RankItemViewData>(vd.RankItemList.DataList, UpdateRankItem);
		//重置排行位置
		vd.ResetRank.OnTrigger.AddHandler(() => {
			// A vertical normalized position of 1 puts the ScrollRect at the top of the list.
			rankList.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
		});
	}
	/// <summary>
	/// Called for each list entry; the object is cast, so each list must hold the matching view
	/// data type.
	/// </summary>
	private void UpdateTab(GameObject obj, object vd) {
		obj.GetComponent<RankTabItem>().BindData((RankTabViewData)vd);
	}
	private void UpdateRankItem(GameObject obj, object vd) {
		obj.GetComponent<RankItemPanel>().BindData((RankItemViewData)vd);
	}
}
