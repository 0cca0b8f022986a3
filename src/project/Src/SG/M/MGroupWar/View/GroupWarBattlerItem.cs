/*
 * Draws one side of a round: the battler avatars, the side's name and a floating change number.
 * UpdateData swaps in the avatar objects loaded into the view data, and ChangeState forwards
 * animation states to each avatar's GroupWarBattlerVisual. ShowResult hides defeated avatars and
 * tweens the number container from alterStartY to alterTargetY over 0.8 seconds, then hides it and
 * moves it back. OnDisable and UpdateData apply the same reset.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Src.SG.M.MGroupWar.View;
using Assets.Src.SG.M.MBattle;
using DG.Tweening;
using UnityEngine.UI;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.System;
using FF.Unity.Visula;

class GroupWarBattlerItem : MonoBehaviour
{
    [SerializeField]
    Text nameText;

    [SerializeField]
    GameObject battlerContainer;

    [SerializeField]
    ListPanel alterContainer;

    [SerializeField]
    int alterStartY = -40;
    [SerializeField]
    int alterTargetY = -90;

    /// <summary>
    /// The running number tween; it is killed before any reset so it stops moving the container.
    /// </summary>
    Tweener tween;

    /// <summary>
    /// Set only by BindData. ShowResult reads ShowAvatars from it, while UpdateData takes the
    /// avatars from its argument.
    /// </summary>
    GroupWarBattlerItemViewData mViewData;

    List<GameObject> avatars = new List<GameObject>();

    void OnDisable()
    {
        if (tween.IsNotNull())
        {
            tween.Kill();
            tween = null;
        }

        alterContainer.SetActive(false);
        var pos = alterContainer.GetRectTrans().localPosition;
        pos.y = alterStartY;
        alterContainer.GetRectTrans().localPosition = pos;
    }

    public void BindData(GroupWarBattlerItemViewData viewData)
    {
        mViewData = viewData;
        alterContainer.BindData(mViewData.ChangeNums, (item, data) =>
        {
            item.GetComponent<SpriteText>().UpdateIcon(data);
        });
    }

    public void UpdateData(GroupWarBattlerItemViewData viewData)
    {
        // Previous avatars are hidden and sent back with Back before the new set is attached under
        // battlerContainer.
        foreach (var avatar in avatars)
        {
            avatar.SetActive(false);
            avatar.Back();
        }
        avatars.Clear();

        foreach (var avatarGo in viewData.Avatars)
        {
            avatarGo.AddTo(battlerContainer);
            avatars.Add(avatarGo);
        }

        nameText.text = viewData.Name;

        if (tween.IsNotNull())
        {
            tween.Kill();
            tween = null;
        }
        alterContainer.SetActive(false);
        var pos = alterContainer.GetRectTrans().localPosition;
        pos.y = alterStartY;
        alterContainer.GetRectTrans().localPosition = pos;
    }

    public void ChangeState(AvatarState state)
    {
        foreach (var avatar in avatars)
        {
            GroupWarBattlerVisual gwbv = avatar.GetComponent<GroupWarBattlerVisual>();
            gwbv.ChangeState(state);
        }
    }

    public void ShowResult()
    {
        // ShowAvatars must hold at least as many flags as there are avatars, matched by index; a
        // false flag hides that battler.
        for (int i = 0; i < avatars.Count; i++)
        {
            avatars[i].SetActive(mViewData.ShowAvatars[i]);
        }
        alterContainer.SetActive(true);
        var pos = alterContainer.GetRectTrans().localPosition;
        pos.y = alterTargetY;

        tween = alterContainer.GetRectTrans().DOLocalMove(pos, 0.8f).OnComplete(OnComplete);
    }

    void OnComplete()
    {
        alterContainer.SetActive(false);
        var pos = alterContainer.GetRectTrans().localPosition;
        pos.y = alterStartY;
        alterContainer.GetRectTrans().localPosition = pos;
    }
}
