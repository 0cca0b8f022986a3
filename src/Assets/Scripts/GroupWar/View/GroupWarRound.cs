/*
 * Animates one round between an attacker and a defender with DOTween. BindData keeps the round
 * data and binds both battler items. UpdateData puts them back at their default x, at full
 * opacity, with the hit effect hidden. StartBattle then builds one sequence per side that moves
 * both to the clash point, plays the effect, sends the winner back home and the loser to its come
 * x, and fades the loser out. OnDisable kills any sequence still held.
 */
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MGroupWar.View;
using DG.Tweening;
using FF.Unity.Visula;
using UnityEngine;

internal class GroupWarRoundItem : MonoBehaviour
{
    [SerializeField] private GroupWarBattlerItem attacker;
    [SerializeField] private GroupWarBattlerItem defender;

    [SerializeField] private GameObject effect;
    [SerializeField] private FFUISpriteAnime anime;

    /// <summary>
    /// Local x positions set in the inspector: default is the resting spot, target is the clash
    /// point, and come is where a losing side is pushed to.
    /// </summary>
    [SerializeField] private float attackerDefaultX;
    [SerializeField] private float defenderDefaultX;
    [SerializeField] private float attackerTargetX;
    [SerializeField] private float defenderTargetX;
    [SerializeField] private float attackerComeX;
    [SerializeField] private float defenderComeX;

    private Sequence attackerSequence;

    private Sequence defenderSequence;
    private GroupWarRoundViewData mViewData;

    /// <summary>
    /// Killing the sequences stops the tweens from moving these transforms or calling
    /// OnComeComplete while the object is disabled; nulling them lets the checks skip them next
    /// time.
    /// </summary>
    private void OnDisable()
    {
        if (attackerSequence.IsNotNull())
        {
            attackerSequence.Kill();
            attackerSequence = null;
        }

        if (defenderSequence.IsNotNull())
        {
            defenderSequence.Kill();
            defenderSequence = null;
        }
    }

    /// <summary>
    /// The data is kept in mViewData because UpdateData and StartBattle read it later without
    /// taking it again.
    /// </summary>
    public void BindData(GroupWarRoundViewData viewData)
    {
        mViewData = viewData;
        attacker.BindData(mViewData.Attcker);
        defender.BindData(mViewData.Defender);
    }

    public void UpdateData()
    {
        attacker.UpdateData(mViewData.Attcker);
        defender.UpdateData(mViewData.Defender);

        var localPos = attacker.GetRectTrans().localPosition;
        localPos.x = attackerDefaultX;
        attacker.GetRectTrans().localPosition = localPos;

        // localPos still holds the attacker's y and z, so the defender is placed on the attacker's
        // row and only its x comes from defenderDefaultX.
        localPos.x = defenderDefaultX;
        defender.GetRectTrans().localPosition = localPos;

        // Alpha is reset to 1 because StartBattle fades the losing side out to 0.
        attacker.GetComponent<CanvasGroup>().alpha = 1;
        defender.GetComponent<CanvasGroup>().alpha = 1;

        effect.SetActive(false);
    }

    /// <summary>
    /// Both sequences start playing once built, while the state change and effect below take effect
    /// right away. localPos comes from the attacker only, so every defender move also uses the
    /// attacker's y and z.
    /// </summary>
    public void StartBattle()
    {
        attackerSequence = DOTween.Sequence();
        defenderSequence = DOTween.Sequence();

        var localPos = attacker.GetRectTrans().localPosition;
        localPos.x = attackerTargetX;
        attackerSequence.Append(
            attacker.GetRectTrans().DOLocalMove(localPos, 0.3f)
        );
        localPos.x = defenderTargetX;
        defenderSequence.Append(
            defender.GetRectTrans().DOLocalMove(localPos, 0.3f)
        );

        attacker.ChangeState(AvatarState.ATTACK);
        defender.ChangeState(AvatarState.ATTACK);

        effect.SetActive(true);
        anime.Play(0);

        // Example with AttackWin true: the attacker goes to attackerTargetX in 0.3s, then back to
        // attackerDefaultX in 0.3s. The defender goes to defenderTargetX in 0.3s, then to
        // defenderComeX in 0.4s, and that move's end calls OnComeComplete.
        if (mViewData.AttackWin)
        {
            localPos.x = attackerDefaultX;
            attackerSequence
                .Append(
                    attacker.GetRectTrans().DOLocalMove(localPos, 0.3f)
                );

            localPos.x = defenderComeX;
            defenderSequence
                .Append(
                    defender.GetRectTrans().DOLocalMove(localPos, 0.4f)
                        .OnComplete(OnComeComplete)
                );
        }
        else
        {
            localPos.x = attackerComeX;
            attackerSequence.Append(
                attacker.GetRectTrans().DOLocalMove(localPos, 0.4f)
                    .OnComplete(OnComeComplete)
            );

            localPos.x = defenderDefaultX;
            defenderSequence
                .Append(
                    defender.GetRectTrans().DOLocalMove(localPos, 0.3f)
                );
        }

        // The fade is appended after the loser's come move, so the loser fades over 1s only after
        // it has been pushed back.
        if (mViewData.AttackWin)
        {
            defenderSequence.Append(
                defender.GetComponent<CanvasGroup>().DOFade(0, 1)
            );
        }
        else
        {
            attackerSequence.Append(
                attacker.GetComponent<CanvasGroup>().DOFade(0, 1)
            );
        }
    }

    /// <summary>
    /// Runs when the loser's 0.4s come move completes, so both battlers show their result only
    /// after the clash has played out.
    /// </summary>
    private void OnComeComplete()
    {
        attacker.ShowResult();
        defender.ShowResult();
    }
}
