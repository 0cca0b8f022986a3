/*
 * Tags a UI element with the activity it shows. Inspector-set fields choose the activity type and,
 * through flags and enums, whether the element is a gift, a mission gift, a period rank or a
 * soldier dial. Each field is exposed through a read-write property.
 */
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System.Visual;
using FF.Event;
using UnityEngine;

class ActivityBasicPanel : UIVisualElement
{
    /// <summary>
    /// These defaults apply when the inspector leaves a field unchanged, for example FIRST_CHARGE
    /// for the type and ACHIEVEMENT_RANK for the rank type.
    /// </summary>
    [SerializeField]
    private SGActivityType type = SGActivityType.FIRST_CHARGE;

    [SerializeField]
    private bool gift = false;
    
    /// <summary>
    /// Nothing here links a type to its flag, so giftType keeps its value even when gift is false;
    /// missionType behaves the same way.
    /// </summary>
    [SerializeField]
    private GiftType giftType = GiftType.GROW_GIFT;

    [SerializeField]
    private bool missionGift = false;
    
    [SerializeField]
    private SGMissionType missionType = SGMissionType.ACHIEVEMENT;

    [SerializeField]
    private SGRankType rankType = SGRankType.ACHIEVEMENT_RANK;

    [SerializeField]
    private bool periodRank = false;
    
    [SerializeField]
    private bool soldierDial = false;

    public SGActivityType ActivityType { get { return type; } set { type = value; } }

    public bool IsGift { get { return gift; } set { gift = value; } }

    public GiftType GiftType { get { return giftType; } set { giftType = value; } }

    public bool IsMissionGift { get { return missionGift; } set { missionGift = value; } }

    public SGMissionType MissionType { get { return missionType; } set { missionType = value; } }

    public SGRankType RankType { get { return rankType; } set { rankType = value; } }

    public bool IsPeriodRank { get { return periodRank; } set { periodRank = value; } }

    public bool SoldierDial { get { return soldierDial; } set { soldierDial = value; } }
}
