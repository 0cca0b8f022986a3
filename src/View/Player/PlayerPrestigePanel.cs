/*
 * Binds the prestige page: a description text and a list of prestige level rows.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MPlayer.View.Prestige;
using UnityEngine;
using UnityEngine.UI;
using DicExt = Assets.Src.SG.M.MPlayer.View.Prestige.PlayerPrestigeViewData;

internal class PlayerPrestigePanel : MonoBehaviour
{
    public Text desc;
    public ListPanel listPanel;

    public void BindData(PlayerPrestigeViewData vd)
    {
        desc.BindText(vd.Desc);
        listPanel.BindData<PlayerPrestigeLevelViewData>(vd.List.DataList, UpdateFunc);
    }

    /// <summary>
    /// List callback receives an object. The cast assumes every entry is a
    /// PlayerPrestigeLevelViewData, and each row prefab must carry a PlayerPrestigeLevelPanel.
    /// </summary>
    private void UpdateFunc(GameObject obj, object vd)
    {
        obj.GetComponent<PlayerPrestigeLevelPanel>().BindData((PlayerPrestigeLevelViewData)vd);
    }
}
