/*
 * Four battle phases, each valued by its number, one to four.
 */
namespace Assets.Src.SG.M.MBattle.Domain
{
	public enum BattleCycle {
		PHASE_1 = 1, PHASE_2 = 2, PHASE_3 = 3, PHASE_4 = 4
	}
}
