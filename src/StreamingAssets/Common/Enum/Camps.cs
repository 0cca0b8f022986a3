/*
 * Maps ATTACK to DEFEND; any other camp value maps to ATTACK.
 */
using Assets.Src.SG.Server.Enum;

public static class Camps {
	
	public static Camp GetOpposite (this Camp self) {
		if (self == Camp.ATTACK) {
			return Camp.DEFEND;
		}
		return Camp.ATTACK;
	}
}
