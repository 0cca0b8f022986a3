/*
 * Describes each capacity kind in three ways, through extension methods on CapacityType: the kind
 * of value it holds, which other kinds feed into its value, and how an integer amount of it is
 * turned into display text. The three methods share no state and can be called in any order. Each
 * is a single switch on the value it extends. Stored amounts for fractional stats are scaled
 * integers, so the text method divides by 100 or 10000 before formatting. A member missing from a
 * switch falls to that switch's default: BASE, an empty dependency list or an empty string.
 */
using System.Collections.Generic;
using FF;

namespace Assets.Src.Core.Framework.Domain {

	/// <summary>
	/// Static so that its methods can be extension methods. It holds no fields, so no call depends
	/// on an earlier one. Adding a capacity member means adding a case to each of the three
	/// switches below; otherwise the new member quietly takes each default.
	/// </summary>
	public static class CapacityTypes {

		/// <summary>
		/// Returns the CapValueType tag for a member and reads nothing but its argument. Throughout
		/// the table the tag follows the member's suffix. _INC gives INC, _RED gives RED, _INC_PCT
		/// gives INC_PCT, _RED_PCT gives RED_PCT, _INC_EFF gives INC_EFF and _RED_EFF gives
		/// RED_EFF. Members with none of these suffixes are BASE.
		/// </summary>
		public static CapValueType GetValueType ( this CapacityType self ) {
			// Each case returns directly with no fall-through, so the order of cases carries no
			// meaning and moving a case changes nothing.
			switch ( self ) {
				// The core combat stats are all tagged BASE, and the members that adjust them are
				// separate members listed by GetAdditionDepends. HP and INIT_MP are BASE too but
				// have no adjusting members anywhere in this file.
				case CapacityType.ATTACK: return CapValueType.BASE;
				case CapacityType.HP: return CapValueType.BASE;
				case CapacityType.MAX_HP: return CapValueType.BASE;
				case CapacityType.INIT_MP: return CapValueType.BASE;
				case CapacityType.HIT: return CapValueType.BASE;
				case CapacityType.AVOID: return CapValueType.BASE;
				case CapacityType.CRIT: return CapValueType.BASE;
				case CapacityType.DECRIT: return CapValueType.BASE;
				case CapacityType.STAB: return CapValueType.BASE;
				case CapacityType.SHIELD: return CapValueType.BASE;
				case CapacityType.CRACK: return CapValueType.BASE;
				case CapacityType.TOUGH: return CapValueType.BASE;
				// DMG_INC and DMG_RED are tagged INC and RED, not as percentages, even though
				// ToString shows them with a percent sign after dividing by 100. No dependency
				// list names either of them, so they stand alone in the addition graph.
				case CapacityType.DMG_INC: return CapValueType.INC;
				case CapacityType.DMG_RED: return CapValueType.RED;
				// POWER is a standalone BASE member with no partner members in this file.
				case CapacityType.POWER: return CapValueType.BASE;
				// From here each core stat has four partner members named by one rule. For MAX_HP,
				// only MAX_HP_INC and MAX_HP_INC_PCT appear in any dependency list. MAX_HP_RED and
				// MAX_HP_RED_PCT are tagged here but are reached by no member through
				// GetAdditionDepends.
				case CapacityType.MAX_HP_INC: return CapValueType.INC;
				case CapacityType.MAX_HP_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.MAX_HP_RED: return CapValueType.RED;
				case CapacityType.MAX_HP_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.ATTACK_INC: return CapValueType.INC;
				case CapacityType.ATTACK_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.ATTACK_RED: return CapValueType.RED;
				case CapacityType.ATTACK_RED_PCT: return CapValueType.RED_PCT;
				// The same four tags repeat for HIT, AVOID, CRIT, DECRIT, STAB, SHIELD, CRACK and
				// TOUGH. The base stat's dependency list, however, names only its flat _INC and
				// _RED members. The _INC_PCT and _RED_PCT variants are tagged here but appear in
				// no list.
				case CapacityType.HIT_INC: return CapValueType.INC;
				case CapacityType.HIT_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.HIT_RED: return CapValueType.RED;
				case CapacityType.HIT_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.AVOID_INC: return CapValueType.INC;
				case CapacityType.AVOID_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.AVOID_RED: return CapValueType.RED;
				case CapacityType.AVOID_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.CRIT_INC: return CapValueType.INC;
				case CapacityType.CRIT_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.CRIT_RED: return CapValueType.RED;
				case CapacityType.CRIT_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.DECRIT_INC: return CapValueType.INC;
				case CapacityType.DECRIT_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.DECRIT_RED: return CapValueType.RED;
				case CapacityType.DECRIT_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.STAB_INC: return CapValueType.INC;
				case CapacityType.STAB_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.STAB_RED: return CapValueType.RED;
				case CapacityType.STAB_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.SHIELD_INC: return CapValueType.INC;
				case CapacityType.SHIELD_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.SHIELD_RED: return CapValueType.RED;
				case CapacityType.SHIELD_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.CRACK_INC: return CapValueType.INC;
				case CapacityType.CRACK_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.CRACK_RED: return CapValueType.RED;
				case CapacityType.CRACK_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.TOUGH_INC: return CapValueType.INC;
				case CapacityType.TOUGH_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.TOUGH_RED: return CapValueType.RED;
				case CapacityType.TOUGH_RED_PCT: return CapValueType.RED_PCT;
				// Each of the prefixes PAVISE, LANCER, CAVALRY, ARCHER and GENERAL has its own
				// BASE member for MAX_HP and ATTACK. Each also has exactly one INC and one INC_PCT
				// partner, with no per-prefix reduction member. For ATTACK the generic reductions
				// are listed as dependencies; for MAX_HP no reduction is listed at all.
				case CapacityType.PAVISE_MAX_HP: return CapValueType.BASE;
				case CapacityType.PAVISE_MAX_HP_INC: return CapValueType.INC;
				case CapacityType.PAVISE_MAX_HP_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.LANCER_MAX_HP: return CapValueType.BASE;
				case CapacityType.LANCER_MAX_HP_INC: return CapValueType.INC;
				case CapacityType.LANCER_MAX_HP_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.CAVALRY_MAX_HP: return CapValueType.BASE;
				case CapacityType.CAVALRY_MAX_HP_INC: return CapValueType.INC;
				case CapacityType.CAVALRY_MAX_HP_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.ARCHER_MAX_HP: return CapValueType.BASE;
				case CapacityType.ARCHER_MAX_HP_INC: return CapValueType.INC;
				case CapacityType.ARCHER_MAX_HP_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.GENERAL_MAX_HP: return CapValueType.BASE;
				case CapacityType.GENERAL_MAX_HP_INC: return CapValueType.INC;
				case CapacityType.GENERAL_MAX_HP_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.PAVISE_ATTACK: return CapValueType.BASE;
				case CapacityType.PAVISE_ATTACK_INC: return CapValueType.INC;
				case CapacityType.PAVISE_ATTACK_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.LANCER_ATTACK: return CapValueType.BASE;
				case CapacityType.LANCER_ATTACK_INC: return CapValueType.INC;
				case CapacityType.LANCER_ATTACK_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.CAVALRY_ATTACK: return CapValueType.BASE;
				case CapacityType.CAVALRY_ATTACK_INC: return CapValueType.INC;
				case CapacityType.CAVALRY_ATTACK_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.ARCHER_ATTACK: return CapValueType.BASE;
				case CapacityType.ARCHER_ATTACK_INC: return CapValueType.INC;
				case CapacityType.ARCHER_ATTACK_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.GENERAL_ATTACK: return CapValueType.BASE;
				case CapacityType.GENERAL_ATTACK_INC: return CapValueType.INC;
				case CapacityType.GENERAL_ATTACK_INC_PCT: return CapValueType.INC_PCT;
				// For the per-prefix stats from HIT through TOUGH, only a BASE member and a flat
				// INC member exist. Their dependency lists name no percentage member, per-prefix
				// or generic.
				case CapacityType.PAVISE_HIT: return CapValueType.BASE;
				case CapacityType.PAVISE_HIT_INC: return CapValueType.INC;
				case CapacityType.LANCER_HIT: return CapValueType.BASE;
				case CapacityType.LANCER_HIT_INC: return CapValueType.INC;
				case CapacityType.CAVALRY_HIT: return CapValueType.BASE;
				case CapacityType.CAVALRY_HIT_INC: return CapValueType.INC;
				case CapacityType.ARCHER_HIT: return CapValueType.BASE;
				case CapacityType.ARCHER_HIT_INC: return CapValueType.INC;
				case CapacityType.GENERAL_HIT: return CapValueType.BASE;
				case CapacityType.GENERAL_HIT_INC: return CapValueType.INC;
				case CapacityType.PAVISE_AVOID: return CapValueType.BASE;
				case CapacityType.PAVISE_AVOID_INC: return CapValueType.INC;
				case CapacityType.LANCER_AVOID: return CapValueType.BASE;
				case CapacityType.LANCER_AVOID_INC: return CapValueType.INC;
				case CapacityType.CAVALRY_AVOID: return CapValueType.BASE;
				case CapacityType.CAVALRY_AVOID_INC: return CapValueType.INC;
				case CapacityType.ARCHER_AVOID: return CapValueType.BASE;
				case CapacityType.ARCHER_AVOID_INC: return CapValueType.INC;
				case CapacityType.GENERAL_AVOID: return CapValueType.BASE;
				case CapacityType.GENERAL_AVOID_INC: return CapValueType.INC;
				case CapacityType.PAVISE_CRIT: return CapValueType.BASE;
				case CapacityType.PAVISE_CRIT_INC: return CapValueType.INC;
				case CapacityType.LANCER_CRIT: return CapValueType.BASE;
				case CapacityType.LANCER_CRIT_INC: return CapValueType.INC;
				case CapacityType.CAVALRY_CRIT: return CapValueType.BASE;
				case CapacityType.CAVALRY_CRIT_INC: return CapValueType.INC;
				case CapacityType.ARCHER_CRIT: return CapValueType.BASE;
				case CapacityType.ARCHER_CRIT_INC: return CapValueType.INC;
				case CapacityType.GENERAL_CRIT: return CapValueType.BASE;
				case CapacityType.GENERAL_CRIT_INC: return CapValueType.INC;
				case CapacityType.PAVISE_DECRIT: return CapValueType.BASE;
				case CapacityType.PAVISE_DECRIT_INC: return CapValueType.INC;
				case CapacityType.LANCER_DECRIT: return CapValueType.BASE;
				case CapacityType.LANCER_DECRIT_INC: return CapValueType.INC;
				case CapacityType.CAVALRY_DECRIT: return CapValueType.BASE;
				case CapacityType.CAVALRY_DECRIT_INC: return CapValueType.INC;
				case CapacityType.ARCHER_DECRIT: return CapValueType.BASE;
				case CapacityType.ARCHER_DECRIT_INC: return CapValueType.INC;
				case CapacityType.GENERAL_DECRIT: return CapValueType.BASE;
				case CapacityType.GENERAL_DECRIT_INC: return CapValueType.INC;
				case CapacityType.PAVISE_STAB: return CapValueType.BASE;
				case CapacityType.PAVISE_STAB_INC: return CapValueType.INC;
				case CapacityType.LANCER_STAB: return CapValueType.BASE;
				case CapacityType.LANCER_STAB_INC: return CapValueType.INC;
				case CapacityType.CAVALRY_STAB: return CapValueType.BASE;
				case CapacityType.CAVALRY_STAB_INC: return CapValueType.INC;
				case CapacityType.ARCHER_STAB: return CapValueType.BASE;
				case CapacityType.ARCHER_STAB_INC: return CapValueType.INC;
				case CapacityType.GENERAL_STAB: return CapValueType.BASE;
				case CapacityType.GENERAL_STAB_INC: return CapValueType.INC;
				case CapacityType.PAVISE_SHIELD: return CapValueType.BASE;
				case CapacityType.PAVISE_SHIELD_INC: return CapValueType.INC;
				case CapacityType.LANCER_SHIELD: return CapValueType.BASE;
				case CapacityType.LANCER_SHIELD_INC: return CapValueType.INC;
				case CapacityType.CAVALRY_SHIELD: return CapValueType.BASE;
				case CapacityType.CAVALRY_SHIELD_INC: return CapValueType.INC;
				case CapacityType.ARCHER_SHIELD: return CapValueType.BASE;
				case CapacityType.ARCHER_SHIELD_INC: return CapValueType.INC;
				case CapacityType.GENERAL_SHIELD: return CapValueType.BASE;
				case CapacityType.GENERAL_SHIELD_INC: return CapValueType.INC;
				case CapacityType.PAVISE_CRACK: return CapValueType.BASE;
				case CapacityType.PAVISE_CRACK_INC: return CapValueType.INC;
				case CapacityType.LANCER_CRACK: return CapValueType.BASE;
				case CapacityType.LANCER_CRACK_INC: return CapValueType.INC;
				case CapacityType.CAVALRY_CRACK: return CapValueType.BASE;
				case CapacityType.CAVALRY_CRACK_INC: return CapValueType.INC;
				case CapacityType.ARCHER_CRACK: return CapValueType.BASE;
				case CapacityType.ARCHER_CRACK_INC: return CapValueType.INC;
				case CapacityType.GENERAL_CRACK: return CapValueType.BASE;
				case CapacityType.GENERAL_CRACK_INC: return CapValueType.INC;
				case CapacityType.PAVISE_TOUGH: return CapValueType.BASE;
				case CapacityType.PAVISE_TOUGH_INC: return CapValueType.INC;
				case CapacityType.LANCER_TOUGH: return CapValueType.BASE;
				case CapacityType.LANCER_TOUGH_INC: return CapValueType.INC;
				case CapacityType.CAVALRY_TOUGH: return CapValueType.BASE;
				case CapacityType.CAVALRY_TOUGH_INC: return CapValueType.INC;
				case CapacityType.ARCHER_TOUGH: return CapValueType.BASE;
				case CapacityType.ARCHER_TOUGH_INC: return CapValueType.INC;
				case CapacityType.GENERAL_TOUGH: return CapValueType.BASE;
				case CapacityType.GENERAL_TOUGH_INC: return CapValueType.INC;
				// The non-combat members from here mostly come as a BASE member paired with one
				// partner. DEAD_WEIGHT, MARCH_SPEED, TROOPS_NUM, COLISEUM_SCORE_AWARD,
				// PLAYER_EXP_AWARD and BOOM_COST each pair with an _INC_PCT member.
				case CapacityType.DEAD_WEIGHT: return CapValueType.BASE;
				case CapacityType.DEAD_WEIGHT_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.MARCH_SPEED: return CapValueType.BASE;
				case CapacityType.MARCH_SPEED_INC_PCT: return CapValueType.INC_PCT;
				// ATTACK_SPEED is BASE and has no partner member of its own.
				case CapacityType.ATTACK_SPEED: return CapValueType.BASE;
				case CapacityType.TROOPS_NUM: return CapValueType.BASE;
				case CapacityType.TROOPS_NUM_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.COLISEUM_SCORE_AWARD: return CapValueType.BASE;
				case CapacityType.COLISEUM_SCORE_AWARD_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.PLAYER_EXP_AWARD: return CapValueType.BASE;
				case CapacityType.PLAYER_EXP_AWARD_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.BOOM_COST: return CapValueType.BASE;
				case CapacityType.BOOM_COST_INC_PCT: return CapValueType.INC_PCT;
				// BUILD_CD, SOLDIER_PRD_TIME, SOLDIER_TRANS_TIME, GOODS_PRD_TIME and, further
				// down, SCIENCE_UPG_TIME each pair with a _RED_PCT member rather than an _INC_PCT
				// one.
				case CapacityType.BUILD_CD: return CapValueType.BASE;
				case CapacityType.BUILD_CD_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.SOLDIER_PRD_TIME: return CapValueType.BASE;
				case CapacityType.SOLDIER_PRD_TIME_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.SOLDIER_TRANS_TIME: return CapValueType.BASE;
				case CapacityType.SOLDIER_TRANS_TIME_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.GOODS_PRD_TIME: return CapValueType.BASE;
				case CapacityType.GOODS_PRD_TIME_RED_PCT: return CapValueType.RED_PCT;
				// The efficiency members carry two tags of their own, separate from the percentage
				// tags. GetAdditionDepends lists both of them beside the matching _RED_PCT member,
				// so a base such as BUILD_CD draws on three differently tagged inputs at once.
				case CapacityType.BUILD_INC_EFF: return CapValueType.INC_EFF;
				case CapacityType.BUILD_RED_EFF: return CapValueType.RED_EFF;
				case CapacityType.SOLDIER_PRD_INC_EFF: return CapValueType.INC_EFF;
				case CapacityType.SOLDIER_PRD_RED_EFF: return CapValueType.RED_EFF;
				case CapacityType.SOLDIER_TRANS_INC_EFF: return CapValueType.INC_EFF;
				case CapacityType.SOLDIER_TRANS_RED_EFF: return CapValueType.RED_EFF;
				case CapacityType.GOODS_PRD_INC_EFF: return CapValueType.INC_EFF;
				case CapacityType.GOODS_PRD_RED_EFF: return CapValueType.RED_EFF;
				// All resource amounts are BASE, including the RES_ aggregates. In
				// GetAdditionDepends each specific output lists RES_OUTPUT, so one BASE member
				// feeds other BASE members. A dependency list is therefore not limited to modifier
				// tags.
				case CapacityType.RES_OUTPUT: return CapValueType.BASE;
				case CapacityType.GOLD_OUTPUT: return CapValueType.BASE;
				case CapacityType.IRON_OUTPUT: return CapValueType.BASE;
				case CapacityType.WOOD_OUTPUT: return CapValueType.BASE;
				case CapacityType.FOOD_OUTPUT: return CapValueType.BASE;
				case CapacityType.SILVER_OUTPUT: return CapValueType.BASE;
				case CapacityType.RES_MAX_NUM: return CapValueType.BASE;
				case CapacityType.GOLD_MAX_NUM: return CapValueType.BASE;
				case CapacityType.IRON_MAX_NUM: return CapValueType.BASE;
				case CapacityType.WOOD_MAX_NUM: return CapValueType.BASE;
				case CapacityType.FOOD_MAX_NUM: return CapValueType.BASE;
				case CapacityType.SILVER_MAX_NUM: return CapValueType.BASE;
				// RES_PROTECT_NUM has no per-resource counterpart and only one partner,
				// RES_PROTECT_NUM_INC_PCT.
				case CapacityType.RES_PROTECT_NUM: return CapValueType.BASE;
				// RES_OUTPUT_RED_PCT is the only reduction in the resource group, and all five
				// specific outputs list it. No specific resource has a reduction member of its
				// own, and maximum amounts have none at all.
				case CapacityType.RES_OUTPUT_RED_PCT: return CapValueType.RED_PCT;
				case CapacityType.RES_OUTPUT_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.GOLD_OUTPUT_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.IRON_OUTPUT_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.WOOD_OUTPUT_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.FOOD_OUTPUT_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.SILVER_OUTPUT_INC_PCT: return CapValueType.INC_PCT;
				// RES_MAX_NUM_INC_PCT, like RES_OUTPUT_INC_PCT, is a shared percentage. Each
				// specific maximum lists it next to its own percentage member.
				case CapacityType.RES_MAX_NUM_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.GOLD_MAX_NUM_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.IRON_MAX_NUM_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.WOOD_MAX_NUM_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.FOOD_MAX_NUM_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.SILVER_MAX_NUM_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.RES_PROTECT_NUM_INC_PCT: return CapValueType.INC_PCT;
				// RES_DFT_OUTPUT, RES_DFT_MAX_NUM and RES_PRDER_PRD_TIME are BASE with no
				// partners, and no dependency list names them.
				case CapacityType.RES_DFT_OUTPUT: return CapValueType.BASE;
				case CapacityType.RES_DFT_MAX_NUM: return CapValueType.BASE;
				case CapacityType.RES_PRDER_PRD_TIME: return CapValueType.BASE;
				// MINE_TOTAL_OUTPUT and MINE_SPEED each pair with an _INC_PCT member, the same
				// shape as DEAD_WEIGHT above.
				case CapacityType.MINE_TOTAL_OUTPUT: return CapValueType.BASE;
				case CapacityType.MINE_TOTAL_OUTPUT_INC_PCT: return CapValueType.INC_PCT;
				case CapacityType.MINE_SPEED: return CapValueType.BASE;
				case CapacityType.MINE_SPEED_INC_PCT: return CapValueType.INC_PCT;
				// SCIENCE_UPG_TIME has the same shape as BUILD_CD: a _RED_PCT partner plus the two
				// efficiency members tagged at the end of this switch.
				case CapacityType.SCIENCE_UPG_TIME: return CapValueType.BASE;
				case CapacityType.SCIENCE_UPG_TIME_RED_PCT: return CapValueType.RED_PCT;
				// BOOM_MAX_NUM is the only non-combat BASE member whose partner is a flat INC
				// rather than a percentage.
				case CapacityType.BOOM_MAX_NUM: return CapValueType.BASE;
				case CapacityType.BOOM_MAX_NUM_INC: return CapValueType.INC;
				// CITY_PROTECTED is BASE with no partners.
				case CapacityType.CITY_PROTECTED: return CapValueType.BASE;
				case CapacityType.SCIENCE_UPG_INC_EFF: return CapValueType.INC_EFF;
				case CapacityType.SCIENCE_UPG_RED_EFF: return CapValueType.RED_EFF;
			}
			// Reached for any value not named above, including an integer cast to CapacityType
			// that matches no member, since a C# enum can hold any value of its underlying type.
			// The method therefore never throws, and the caller gets BASE with no sign that it
			// came from the fallback.
			return CapValueType.BASE;
		}

		/// <summary>
		/// Returns the members whose values feed into this one, one level deep. The lists form a
		/// graph with no cycles and at most two levels. Generic modifiers and the RES_ aggregates
		/// list nothing, and per-prefix increases list one generic increase. Each call allocates a
		/// new array, so changing its elements affects no other call. The array has a fixed size,
		/// so Add or Remove through IList throws NotSupportedException.
		/// </summary>
		public static IList<CapacityType> GetAdditionDepends ( this CapacityType self ) {
			// Every case builds its array inline, so an empty case returns a distinct zero-length
			// array rather than a shared instance.
			switch ( self ) {
				// ATTACK is the only generic stat whose list names all four of its partners: flat
				// and percentage, increase and reduction. Nothing in this file depends on the
				// order of entries inside a list.
				case CapacityType.ATTACK: return new [] {
					CapacityType.ATTACK_INC,
					CapacityType.ATTACK_RED,
					CapacityType.ATTACK_INC_PCT,
					CapacityType.ATTACK_RED_PCT,
				};
				// HP lists nothing and has no partner members, so nothing changes it through this
				// graph.
				case CapacityType.HP: return new CapacityType[] { };
				// MAX_HP names only its two increase members. MAX_HP_RED and MAX_HP_RED_PCT are
				// contained in no list in this method.
				case CapacityType.MAX_HP: return new [] {
					CapacityType.MAX_HP_INC,
					CapacityType.MAX_HP_INC_PCT,
				};
				case CapacityType.INIT_MP: return new CapacityType[] { };
				// HIT, and likewise AVOID through TOUGH below, lists only its flat _INC and _RED
				// partners. The matching _PCT members appear in no list here.
				case CapacityType.HIT: return new [] {
					CapacityType.HIT_INC,
					CapacityType.HIT_RED,
				};
				case CapacityType.AVOID: return new [] {
					CapacityType.AVOID_INC,
					CapacityType.AVOID_RED,
				};
				case CapacityType.CRIT: return new [] {
					CapacityType.CRIT_INC,
					CapacityType.CRIT_RED,
				};
				case CapacityType.DECRIT: return new [] {
					CapacityType.DECRIT_INC,
					CapacityType.DECRIT_RED,
				};
				case CapacityType.STAB: return new [] {
					CapacityType.STAB_INC,
					CapacityType.STAB_RED,
				};
				case CapacityType.SHIELD: return new [] {
					CapacityType.SHIELD_INC,
					CapacityType.SHIELD_RED,
				};
				case CapacityType.CRACK: return new [] {
					CapacityType.CRACK_INC,
					CapacityType.CRACK_RED,
				};
				case CapacityType.TOUGH: return new [] {
					CapacityType.TOUGH_INC,
					CapacityType.TOUGH_RED,
				};
				// Every member from DMG_INC down to TOUGH_RED_PCT returns an empty list, which
				// makes these the leaves of the graph. Expanding any member recursively stops
				// within two steps.
				case CapacityType.DMG_INC: return new CapacityType[] { };
				case CapacityType.DMG_RED: return new CapacityType[] { };
				case CapacityType.POWER: return new CapacityType[] { };
				// MAX_HP_INC is a leaf but appears in eleven lists: MAX_HP, each of the five
				// per-prefix MAX_HP members and each of the five per-prefix MAX_HP_INC members.
				case CapacityType.MAX_HP_INC: return new CapacityType[] { };
				case CapacityType.MAX_HP_INC_PCT: return new CapacityType[] { };
				case CapacityType.MAX_HP_RED: return new CapacityType[] { };
				case CapacityType.MAX_HP_RED_PCT: return new CapacityType[] { };
				case CapacityType.ATTACK_INC: return new CapacityType[] { };
				case CapacityType.ATTACK_INC_PCT: return new CapacityType[] { };
				case CapacityType.ATTACK_RED: return new CapacityType[] { };
				case CapacityType.ATTACK_RED_PCT: return new CapacityType[] { };
				case CapacityType.HIT_INC: return new CapacityType[] { };
				case CapacityType.HIT_INC_PCT: return new CapacityType[] { };
				case CapacityType.HIT_RED: return new CapacityType[] { };
				case CapacityType.HIT_RED_PCT: return new CapacityType[] { };
				case CapacityType.AVOID_INC: return new CapacityType[] { };
				case CapacityType.AVOID_INC_PCT: return new CapacityType[] { };
				case CapacityType.AVOID_RED: return new CapacityType[] { };
				case CapacityType.AVOID_RED_PCT: return new CapacityType[] { };
				case CapacityType.CRIT_INC: return new CapacityType[] { };
				case CapacityType.CRIT_INC_PCT: return new CapacityType[] { };
				case CapacityType.CRIT_RED: return new CapacityType[] { };
				case CapacityType.CRIT_RED_PCT: return new CapacityType[] { };
				case CapacityType.DECRIT_INC: return new CapacityType[] { };
				case CapacityType.DECRIT_INC_PCT: return new CapacityType[] { };
				case CapacityType.DECRIT_RED: return new CapacityType[] { };
				case CapacityType.DECRIT_RED_PCT: return new CapacityType[] { };
				case CapacityType.STAB_INC: return new CapacityType[] { };
				case CapacityType.STAB_INC_PCT: return new CapacityType[] { };
				case CapacityType.STAB_RED: return new CapacityType[] { };
				case CapacityType.STAB_RED_PCT: return new CapacityType[] { };
				case CapacityType.SHIELD_INC: return new CapacityType[] { };
				case CapacityType.SHIELD_INC_PCT: return new CapacityType[] { };
				case CapacityType.SHIELD_RED: return new CapacityType[] { };
				case CapacityType.SHIELD_RED_PCT: return new CapacityType[] { };
				case CapacityType.CRACK_INC: return new CapacityType[] { };
				case CapacityType.CRACK_INC_PCT: return new CapacityType[] { };
				case CapacityType.CRACK_RED: return new CapacityType[] { };
				case CapacityType.CRACK_RED_PCT: return new CapacityType[] { };
				case CapacityType.TOUGH_INC: return new CapacityType[] { };
				case CapacityType.TOUGH_INC_PCT: return new CapacityType[] { };
				case CapacityType.TOUGH_RED: return new CapacityType[] { };
				case CapacityType.TOUGH_RED_PCT: return new CapacityType[] { };
				// A per-prefix base lists its own increases and the generic MAX_HP increases, but
				// not MAX_HP itself, so the generic base value never feeds it. PAVISE_MAX_HP_INC
				// in turn lists MAX_HP_INC. A caller that expands recursively therefore meets
				// MAX_HP_INC twice from here, once directly and once through PAVISE_MAX_HP_INC,
				// and must skip repeats if each input should count once.
				case CapacityType.PAVISE_MAX_HP: return new [] {
					CapacityType.PAVISE_MAX_HP_INC,
					CapacityType.PAVISE_MAX_HP_INC_PCT,
					CapacityType.MAX_HP_INC,
					CapacityType.MAX_HP_INC_PCT,
				};
				// A per-prefix increase lists only the generic increase of the same kind, flat to
				// flat and percentage to percentage. PAVISE_MAX_HP_INC maps to MAX_HP_INC and
				// PAVISE_MAX_HP_INC_PCT maps to MAX_HP_INC_PCT.
				case CapacityType.PAVISE_MAX_HP_INC: return new [] {
					CapacityType.MAX_HP_INC,
				};
				case CapacityType.PAVISE_MAX_HP_INC_PCT: return new [] {
					CapacityType.MAX_HP_INC_PCT,
				};
				// LANCER, CAVALRY, ARCHER and GENERAL repeat the PAVISE lists exactly, with only
				// the prefix changed.
				case CapacityType.LANCER_MAX_HP: return new [] {
					CapacityType.LANCER_MAX_HP_INC,
					CapacityType.LANCER_MAX_HP_INC_PCT,
					CapacityType.MAX_HP_INC,
					CapacityType.MAX_HP_INC_PCT,
				};
				case CapacityType.LANCER_MAX_HP_INC: return new [] {
					CapacityType.MAX_HP_INC,
				};
				case CapacityType.LANCER_MAX_HP_INC_PCT: return new [] {
					CapacityType.MAX_HP_INC_PCT,
				};
				case CapacityType.CAVALRY_MAX_HP: return new [] {
					CapacityType.CAVALRY_MAX_HP_INC,
					CapacityType.CAVALRY_MAX_HP_INC_PCT,
					CapacityType.MAX_HP_INC,
					CapacityType.MAX_HP_INC_PCT,
				};
				case CapacityType.CAVALRY_MAX_HP_INC: return new [] {
					CapacityType.MAX_HP_INC,
				};
				case CapacityType.CAVALRY_MAX_HP_INC_PCT: return new [] {
					CapacityType.MAX_HP_INC_PCT,
				};
				case CapacityType.ARCHER_MAX_HP: return new [] {
					CapacityType.ARCHER_MAX_HP_INC,
					CapacityType.ARCHER_MAX_HP_INC_PCT,
					CapacityType.MAX_HP_INC,
					CapacityType.MAX_HP_INC_PCT,
				};
				case CapacityType.ARCHER_MAX_HP_INC: return new [] {
					CapacityType.MAX_HP_INC,
				};
				case CapacityType.ARCHER_MAX_HP_INC_PCT: return new [] {
					CapacityType.MAX_HP_INC_PCT,
				};
				case CapacityType.GENERAL_MAX_HP: return new [] {
					CapacityType.GENERAL_MAX_HP_INC,
					CapacityType.GENERAL_MAX_HP_INC_PCT,
					CapacityType.MAX_HP_INC,
					CapacityType.MAX_HP_INC_PCT,
				};
				case CapacityType.GENERAL_MAX_HP_INC: return new [] {
					CapacityType.MAX_HP_INC,
				};
				case CapacityType.GENERAL_MAX_HP_INC_PCT: return new [] {
					CapacityType.MAX_HP_INC_PCT,
				};
				// A per-prefix ATTACK member lists six entries: its own two increases plus all
				// four generic ATTACK partners. Unlike MAX_HP, the generic reductions do reach
				// these members. ATTACK itself is again absent.
				case CapacityType.PAVISE_ATTACK: return new [] {
					CapacityType.PAVISE_ATTACK_INC,
					CapacityType.PAVISE_ATTACK_INC_PCT,
					CapacityType.ATTACK_INC,
					CapacityType.ATTACK_RED,
					CapacityType.ATTACK_INC_PCT,
					CapacityType.ATTACK_RED_PCT,
				};
				// PAVISE_ATTACK_INC lists ATTACK_INC, so ATTACK_INC is met twice when
				// PAVISE_ATTACK is expanded recursively, the same as with MAX_HP above.
				case CapacityType.PAVISE_ATTACK_INC: return new [] {
					CapacityType.ATTACK_INC,
				};
				case CapacityType.PAVISE_ATTACK_INC_PCT: return new [] {
					CapacityType.ATTACK_INC_PCT,
				};
				// The other four prefixes copy the PAVISE ATTACK lists with only the prefix
				// changed.
				case CapacityType.LANCER_ATTACK: return new [] {
					CapacityType.LANCER_ATTACK_INC,
					CapacityType.LANCER_ATTACK_INC_PCT,
					CapacityType.ATTACK_INC,
					CapacityType.ATTACK_RED,
					CapacityType.ATTACK_INC_PCT,
					CapacityType.ATTACK_RED_PCT,
				};
				case CapacityType.LANCER_ATTACK_INC: return new [] {
					CapacityType.ATTACK_INC,
				};
				case CapacityType.LANCER_ATTACK_INC_PCT: return new [] {
					CapacityType.ATTACK_INC_PCT,
				};
				case CapacityType.CAVALRY_ATTACK: return new [] {
					CapacityType.CAVALRY_ATTACK_INC,
					CapacityType.CAVALRY_ATTACK_INC_PCT,
					CapacityType.ATTACK_INC,
					CapacityType.ATTACK_RED,
					CapacityType.ATTACK_INC_PCT,
					CapacityType.ATTACK_RED_PCT,
				};
				case CapacityType.CAVALRY_ATTACK_INC: return new [] {
					CapacityType.ATTACK_INC,
				};
				case CapacityType.CAVALRY_ATTACK_INC_PCT: return new [] {
					CapacityType.ATTACK_INC_PCT,
				};
				case CapacityType.ARCHER_ATTACK: return new [] {
					CapacityType.ARCHER_ATTACK_INC,
					CapacityType.ARCHER_ATTACK_INC_PCT,
					CapacityType.ATTACK_INC,
					CapacityType.ATTACK_RED,
					CapacityType.ATTACK_INC_PCT,
					CapacityType.ATTACK_RED_PCT,
				};
				case CapacityType.ARCHER_ATTACK_INC: return new [] {
					CapacityType.ATTACK_INC,
				};
				case CapacityType.ARCHER_ATTACK_INC_PCT: return new [] {
					CapacityType.ATTACK_INC_PCT,
				};
				case CapacityType.GENERAL_ATTACK: return new [] {
					CapacityType.GENERAL_ATTACK_INC,
					CapacityType.GENERAL_ATTACK_INC_PCT,
					CapacityType.ATTACK_INC,
					CapacityType.ATTACK_RED,
					CapacityType.ATTACK_INC_PCT,
					CapacityType.ATTACK_RED_PCT,
				};
				case CapacityType.GENERAL_ATTACK_INC: return new [] {
					CapacityType.ATTACK_INC,
				};
				case CapacityType.GENERAL_ATTACK_INC_PCT: return new [] {
					CapacityType.ATTACK_INC_PCT,
				};
				// A per-prefix HIT member lists three entries: its own flat increase plus the
				// generic HIT_INC and HIT_RED. This three-entry shape repeats for AVOID, CRIT,
				// DECRIT, STAB, SHIELD, CRACK and TOUGH across all five prefixes.
				case CapacityType.PAVISE_HIT: return new [] {
					CapacityType.PAVISE_HIT_INC,
					CapacityType.HIT_INC,
					CapacityType.HIT_RED,
				};
				// As with MAX_HP and ATTACK, a per-prefix flat increase points only at the generic
				// flat increase, never at the reduction.
				case CapacityType.PAVISE_HIT_INC: return new [] {
					CapacityType.HIT_INC,
				};
				case CapacityType.LANCER_HIT: return new [] {
					CapacityType.LANCER_HIT_INC,
					CapacityType.HIT_INC,
					CapacityType.HIT_RED,
				};
				case CapacityType.LANCER_HIT_INC: return new [] {
					CapacityType.HIT_INC,
				};
				case CapacityType.CAVALRY_HIT: return new [] {
					CapacityType.CAVALRY_HIT_INC,
					CapacityType.HIT_INC,
					CapacityType.HIT_RED,
				};
				case CapacityType.CAVALRY_HIT_INC: return new [] {
					CapacityType.HIT_INC,
				};
				case CapacityType.ARCHER_HIT: return new [] {
					CapacityType.ARCHER_HIT_INC,
					CapacityType.HIT_INC,
					CapacityType.HIT_RED,
				};
				case CapacityType.ARCHER_HIT_INC: return new [] {
					CapacityType.HIT_INC,
				};
				case CapacityType.GENERAL_HIT: return new [] {
					CapacityType.GENERAL_HIT_INC,
					CapacityType.HIT_INC,
					CapacityType.HIT_RED,
				};
				case CapacityType.GENERAL_HIT_INC: return new [] {
					CapacityType.HIT_INC,
				};
				case CapacityType.PAVISE_AVOID: return new [] {
					CapacityType.PAVISE_AVOID_INC,
					CapacityType.AVOID_INC,
					CapacityType.AVOID_RED,
				};
				case CapacityType.PAVISE_AVOID_INC: return new [] {
					CapacityType.AVOID_INC,
				};
				case CapacityType.LANCER_AVOID: return new [] {
					CapacityType.LANCER_AVOID_INC,
					CapacityType.AVOID_INC,
					CapacityType.AVOID_RED,
				};
				case CapacityType.LANCER_AVOID_INC: return new [] {
					CapacityType.AVOID_INC,
				};
				case CapacityType.CAVALRY_AVOID: return new [] {
					CapacityType.CAVALRY_AVOID_INC,
					CapacityType.AVOID_INC,
					CapacityType.AVOID_RED,
				};
				case CapacityType.CAVALRY_AVOID_INC: return new [] {
					CapacityType.AVOID_INC,
				};
				case CapacityType.ARCHER_AVOID: return new [] {
					CapacityType.ARCHER_AVOID_INC,
					CapacityType.AVOID_INC,
					CapacityType.AVOID_RED,
				};
				case CapacityType.ARCHER_AVOID_INC: return new [] {
					CapacityType.AVOID_INC,
				};
				case CapacityType.GENERAL_AVOID: return new [] {
					CapacityType.GENERAL_AVOID_INC,
					CapacityType.AVOID_INC,
					CapacityType.AVOID_RED,
				};
				case CapacityType.GENERAL_AVOID_INC: return new [] {
					CapacityType.AVOID_INC,
				};
				// CRIT follows the HIT shape, and no list here names CRIT_INC_PCT or CRIT_RED_PCT.
				case CapacityType.PAVISE_CRIT: return new [] {
					CapacityType.PAVISE_CRIT_INC,
					CapacityType.CRIT_INC,
					CapacityType.CRIT_RED,
				};
				case CapacityType.PAVISE_CRIT_INC: return new [] {
					CapacityType.CRIT_INC,
				};
				case CapacityType.LANCER_CRIT: return new [] {
					CapacityType.LANCER_CRIT_INC,
					CapacityType.CRIT_INC,
					CapacityType.CRIT_RED,
				};
				case CapacityType.LANCER_CRIT_INC: return new [] {
					CapacityType.CRIT_INC,
				};
				case CapacityType.CAVALRY_CRIT: return new [] {
					CapacityType.CAVALRY_CRIT_INC,
					CapacityType.CRIT_INC,
					CapacityType.CRIT_RED,
				};
				case CapacityType.CAVALRY_CRIT_INC: return new [] {
					CapacityType.CRIT_INC,
				};
				case CapacityType.ARCHER_CRIT: return new [] {
					CapacityType.ARCHER_CRIT_INC,
					CapacityType.CRIT_INC,
					CapacityType.CRIT_RED,
				};
				case CapacityType.ARCHER_CRIT_INC: return new [] {
					CapacityType.CRIT_INC,
				};
				case CapacityType.GENERAL_CRIT: return new [] {
					CapacityType.GENERAL_CRIT_INC,
					CapacityType.CRIT_INC,
					CapacityType.CRIT_RED,
				};
				case CapacityType.GENERAL_CRIT_INC: return new [] {
					CapacityType.CRIT_INC,
				};
				case CapacityType.PAVISE_DECRIT: return new [] {
					CapacityType.PAVISE_DECRIT_INC,
					CapacityType.DECRIT_INC,
					CapacityType.DECRIT_RED,
				};
				case CapacityType.PAVISE_DECRIT_INC: return new [] {
					CapacityType.DECRIT_INC,
				};
				case CapacityType.LANCER_DECRIT: return new [] {
					CapacityType.LANCER_DECRIT_INC,
					CapacityType.DECRIT_INC,
					CapacityType.DECRIT_RED,
				};
				case CapacityType.LANCER_DECRIT_INC: return new [] {
					CapacityType.DECRIT_INC,
				};
				case CapacityType.CAVALRY_DECRIT: return new [] {
					CapacityType.CAVALRY_DECRIT_INC,
					CapacityType.DECRIT_INC,
					CapacityType.DECRIT_RED,
				};
				case CapacityType.CAVALRY_DECRIT_INC: return new [] {
					CapacityType.DECRIT_INC,
				};
				case CapacityType.ARCHER_DECRIT: return new [] {
					CapacityType.ARCHER_DECRIT_INC,
					CapacityType.DECRIT_INC,
					CapacityType.DECRIT_RED,
				};
				case CapacityType.ARCHER_DECRIT_INC: return new [] {
					CapacityType.DECRIT_INC,
				};
				case CapacityType.GENERAL_DECRIT: return new [] {
					CapacityType.GENERAL_DECRIT_INC,
					CapacityType.DECRIT_INC,
					CapacityType.DECRIT_RED,
				};
				case CapacityType.GENERAL_DECRIT_INC: return new [] {
					CapacityType.DECRIT_INC,
				};
				// STAB lists follow the HIT shape. ToString divides STAB_RED by 10000, while
				// PAVISE_STAB and PAVISE_STAB_INC are divided by 100.
				case CapacityType.PAVISE_STAB: return new [] {
					CapacityType.PAVISE_STAB_INC,
					CapacityType.STAB_INC,
					CapacityType.STAB_RED,
				};
				case CapacityType.PAVISE_STAB_INC: return new [] {
					CapacityType.STAB_INC,
				};
				case CapacityType.LANCER_STAB: return new [] {
					CapacityType.LANCER_STAB_INC,
					CapacityType.STAB_INC,
					CapacityType.STAB_RED,
				};
				case CapacityType.LANCER_STAB_INC: return new [] {
					CapacityType.STAB_INC,
				};
				case CapacityType.CAVALRY_STAB: return new [] {
					CapacityType.CAVALRY_STAB_INC,
					CapacityType.STAB_INC,
					CapacityType.STAB_RED,
				};
				case CapacityType.CAVALRY_STAB_INC: return new [] {
					CapacityType.STAB_INC,
				};
				case CapacityType.ARCHER_STAB: return new [] {
					CapacityType.ARCHER_STAB_INC,
					CapacityType.STAB_INC,
					CapacityType.STAB_RED,
				};
				case CapacityType.ARCHER_STAB_INC: return new [] {
					CapacityType.STAB_INC,
				};
				case CapacityType.GENERAL_STAB: return new [] {
					CapacityType.GENERAL_STAB_INC,
					CapacityType.STAB_INC,
					CapacityType.STAB_RED,
				};
				case CapacityType.GENERAL_STAB_INC: return new [] {
					CapacityType.STAB_INC,
				};
				case CapacityType.PAVISE_SHIELD: return new [] {
					CapacityType.PAVISE_SHIELD_INC,
					CapacityType.SHIELD_INC,
					CapacityType.SHIELD_RED,
				};
				case CapacityType.PAVISE_SHIELD_INC: return new [] {
					CapacityType.SHIELD_INC,
				};
				case CapacityType.LANCER_SHIELD: return new [] {
					CapacityType.LANCER_SHIELD_INC,
					CapacityType.SHIELD_INC,
					CapacityType.SHIELD_RED,
				};
				case CapacityType.LANCER_SHIELD_INC: return new [] {
					CapacityType.SHIELD_INC,
				};
				case CapacityType.CAVALRY_SHIELD: return new [] {
					CapacityType.CAVALRY_SHIELD_INC,
					CapacityType.SHIELD_INC,
					CapacityType.SHIELD_RED,
				};
				case CapacityType.CAVALRY_SHIELD_INC: return new [] {
					CapacityType.SHIELD_INC,
				};
				case CapacityType.ARCHER_SHIELD: return new [] {
					CapacityType.ARCHER_SHIELD_INC,
					CapacityType.SHIELD_INC,
					CapacityType.SHIELD_RED,
				};
				case CapacityType.ARCHER_SHIELD_INC: return new [] {
					CapacityType.SHIELD_INC,
				};
				case CapacityType.GENERAL_SHIELD: return new [] {
					CapacityType.GENERAL_SHIELD_INC,
					CapacityType.SHIELD_INC,
					CapacityType.SHIELD_RED,
				};
				case CapacityType.GENERAL_SHIELD_INC: return new [] {
					CapacityType.SHIELD_INC,
				};
				case CapacityType.PAVISE_CRACK: return new [] {
					CapacityType.PAVISE_CRACK_INC,
					CapacityType.CRACK_INC,
					CapacityType.CRACK_RED,
				};
				case CapacityType.PAVISE_CRACK_INC: return new [] {
					CapacityType.CRACK_INC,
				};
				case CapacityType.LANCER_CRACK: return new [] {
					CapacityType.LANCER_CRACK_INC,
					CapacityType.CRACK_INC,
					CapacityType.CRACK_RED,
				};
				case CapacityType.LANCER_CRACK_INC: return new [] {
					CapacityType.CRACK_INC,
				};
				case CapacityType.CAVALRY_CRACK: return new [] {
					CapacityType.CAVALRY_CRACK_INC,
					CapacityType.CRACK_INC,
					CapacityType.CRACK_RED,
				};
				case CapacityType.CAVALRY_CRACK_INC: return new [] {
					CapacityType.CRACK_INC,
				};
				case CapacityType.ARCHER_CRACK: return new [] {
					CapacityType.ARCHER_CRACK_INC,
					CapacityType.CRACK_INC,
					CapacityType.CRACK_RED,
				};
				case CapacityType.ARCHER_CRACK_INC: return new [] {
					CapacityType.CRACK_INC,
				};
				case CapacityType.GENERAL_CRACK: return new [] {
					CapacityType.GENERAL_CRACK_INC,
					CapacityType.CRACK_INC,
					CapacityType.CRACK_RED,
				};
				case CapacityType.GENERAL_CRACK_INC: return new [] {
					CapacityType.CRACK_INC,
				};
				// TOUGH closes the per-prefix block in the same three-entry shape. After it, no
				// list mixes per-prefix and generic members.
				case CapacityType.PAVISE_TOUGH: return new [] {
					CapacityType.PAVISE_TOUGH_INC,
					CapacityType.TOUGH_INC,
					CapacityType.TOUGH_RED,
				};
				case CapacityType.PAVISE_TOUGH_INC: return new [] {
					CapacityType.TOUGH_INC,
				};
				case CapacityType.LANCER_TOUGH: return new [] {
					CapacityType.LANCER_TOUGH_INC,
					CapacityType.TOUGH_INC,
					CapacityType.TOUGH_RED,
				};
				case CapacityType.LANCER_TOUGH_INC: return new [] {
					CapacityType.TOUGH_INC,
				};
				case CapacityType.CAVALRY_TOUGH: return new [] {
					CapacityType.CAVALRY_TOUGH_INC,
					CapacityType.TOUGH_INC,
					CapacityType.TOUGH_RED,
				};
				case CapacityType.CAVALRY_TOUGH_INC: return new [] {
					CapacityType.TOUGH_INC,
				};
				case CapacityType.ARCHER_TOUGH: return new [] {
					CapacityType.ARCHER_TOUGH_INC,
					CapacityType.TOUGH_INC,
					CapacityType.TOUGH_RED,
				};
				case CapacityType.ARCHER_TOUGH_INC: return new [] {
					CapacityType.TOUGH_INC,
				};
				case CapacityType.GENERAL_TOUGH: return new [] {
					CapacityType.GENERAL_TOUGH_INC,
					CapacityType.TOUGH_INC,
					CapacityType.TOUGH_RED,
				};
				case CapacityType.GENERAL_TOUGH_INC: return new [] {
					CapacityType.TOUGH_INC,
				};
				// The bases from here list their own partners, with the resource members adding
				// shared RES_ entries. DEAD_WEIGHT has exactly one partner, and that partner lists
				// nothing, so expanding DEAD_WEIGHT yields a single member.
				case CapacityType.DEAD_WEIGHT: return new [] {
					CapacityType.DEAD_WEIGHT_INC_PCT,
				};
				case CapacityType.DEAD_WEIGHT_INC_PCT: return new CapacityType[] { };
				case CapacityType.MARCH_SPEED: return new [] {
					CapacityType.MARCH_SPEED_INC_PCT,
				};
				case CapacityType.MARCH_SPEED_INC_PCT: return new CapacityType[] { };
				// ATTACK_SPEED has no partner and lists nothing.
				case CapacityType.ATTACK_SPEED: return new CapacityType[] { };
				case CapacityType.TROOPS_NUM: return new [] {
					CapacityType.TROOPS_NUM_INC_PCT,
				};
				case CapacityType.TROOPS_NUM_INC_PCT: return new CapacityType[] { };
				case CapacityType.COLISEUM_SCORE_AWARD: return new [] {
					CapacityType.COLISEUM_SCORE_AWARD_INC_PCT,
				};
				case CapacityType.COLISEUM_SCORE_AWARD_INC_PCT: return new CapacityType[] { };
				case CapacityType.PLAYER_EXP_AWARD: return new [] {
					CapacityType.PLAYER_EXP_AWARD_INC_PCT,
				};
				case CapacityType.PLAYER_EXP_AWARD_INC_PCT: return new CapacityType[] { };
				case CapacityType.BOOM_COST: return new [] {
					CapacityType.BOOM_COST_INC_PCT,
				};
				case CapacityType.BOOM_COST_INC_PCT: return new CapacityType[] { };
				// BUILD_CD lists three members carrying three different tags: RED_PCT, INC_EFF and
				// RED_EFF. The list itself carries no kind, so a caller combining these needs
				// GetValueType to tell them apart.
				case CapacityType.BUILD_CD: return new [] {
					CapacityType.BUILD_CD_RED_PCT,
					CapacityType.BUILD_INC_EFF,
					CapacityType.BUILD_RED_EFF,
				};
				case CapacityType.BUILD_CD_RED_PCT: return new CapacityType[] { };
				// SOLDIER_PRD_TIME, SOLDIER_TRANS_TIME and GOODS_PRD_TIME follow the BUILD_CD
				// shape exactly.
				case CapacityType.SOLDIER_PRD_TIME: return new [] {
					CapacityType.SOLDIER_PRD_TIME_RED_PCT,
					CapacityType.SOLDIER_PRD_INC_EFF,
					CapacityType.SOLDIER_PRD_RED_EFF,
				};
				case CapacityType.SOLDIER_PRD_TIME_RED_PCT: return new CapacityType[] { };
				case CapacityType.SOLDIER_TRANS_TIME: return new [] {
					CapacityType.SOLDIER_TRANS_TIME_RED_PCT,
					CapacityType.SOLDIER_TRANS_INC_EFF,
					CapacityType.SOLDIER_TRANS_RED_EFF,
				};
				case CapacityType.SOLDIER_TRANS_TIME_RED_PCT: return new CapacityType[] { };
				case CapacityType.GOODS_PRD_TIME: return new [] {
					CapacityType.GOODS_PRD_TIME_RED_PCT,
					CapacityType.GOODS_PRD_INC_EFF,
					CapacityType.GOODS_PRD_RED_EFF,
				};
				case CapacityType.GOODS_PRD_TIME_RED_PCT: return new CapacityType[] { };
				// The efficiency members are leaves, and each appears only in the list of its one
				// matching base.
				case CapacityType.BUILD_INC_EFF: return new CapacityType[] { };
				case CapacityType.BUILD_RED_EFF: return new CapacityType[] { };
				case CapacityType.SOLDIER_PRD_INC_EFF: return new CapacityType[] { };
				case CapacityType.SOLDIER_PRD_RED_EFF: return new CapacityType[] { };
				case CapacityType.SOLDIER_TRANS_INC_EFF: return new CapacityType[] { };
				case CapacityType.SOLDIER_TRANS_RED_EFF: return new CapacityType[] { };
				case CapacityType.GOODS_PRD_INC_EFF: return new CapacityType[] { };
				case CapacityType.GOODS_PRD_RED_EFF: return new CapacityType[] { };
				// RES_OUTPUT lists nothing, yet every specific output below lists it. It is a
				// shared input to five other bases, not a sum of them.
				case CapacityType.RES_OUTPUT: return new CapacityType[] { };
				// A specific output lists four members: the shared RES_OUTPUT, its own INC_PCT,
				// the shared RES_OUTPUT_INC_PCT and the shared RES_OUTPUT_RED_PCT. The shared base
				// comes first here, whereas in the combat lists the member's own partners lead.
				case CapacityType.GOLD_OUTPUT: return new [] {
					CapacityType.RES_OUTPUT,
					CapacityType.GOLD_OUTPUT_INC_PCT,
					CapacityType.RES_OUTPUT_INC_PCT,
					CapacityType.RES_OUTPUT_RED_PCT,
				};
				// IRON, WOOD, FOOD and SILVER repeat the GOLD list with only the specific
				// percentage member changed.
				case CapacityType.IRON_OUTPUT: return new [] {
					CapacityType.RES_OUTPUT,
					CapacityType.IRON_OUTPUT_INC_PCT,
					CapacityType.RES_OUTPUT_INC_PCT,
					CapacityType.RES_OUTPUT_RED_PCT,
				};
				case CapacityType.WOOD_OUTPUT: return new [] {
					CapacityType.RES_OUTPUT,
					CapacityType.WOOD_OUTPUT_INC_PCT,
					CapacityType.RES_OUTPUT_INC_PCT,
					CapacityType.RES_OUTPUT_RED_PCT,
				};
				case CapacityType.FOOD_OUTPUT: return new [] {
					CapacityType.RES_OUTPUT,
					CapacityType.FOOD_OUTPUT_INC_PCT,
					CapacityType.RES_OUTPUT_INC_PCT,
					CapacityType.RES_OUTPUT_RED_PCT,
				};
				case CapacityType.SILVER_OUTPUT: return new [] {
					CapacityType.RES_OUTPUT,
					CapacityType.SILVER_OUTPUT_INC_PCT,
					CapacityType.RES_OUTPUT_INC_PCT,
					CapacityType.RES_OUTPUT_RED_PCT,
				};
				// RES_MAX_NUM, like RES_OUTPUT, lists nothing but is listed by each specific
				// maximum below.
				case CapacityType.RES_MAX_NUM: return new CapacityType[] { };
				// A specific maximum lists three members: the shared RES_MAX_NUM, its own INC_PCT
				// and the shared RES_MAX_NUM_INC_PCT. Unlike the outputs, no reduction is listed.
				case CapacityType.GOLD_MAX_NUM: return new [] {
					CapacityType.RES_MAX_NUM,
					CapacityType.GOLD_MAX_NUM_INC_PCT,
					CapacityType.RES_MAX_NUM_INC_PCT,
				};
				case CapacityType.IRON_MAX_NUM: return new [] {
					CapacityType.RES_MAX_NUM,
					CapacityType.IRON_MAX_NUM_INC_PCT,
					CapacityType.RES_MAX_NUM_INC_PCT,
				};
				case CapacityType.WOOD_MAX_NUM: return new [] {
					CapacityType.RES_MAX_NUM,
					CapacityType.WOOD_MAX_NUM_INC_PCT,
					CapacityType.RES_MAX_NUM_INC_PCT,
				};
				case CapacityType.FOOD_MAX_NUM: return new [] {
					CapacityType.RES_MAX_NUM,
					CapacityType.FOOD_MAX_NUM_INC_PCT,
					CapacityType.RES_MAX_NUM_INC_PCT,
				};
				case CapacityType.SILVER_MAX_NUM: return new [] {
					CapacityType.RES_MAX_NUM,
					CapacityType.SILVER_MAX_NUM_INC_PCT,
					CapacityType.RES_MAX_NUM_INC_PCT,
				};
				// RES_PROTECT_NUM lists only its percentage partner, and no specific resource
				// member refers to it.
				case CapacityType.RES_PROTECT_NUM: return new [] {
					CapacityType.RES_PROTECT_NUM_INC_PCT,
				};
				// All resource percentage members are leaves.
				case CapacityType.RES_OUTPUT_RED_PCT: return new CapacityType[] { };
				case CapacityType.RES_OUTPUT_INC_PCT: return new CapacityType[] { };
				case CapacityType.GOLD_OUTPUT_INC_PCT: return new CapacityType[] { };
				case CapacityType.IRON_OUTPUT_INC_PCT: return new CapacityType[] { };
				case CapacityType.WOOD_OUTPUT_INC_PCT: return new CapacityType[] { };
				case CapacityType.FOOD_OUTPUT_INC_PCT: return new CapacityType[] { };
				case CapacityType.SILVER_OUTPUT_INC_PCT: return new CapacityType[] { };
				case CapacityType.RES_MAX_NUM_INC_PCT: return new CapacityType[] { };
				case CapacityType.GOLD_MAX_NUM_INC_PCT: return new CapacityType[] { };
				case CapacityType.IRON_MAX_NUM_INC_PCT: return new CapacityType[] { };
				case CapacityType.WOOD_MAX_NUM_INC_PCT: return new CapacityType[] { };
				case CapacityType.FOOD_MAX_NUM_INC_PCT: return new CapacityType[] { };
				case CapacityType.SILVER_MAX_NUM_INC_PCT: return new CapacityType[] { };
				case CapacityType.RES_PROTECT_NUM_INC_PCT: return new CapacityType[] { };
				// These three lists are empty, and no other list names these members.
				case CapacityType.RES_DFT_OUTPUT: return new CapacityType[] { };
				case CapacityType.RES_DFT_MAX_NUM: return new CapacityType[] { };
				case CapacityType.RES_PRDER_PRD_TIME: return new CapacityType[] { };
				// MINE_TOTAL_OUTPUT and MINE_SPEED each expand to a single percentage partner.
				case CapacityType.MINE_TOTAL_OUTPUT: return new [] {
					CapacityType.MINE_TOTAL_OUTPUT_INC_PCT,
				};
				case CapacityType.MINE_TOTAL_OUTPUT_INC_PCT: return new CapacityType[] { };
				case CapacityType.MINE_SPEED: return new [] {
					CapacityType.MINE_SPEED_INC_PCT,
				};
				case CapacityType.MINE_SPEED_INC_PCT: return new CapacityType[] { };
				// SCIENCE_UPG_TIME has the BUILD_CD shape: its reduction percentage and both
				// efficiency members.
				case CapacityType.SCIENCE_UPG_TIME: return new [] {
					CapacityType.SCIENCE_UPG_TIME_RED_PCT,
					CapacityType.SCIENCE_UPG_INC_EFF,
					CapacityType.SCIENCE_UPG_RED_EFF,
				};
				case CapacityType.SCIENCE_UPG_TIME_RED_PCT: return new CapacityType[] { };
				// BOOM_MAX_NUM lists a flat partner, whereas BOOM_COST above lists a percentage
				// partner.
				case CapacityType.BOOM_MAX_NUM: return new [] {
					CapacityType.BOOM_MAX_NUM_INC,
				};
				case CapacityType.BOOM_MAX_NUM_INC: return new CapacityType[] { };
				// CITY_PROTECTED lists nothing and appears in no list.
				case CapacityType.CITY_PROTECTED: return new CapacityType[] { };
				case CapacityType.SCIENCE_UPG_INC_EFF: return new CapacityType[] { };
				case CapacityType.SCIENCE_UPG_RED_EFF: return new CapacityType[] { };
			}
			// Reached for any value not named above. It returns a new zero-length array, so the
			// result is never null and a caller can iterate it without a check.
			return new CapacityType[ 0 ];
		}

		/// <summary>
		/// Formats an integer amount v of this capacity for display, in one of three shapes. It
		/// either interpolates the integer itself, or passes v divided by 100 or 10000 as a float
		/// to FFExtensions.Formatx, with the pattern "{0}" or "{0}%". The f suffix makes this real
		/// division, so 1234 / 100f is 12.34 where 1234 / 100 would be 12. Enum has no instance
		/// ToString taking an int, so type.ToString(1500) resolves to this extension.
		/// </summary>
		public static string ToString ( this CapacityType self, int v ) {
			// The integer cases use interpolation directly. The scaled cases box a float into an
			// object array for Formatx, so how fractions appear in that text depends on Formatx.
			switch ( self ) {
				// The core base stats print as plain integers, unscaled: v = 350 prints 350.
				case CapacityType.ATTACK: return $"{v}";
				case CapacityType.HP: return $"{v}";
				case CapacityType.MAX_HP: return $"{v}";
				case CapacityType.INIT_MP: return $"{v}";
				case CapacityType.HIT: return $"{v}";
				case CapacityType.AVOID: return $"{v}";
				case CapacityType.CRIT: return $"{v}";
				case CapacityType.DECRIT: return $"{v}";
				// STAB and SHIELD use a scale of 100 with no percent sign. v = 250 reaches Formatx
				// as 2.5 with the pattern "{0}".
				case CapacityType.STAB: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.SHIELD: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.CRACK: return $"{v}";
				case CapacityType.TOUGH: return $"{v}";
				// DMG_INC and DMG_RED are shown as percentages at scale 100. v = 1500 becomes 15
				// under "{0}%", and a stored 1 becomes 0.01.
				case CapacityType.DMG_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.DMG_RED: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.POWER: return $"{v}";
				// Flat MAX_HP and ATTACK partners print as integers, while their _PCT siblings use
				// scale 100 with a percent sign. So v = 500 prints 500 for MAX_HP_INC but 5 under
				// "{0}%" for MAX_HP_INC_PCT.
				case CapacityType.MAX_HP_INC: return $"{v}";
				case CapacityType.MAX_HP_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.MAX_HP_RED: return $"{v}";
				case CapacityType.MAX_HP_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ATTACK_INC: return $"{v}";
				case CapacityType.ATTACK_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ATTACK_RED: return $"{v}";
				case CapacityType.ATTACK_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// Every HIT, AVOID, CRIT and DECRIT partner, flat or percentage, is shown at scale
				// 100 with a percent sign, although GetValueType tags the flat ones INC and RED.
				case CapacityType.HIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.HIT_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.HIT_RED: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.HIT_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.AVOID_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.AVOID_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.AVOID_RED: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.AVOID_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CRIT_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CRIT_RED: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CRIT_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.DECRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.DECRIT_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.DECRIT_RED: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.DECRIT_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// STAB and SHIELD partners mix two scales. The flat increase is divided by 100
				// with no percent sign, and the percentage variants are divided by 10000 with one.
				// So v = 2500 gives 25 for STAB_INC but 0.25 under "{0}%" for STAB_INC_PCT.
				case CapacityType.STAB_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.STAB_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 10000f } );
				// STAB_RED is divided by 10000 without a percent sign, whereas SHIELD_RED below is
				// divided by 100. A stored 2500 therefore gives 0.25 for STAB_RED and 25 for
				// SHIELD_RED.
				case CapacityType.STAB_RED: return FFExtensions.Formatx( "{0}", new object[] { v / 10000f } );
				case CapacityType.STAB_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 10000f } );
				case CapacityType.SHIELD_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.SHIELD_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 10000f } );
				case CapacityType.SHIELD_RED: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.SHIELD_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 10000f } );
				// CRACK and TOUGH partners, flat and percentage alike, all use scale 100 with a
				// percent sign.
				case CapacityType.CRACK_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CRACK_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CRACK_RED: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CRACK_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.TOUGH_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.TOUGH_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.TOUGH_RED: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.TOUGH_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// Per-prefix MAX_HP and ATTACK bases and flat increases print as integers, and
				// their INC_PCT members at scale 100 with a percent sign, the same scheme as the
				// generic members.
				case CapacityType.PAVISE_MAX_HP: return $"{v}";
				case CapacityType.PAVISE_MAX_HP_INC: return $"{v}";
				case CapacityType.PAVISE_MAX_HP_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_MAX_HP: return $"{v}";
				case CapacityType.LANCER_MAX_HP_INC: return $"{v}";
				case CapacityType.LANCER_MAX_HP_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_MAX_HP: return $"{v}";
				case CapacityType.CAVALRY_MAX_HP_INC: return $"{v}";
				case CapacityType.CAVALRY_MAX_HP_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_MAX_HP: return $"{v}";
				case CapacityType.ARCHER_MAX_HP_INC: return $"{v}";
				case CapacityType.ARCHER_MAX_HP_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_MAX_HP: return $"{v}";
				case CapacityType.GENERAL_MAX_HP_INC: return $"{v}";
				case CapacityType.GENERAL_MAX_HP_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PAVISE_ATTACK: return $"{v}";
				case CapacityType.PAVISE_ATTACK_INC: return $"{v}";
				case CapacityType.PAVISE_ATTACK_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_ATTACK: return $"{v}";
				case CapacityType.LANCER_ATTACK_INC: return $"{v}";
				case CapacityType.LANCER_ATTACK_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_ATTACK: return $"{v}";
				case CapacityType.CAVALRY_ATTACK_INC: return $"{v}";
				case CapacityType.CAVALRY_ATTACK_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_ATTACK: return $"{v}";
				case CapacityType.ARCHER_ATTACK_INC: return $"{v}";
				case CapacityType.ARCHER_ATTACK_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_ATTACK: return $"{v}";
				case CapacityType.GENERAL_ATTACK_INC: return $"{v}";
				case CapacityType.GENERAL_ATTACK_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// Per-prefix HIT, AVOID, CRIT and DECRIT bases and increases print at scale 100
				// with a percent sign, while the generic bases print plain integers. So v = 500
				// prints 500 for HIT but 5 under "{0}%" for PAVISE_HIT.
				case CapacityType.PAVISE_HIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PAVISE_HIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_HIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_HIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_HIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_HIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_HIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_HIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_HIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_HIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PAVISE_AVOID: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PAVISE_AVOID_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_AVOID: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_AVOID_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_AVOID: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_AVOID_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_AVOID: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_AVOID_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_AVOID: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_AVOID_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PAVISE_CRIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PAVISE_CRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_CRIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_CRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_CRIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_CRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_CRIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_CRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_CRIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_CRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PAVISE_DECRIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PAVISE_DECRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_DECRIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_DECRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_DECRIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_DECRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_DECRIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_DECRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_DECRIT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_DECRIT_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// Per-prefix STAB and SHIELD members use scale 100 without a percent sign,
				// matching the generic STAB and SHIELD bases.
				case CapacityType.PAVISE_STAB: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.PAVISE_STAB_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.LANCER_STAB: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.LANCER_STAB_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.CAVALRY_STAB: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.CAVALRY_STAB_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.ARCHER_STAB: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.ARCHER_STAB_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.GENERAL_STAB: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.GENERAL_STAB_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.PAVISE_SHIELD: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.PAVISE_SHIELD_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.LANCER_SHIELD: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.LANCER_SHIELD_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.CAVALRY_SHIELD: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.CAVALRY_SHIELD_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.ARCHER_SHIELD: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.ARCHER_SHIELD_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.GENERAL_SHIELD: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				case CapacityType.GENERAL_SHIELD_INC: return FFExtensions.Formatx( "{0}", new object[] { v / 100f } );
				// Per-prefix CRACK and TOUGH members print at scale 100 with a percent sign, while
				// the generic CRACK and TOUGH bases print integers. v = 1200 gives 12 under "{0}%"
				// for PAVISE_CRACK but 1200 for CRACK.
				case CapacityType.PAVISE_CRACK: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PAVISE_CRACK_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_CRACK: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_CRACK_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_CRACK: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_CRACK_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_CRACK: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_CRACK_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_CRACK: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_CRACK_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PAVISE_TOUGH: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PAVISE_TOUGH_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_TOUGH: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.LANCER_TOUGH_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_TOUGH: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.CAVALRY_TOUGH_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_TOUGH: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ARCHER_TOUGH_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_TOUGH: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GENERAL_TOUGH_INC: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// Each non-combat base prints as an integer, and its _PCT partner at scale 100
				// with a percent sign. v = 2000 for DEAD_WEIGHT_INC_PCT becomes 20.
				case CapacityType.DEAD_WEIGHT: return $"{v}";
				case CapacityType.DEAD_WEIGHT_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.MARCH_SPEED: return $"{v}";
				case CapacityType.MARCH_SPEED_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.ATTACK_SPEED: return $"{v}";
				case CapacityType.TROOPS_NUM: return $"{v}";
				case CapacityType.TROOPS_NUM_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.COLISEUM_SCORE_AWARD: return $"{v}";
				case CapacityType.COLISEUM_SCORE_AWARD_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.PLAYER_EXP_AWARD: return $"{v}";
				case CapacityType.PLAYER_EXP_AWARD_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.BOOM_COST: return $"{v}";
				case CapacityType.BOOM_COST_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// BUILD_CD and the other bases with _RED_PCT partners print the base as an integer
				// and the reduction at scale 100.
				case CapacityType.BUILD_CD: return $"{v}";
				case CapacityType.BUILD_CD_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.SOLDIER_PRD_TIME: return $"{v}";
				case CapacityType.SOLDIER_PRD_TIME_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.SOLDIER_TRANS_TIME: return $"{v}";
				case CapacityType.SOLDIER_TRANS_TIME_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GOODS_PRD_TIME: return $"{v}";
				case CapacityType.GOODS_PRD_TIME_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// The BUILD, SOLDIER_PRD, SOLDIER_TRANS and GOODS_PRD efficiency members all print
				// at scale 100 with a percent sign, both increase and reduction.
				case CapacityType.BUILD_INC_EFF: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.BUILD_RED_EFF: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.SOLDIER_PRD_INC_EFF: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.SOLDIER_PRD_RED_EFF: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.SOLDIER_TRANS_INC_EFF: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.SOLDIER_TRANS_RED_EFF: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GOODS_PRD_INC_EFF: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GOODS_PRD_RED_EFF: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// Resource outputs, maximums and protected amounts print as raw integers with no
				// scaling.
				case CapacityType.RES_OUTPUT: return $"{v}";
				case CapacityType.GOLD_OUTPUT: return $"{v}";
				case CapacityType.IRON_OUTPUT: return $"{v}";
				case CapacityType.WOOD_OUTPUT: return $"{v}";
				case CapacityType.FOOD_OUTPUT: return $"{v}";
				case CapacityType.SILVER_OUTPUT: return $"{v}";
				case CapacityType.RES_MAX_NUM: return $"{v}";
				case CapacityType.GOLD_MAX_NUM: return $"{v}";
				case CapacityType.IRON_MAX_NUM: return $"{v}";
				case CapacityType.WOOD_MAX_NUM: return $"{v}";
				case CapacityType.FOOD_MAX_NUM: return $"{v}";
				case CapacityType.SILVER_MAX_NUM: return $"{v}";
				case CapacityType.RES_PROTECT_NUM: return $"{v}";
				// Every resource percentage, shared or specific, uses scale 100 with a percent
				// sign: v = 50 becomes 0.5.
				case CapacityType.RES_OUTPUT_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.RES_OUTPUT_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GOLD_OUTPUT_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.IRON_OUTPUT_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.WOOD_OUTPUT_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.FOOD_OUTPUT_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.SILVER_OUTPUT_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.RES_MAX_NUM_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.GOLD_MAX_NUM_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.IRON_MAX_NUM_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.WOOD_MAX_NUM_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.FOOD_MAX_NUM_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.SILVER_MAX_NUM_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.RES_PROTECT_NUM_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// These three RES_ members print as integers, like the other bases around them.
				case CapacityType.RES_DFT_OUTPUT: return $"{v}";
				case CapacityType.RES_DFT_MAX_NUM: return $"{v}";
				case CapacityType.RES_PRDER_PRD_TIME: return $"{v}";
				case CapacityType.MINE_TOTAL_OUTPUT: return $"{v}";
				case CapacityType.MINE_TOTAL_OUTPUT_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.MINE_SPEED: return $"{v}";
				case CapacityType.MINE_SPEED_INC_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// SCIENCE_UPG_TIME prints as an integer, and its reduction percentage at scale
				// 100.
				case CapacityType.SCIENCE_UPG_TIME: return $"{v}";
				case CapacityType.SCIENCE_UPG_TIME_RED_PCT: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				// BOOM_MAX_NUM and its flat partner both print unscaled, so a stored 30 shows as
				// 30 for either.
				case CapacityType.BOOM_MAX_NUM: return $"{v}";
				case CapacityType.BOOM_MAX_NUM_INC: return $"{v}";
				case CapacityType.CITY_PROTECTED: return $"{v}";
				// SCIENCE_UPG_INC_EFF prints at scale 100 with a percent sign. SCIENCE_UPG_RED_EFF
				// on the next case prints the raw integer, unlike the four other _RED_EFF members
				// above. So v = 1500 gives 15 under "{0}%" for the first and 1500 for the second.
				case CapacityType.SCIENCE_UPG_INC_EFF: return FFExtensions.Formatx( "{0}%", new object[] { v / 100f } );
				case CapacityType.SCIENCE_UPG_RED_EFF: return $"{v}";
			}
			// Reached for any value not named above. A member with no case here shows as blank
			// text rather than throwing.
			return string.Empty;
		}
	}
}
