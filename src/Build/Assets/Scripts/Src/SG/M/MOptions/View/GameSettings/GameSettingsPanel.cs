/*
 * Fills a settings screen with two subtitles and two lists built from the view data's item lists.
 * Each list panel calls back once per row, and that callback binds the row through its
 * GameSettingsItem component.
 */
using Assets.Src.Core.Framework;
using UnityEngine;
using UnityEngine.UI;

using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;

using DG.Tweening;
using Assets.Src.SG.M.MOptions.View.GameSettings;
using Assets.Src.SG.M.MOptions.View;

class GameSettingsPanel : MonoBehaviour {
	public  Text gameSubtitleText;
	public  Text noticeSubtitleText;
	public ListPanel gameSettingsListPanel;
	public ListPanel noticeSettingsListPanel;

	public void BindData(GameSettingsViewData vd)
	{
		gameSubtitleText.BindText(vd.GameSubtitleText);
		noticeSubtitleText.BindText(vd.NoticeSubtitleText);
		gameSettingsListPanel.BindData<GameSettingsItemViewData>(vd.GameSettingsItemList.DataList, UpdateGameSettingsItem);
		noticeSettingsListPanel.BindData<GameSettingsItemViewData>(vd.NoticeSettingsItemList.DataList, UpdateGameSettingsItem);
	}

	/// <summary>
	/// Both lists share this callback, so every row prefab in either list must carry a
	/// GameSettingsItem component.
	/// </summary>
	void UpdateGameSettingsItem(GameObject obj, GameSettingsItemViewData vd)
	{
		obj.GetComponent<GameSettingsItem>().BindData(vd);
	}
}
