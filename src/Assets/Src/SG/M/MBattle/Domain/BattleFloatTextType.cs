/*
 * Floating battle text kinds hit, cure and buff, valued zero to two.
 */
namespace Assets.Src.SG.M.MBattle.Domain
{
	public enum BattleFloatTextType {
		HIT = 0,
		CURE = 1,
		BUFF = 2
	}
}
