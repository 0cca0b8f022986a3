using System;
using Assets.Src.SG.M.MLegionWelfare.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 军团-福利-每日活跃 活跃任务组件
/// </summary>
class LegionActiveItem : MonoBehaviour
{
    public ItemGrid icon; //图标
    public Text nameText; //名称文本
    public Text descText; //描述文本
    public Text progressText; //进度文本

    public void BindData(LegionActiveItemViewData viewData)
    {
        //图标
        icon.BindData(viewData.Icon);
        //名称文本
        nameText.BindText(viewData.Name);
        //描述文本
        descText.BindText(viewData.Desc);
        //进度文本
        progressText.BindText(viewData.Progress);
    }
}
