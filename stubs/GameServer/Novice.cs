// Stand-in for the game's server: what a new player is given once. A new player holds one novice pack
// (NOVICE_PACKS_TIMES 1); gaining it pays what the client's NOVICEPACKS_AWARD_LIST lists (100 gold, 10000 food) and
// spends the time, pushing the resources; with no time left it is refused (NOT_GAINABLE).
// On creating its role a player gets the system's welcome letter, whose text carries a link (<a href=LINK,...>, as the
// client's SGText reads links) that the client's OperationService runs: to the campaign.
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

        private const string WELCOME_TITLE = "征战指引";
        private const string WELCOME_CONTENT = "主公，欢迎来到三国乱世！先去<a href=LINK,CAMPAIGN,NORMAL>[挑战战役]</a>建功立业吧。";

        // The system's letter to a player who has just created its role.
        private PlayerDTO WithWelcomeMail(PlayerRecord p, PlayerDTO created)
        {
            MailDTO mail = Letter(p, p, WELCOME_TITLE, WELCOME_CONTENT, MailType.LETTER, (int)MailStatus.UNREAD);
            mail.senderType = (int)MailBoxType.SYSTEM;
            mail.sendName = "系统";
            mail.sendPlayerID = 0;
            lock (mMails)
            {
                Mails(p.PlayerID).Add(mail);
            }
            return created;
        }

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
