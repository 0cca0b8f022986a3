/*
 * Shows a single floating battle number or label over a position and finishes when its tween ends.
 * DoShowFloatText picks a template by float type and hit type, then adds one digit icon per
 * character of the number. It starts either a rise tween or a shrink tween. Both tween callbacks
 * set the shared isCompeted flag. The coroutine polls that flag every frame, then calls Back on
 * the label it built. Callers run it as a Yieldable job and can wait on it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using FF.Worker;
using Assets.Src.SG.Server.Enum;
using FF;
using Assets.Src.SG.M.MBattle.Domain;

internal class BattleFloatTextPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject textContainer;
    [SerializeField]
    private GameObject harmText;
    [SerializeField]
    private SpriteText harmNumIcon;
    [SerializeField]
    private GameObject critText;
    [SerializeField]
    private SpriteText critNumIcon;
    [SerializeField]
    private GameObject cureText;
    [SerializeField]
    private SpriteText cureNumIcon;
    [SerializeField]
    private GameObject aviodText;
    private Tweener mHarmTweener;
    private Tweener mCritTweener;
    /// <summary>
    /// Cleared at the start of each show and set only by the completion callback of the running
    /// tween; the coroutine loop waits on it.
    /// </summary>
    private bool isCompeted;

    public IEnumerator<Yieldable> DoShowFloatText(BattleFloatTextType floatType, int num, Vector3 pos, HitType hitType)
    {
        this.isCompeted = false;
        GameObject obj = null;
        if (floatType == BattleFloatTextType.HIT)
        {
            if (hitType == HitType.HIT)
            {
                obj = this.harmText.Clone().AddTo(textContainer, true).ResetPosition(Space.Self);
                // Each character of the decimal string becomes its own icon clone, so 125 adds
                // "harmNum-1", "harmNum-2" and "harmNum-5" under the label, in that order.
                num.ToString().ToCharArray().Stream<char>().ForEach(delegate(char i)
                {
                    // The shared template icon is retargeted before each clone, so every clone
                    // keeps the sprite set just before it was cloned.
                    this.harmNumIcon.UpdateIcon("harmNum-" + i.ToString(), true);
                    this.harmNumIcon.gameObject.Clone().AddTo(obj, true).SetActive(true);
                });
                this.DoHarmAnimation(this.SetObjState(obj, pos).transform, pos);
            }
            else if (hitType == HitType.CRIT)
            {
                obj = this.critText.Clone().AddTo(textContainer, true).ResetPosition(Space.Self);
                num.ToString().ToCharArray().Stream<char>().ForEach(delegate(char i)
                {
                    this.critNumIcon.UpdateIcon("critNum-" + i.ToString(), true);
                    this.critNumIcon.gameObject.Clone().AddTo(obj, true).SetActive(true);
                });
                // A crit label uses the scale tween instead of the rise tween, so it pops in place
                // rather than drifting up.
                this.DoCritAnimation(this.SetObjState(obj, pos).transform, pos);
            }
            else if (hitType == HitType.AVOID)
            {
                // A dodge shows only its fixed label with no digits, even though num is passed in.
                obj = this.aviodText.Clone().AddTo(textContainer, true).ResetPosition(Space.Self);
                this.DoHarmAnimation(this.SetObjState(obj, pos).transform, pos);
            }
        }
        else if (floatType == BattleFloatTextType.CURE)
        {
            obj = this.cureText.Clone().AddTo(textContainer, true).ResetPosition(Space.Self);
            // A plus-sign icon is cloned first, so it sits ahead of the digits; for 40 the
            // children are "cureNum-add", "cureNum-4" and "cureNum-0".
            this.cureNumIcon.UpdateIcon("cureNum-add", true);
            this.cureNumIcon.gameObject.Clone().AddTo(obj, true).SetActive(true);
            num.ToString().ToCharArray().Stream<char>().ForEach(delegate(char i)
            {
                this.cureNumIcon.UpdateIcon("cureNum-" + i.ToString(), true);
                this.cureNumIcon.gameObject.Clone().AddTo(obj, true).SetActive(true);
            });
            this.DoHarmAnimation(this.SetObjState(obj, pos).transform, pos);
        }
        // Polls once per frame until the tween's OnComplete sets the flag, which takes about 0.5
        // seconds.
        while (!this.isCompeted)
        {
            yield return null;
        }
        // The label is handed to Back only after its animation has finished.
        obj.Back();
        yield break;
    }

    /// <summary>
    /// Activates the label and places it at pos in local space, then returns it so the call can be
    /// chained into the animation call.
    /// </summary>
    private GameObject SetObjState(GameObject obj, Vector3 pos)
    {
        obj.SetActive(true);
        obj.MoveTo(pos, Space.Self);
        return obj;
    }

    private void DoHarmAnimation(Transform t, Vector3 p)
    {
        // Moves the label 80 units straight up from pos over 0.5 seconds at a linear pace. The
        // true argument makes DOTween snap positions to whole numbers. For pos (10, 20, 0) the
        // label ends at (10, 100, 0).
        this.mHarmTweener = t.DOLocalMove(new Vector3(p.x, p.y + 80f, p.z), 0.5f, true).SetEase(Ease.Linear).OnComplete(delegate
        {
            this.mHarmTweener = null;
            this.isCompeted = true;
        });
    }

    private void DoCritAnimation(Transform t, Vector3 p)
    {
        // The label starts at 2.5 times its size and shrinks to normal size over 0.5 seconds.
        t.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        this.mCritTweener = t.DOScale(new Vector3(1f, 1f, 1f), 0.5f).OnComplete(delegate
        {
            this.mCritTweener = null;
            this.isCompeted = true;
        });
    }
}
