// Stand-in for the game's server: what a new player is given once. A new player holds one novice pack
// (NOVICE_PACKS_TIMES 1); gaining it pays what the client's NOVICEPACKS_AWARD_LIST lists (100 gold, 10000 food) and
// spends the time, pushing the resources; with no time left it is refused (NOT_GAINABLE).
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace GameServer
{
    public partial class Answers
    {
        private const long START_NOVICE_PACKS_TIMES = 1;
        // NOVICEPACKS_AWARD_LIST: { resource, number }
        private static readonly long[][] NOVICE_PACKS_AWARDS =
        {
            new[] { (long)ResourcesType.GOLD, 100 }, new[] { (long)ResourcesType.FOOD, 10000 },
        };

        private static object GainNovicePacks(Session session, ref int code)
        {
            PlayerRecord p = session.Player;
            if (Have(p.Resources, (int)ResourcesType.NOVICE_PACKS_TIMES) <= 0)
            {
                code = NOT_GAINABLE;
                return null;
            }
            session.Pushes.Add(AlterResource(p, ResourcesType.NOVICE_PACKS_TIMES, -1));
            foreach (long[] award in NOVICE_PACKS_AWARDS)
            {
                session.Pushes.Add(AlterResource(p, (ResourcesType)award[0], award[1]));
            }
            return null;
        }
    }
}
