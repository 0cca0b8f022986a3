/*
 * Switches a battler's sprite animation between a looping ready sheet and an attack sheet. ATTACK
 * registers a round-end handler that calls ChangeState(READY), so the battler returns to idle once
 * the attack sheet completes a round. Any other state only stops the animation, and nothing
 * happens when no animator is assigned.
 */
using UnityEngine;
using FF.Unity.Visula;
using Assets.Src.SG.M.MBattle;

class GroupWarBattlerVisual : MonoBehaviour
{
    [SerializeField]
    FFUISpriteAnime anime;

    [SerializeField]
    FFSpriteSheet readySS;
    [SerializeField]
    FFSpriteSheet attackSS;

    [SerializeField]
    int readFrameRate = 10;
    [SerializeField]
    int attackFrameRate = 12;

    public void ChangeState(AvatarState state)
    {
        if (!anime)
        {
            return;
        }
        anime.Stop();
        if ((state) == AvatarState.READY)
        {
            anime.SpriteSheet = readySS;
            anime.Loop = true;
            anime.FrameRate = readFrameRate;
            anime.Play(0);
        }
        else if (state == AvatarState.ATTACK)
        {
            anime.SpriteSheet = attackSS;
            anime.Loop = true;
            anime.FrameRate = attackFrameRate;
            anime.OnRoundEnd.AddHandler(() =>
            {
                ChangeState(AvatarState.READY);
            }, 0, true);
            anime.Play(0);
        }
    }
}
