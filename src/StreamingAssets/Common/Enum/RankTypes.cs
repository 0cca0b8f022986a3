/*
 * Helpers for each rank type. GetShowField picks which RankItem value a ranking shows, and
 * GetOSASwitchType maps a ranking type to its ActivitySwitchType, logging an error for types with
 * no mapping.
 */
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.Server.Enum;

static class RankTypes {
	public static string GetShowField (this SGRankType self, RankItem item) {
		// Waiting placeholder items show nothing, whatever the rank type.
		if (item.WaitItem) {
			return string.Empty;
		}
		if (self == SGRankType.PLAYER_POWER_RANK) {
			// Player and legion power go through Format_resource, while the general power total
			// rank shows the raw number.
			return CommonExtensions.Format_resource(item.Power);
		}
		else if (self == SGRankType.COLISEUM_RANK) {
			return item.Rank.ToString ();
		}
		else if (self == SGRankType.LEGION_POWER_RANK) {
			return CommonExtensions.Format_resource(item.LegionPower);
		}
		else if (self == SGRankType.LEGION_RANK) {
			return item.LegionLevel.ToString ();
		}
		else if (self == SGRankType.GENERAL_POWER_TOTAL_RANK) {
			return item.Power.ToString ();
		}
		else {
			// Any rank type not handled above shows item.Number.
			return item.Number.ToString ();
		}
	}

	public static ActivitySwitchType GetOSASwitchType (this SGRankType self) {
		if (self == SGRankType.BUILDING_LEVEL_TOTAL_RANK) {
			return ActivitySwitchType.OS_BUILDING_RANK;
		}
		else if (self == SGRankType.ROLE_SKILL_RANK) {
			return ActivitySwitchType.OS_ROLE_SKILL_RANK;
		}
		else if (self == SGRankType.GENERAL_POWER_TOTAL_RANK) {
			return ActivitySwitchType.OS_GENERAL_RANK;
		}
		else if (self == SGRankType.SCIENCE_RANK) {
			return ActivitySwitchType.OS_SCIENCE_RANK;
		}
		else if (self == SGRankType.EQUIP_INTENSITY_TOTAL_RANK) {
			return ActivitySwitchType.OS_EQUIP_RANK;
		}
		else if (self == SGRankType.SOLDIER_QUALITY_RANK) {
			return ActivitySwitchType.OS_SOLDIER_RANK;
		}
		else if (self == SGRankType.PLAYER_POWER_RANK) {
			return ActivitySwitchType.OS_PLAYER_POWER_RANK;
		}
		else if (self == SGRankType.EQUIP_INTEGRAL_RANK) {
			return ActivitySwitchType.OS_EQUIP_INTEGRAL_RANK;
		}
		else if (self == SGRankType.LEADERSHIP_RANK) {
			return ActivitySwitchType.OS_LEADER_SHIP_RANK;
		}
		else if (self == SGRankType.COLISEUM_RANK) {
			return ActivitySwitchType.OS_COLISEUM_RANK;
		}
		else if (self == SGRankType.TROOPS_NUM_RANK) {
			return ActivitySwitchType.OS_TROOPS_NUM_RANK;
		}
		// An unmapped type logs an error through self.Error and falls back to OS_BUILDING_RANK
		// instead of throwing.
		self.Error ("排行榜类型没有对应的活动开关类型:" + self.GetName());
		return ActivitySwitchType.OS_BUILDING_RANK;
	}
}
