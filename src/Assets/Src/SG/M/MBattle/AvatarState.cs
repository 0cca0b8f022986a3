/*
 * Battle avatar states ready, attack, hurt and walk, valued zero to three.
 */
namespace Assets.Src.SG.M.MBattle
{
	public enum AvatarState {
		READY = 0, ATTACK = 1, HURT = 2, WALK = 3
	}
}
