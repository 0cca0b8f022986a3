/*
 * One formation slot, identified by camp and formation index in the inspector. It becomes the
 * parent of the battler visual and health bar placed on it, and it exposes the slot position.
 */
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MBattle;
using UnityEngine;
using FF;

internal class BattlerPoint : MonoBehaviour
{
    [SerializeField]
    private FormIndex index;
    [SerializeField]
    private Camp camp;
    private BattlerVisual mBattler;
    private BattleBood mBlood;

    public Camp Camp
    {
        get
        {
            return this.camp;
        }
    }

    public FormIndex Index
    {
        get
        {
            return this.index;
        }
    }

    /// <summary>
    /// Computed from the serialized camp and index on every read, so it always matches
    /// BattlerPanel's lookups.
    /// </summary>
    public int BattlerID
    {
        get
        {
            return BattleUtils.ToBattlerID(this.camp, this.index);
        }
    }

    public bool HasBattler
    {
        get
        {
            return this.mBattler.IsNotNull();
        }
    }

    public BattlerVisual Battler
    {
        get
        {
            return this.mBattler;
        }
    }

    public BattleBood Blood
    {
        get
        {
            return this.mBlood;
        }
    }

    /// <summary>
    /// Reparents the battler under this slot and resets its local position. On the DEFEND camp the
    /// x scale is negated so the sprite is mirrored; for example, scale (1,1,1) becomes (-1,1,1).
    /// </summary>
    public void AddBattler(BattlerVisual battler)
    {
        this.mBattler = battler;
        battler.gameObject.AddTo(this.gameObject, true).ResetPosition(Space.Self);
        if (this.camp == Camp.DEFEND)
        {
            Vector3 localScale = battler.transform.localScale;
            localScale.x = -localScale.x;
            battler.transform.localScale = localScale;
        }
    }

    /// <summary>
    /// Unlike AddBattler, the health bar keeps its position when reparented.
    /// </summary>
    public void AddBlood(BattleBood blood)
    {
        this.mBlood = blood;
        blood.gameObject.AddTo(this.gameObject, true);
    }

    public Vector3 GetPointLocalPos()
    {
        return this.gameObject.transform.localPosition;
    }

    /// <summary>
    /// Returns the RectTransform anchored position, which is a different frame from the
    /// transform-local position returned by GetPointLocalPos.
    /// </summary>
    public Vector2 GetPointPos()
    {
        return this.gameObject.GetRectTrans().anchoredPosition;
    }
}
