// Stand-in for the game's server: ACTIVITY's gift bags (GiftRemoteService). The one bag, the invest plan
// (GIFT_LIST$grow_gift, GROW_GIFT), counts the player's level; it is bought for its sycee cost at its VIP level (VIP
// stays 0 in a Player session, so it stays unbought) and then pays each gift (GIFT$grow_gift_1, _10) once the level
// reaches the gift's. The game data's giftList, each answer and a level-up's pushes carry the bag's state; a buy or a
// gain pushes the sycee change.
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;

namespace GameServer
{
    public partial class Answers
    {
        // The invest plan's bag: its VIP level and sycee cost; its gifts: { item id, level expected, sycee paid }.
        private const int GROW_GIFT_LIST_ID = 1129000001;
        private const int GROW_GIFT_VIP = 2;
        private const long GROW_GIFT_COST = 1000;
        private static readonly int[][] GROW_GIFTS = { new[] { 1128000001, 1, 500 }, new[] { 1128000002, 10, 1500 } };

        // player ID -> the gifts it gained (present once the plan is bought)
        private readonly Dictionary<long, HashSet<int>> mGrowGifts = new Dictionary<long, HashSet<int>>();

        private bool AnswerGifts(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            PlayerRecord p = session.Player;
            lock (mGrowGifts)
            {
                HashSet<int> gained;
                bool bought = mGrowGifts.TryGetValue(p.PlayerID, out gained);
                switch (protocol)
                {
                    case GiftRemoteService.P_GetGiftListInfo:
                        body = GrowGiftList(p);
                        return true;
                    case GiftRemoteService.P_BuyGift:
                        if (bought || Awards(p).VipLevel < GROW_GIFT_VIP || System.Convert.ToInt32(args[0]) != (int)GiftType.GROW_GIFT)
                        {
                            code = NOT_GAINABLE;
                            return true;
                        }
                        if (!Pay(session, ResourcesType.SYCEE, GROW_GIFT_COST))
                        {
                            body = CostFail(ResourcesType.SYCEE, GROW_GIFT_COST, ref code);
                            return true;
                        }
                        mGrowGifts[p.PlayerID] = new HashSet<int>();
                        body = GrowGiftList(p);
                        return true;
                    case GiftRemoteService.P_GainGift:
                        int id = System.Convert.ToInt32(args[0]);
                        int[] gift = System.Array.Find(GROW_GIFTS, g => g[0] == id);
                        if (!bought || gift == null || gained.Contains(id) || p.Level < gift[1])
                        {
                            code = NOT_GAINABLE;
                            return true;
                        }
                        gained.Add(id);
                        session.Pushes.Add(AlterResource(p, ResourcesType.SYCEE, gift[2]));
                        return true;
                }
            }
            return false;
        }

        // The invest plan's state for the player (the game data's giftList, the answers' body).
        private GiftListDTO GrowGiftList(PlayerRecord p)
        {
            lock (mGrowGifts)
            {
                HashSet<int> gained;
                GiftListDTO dto = Blank.Of<GiftListDTO>();
                dto.itemID = GROW_GIFT_LIST_ID;
                dto.currentData = p.Level;
                dto.buy = mGrowGifts.TryGetValue(p.PlayerID, out gained);
                foreach (int[] g in GROW_GIFTS)
                {
                    GiftDTO gift = Blank.Of<GiftDTO>();
                    gift.itemID = g[0];
                    gift.gain = gained != null && gained.Contains(g[0]);
                    dto.giftList.Add(gift);
                }
                return dto;
            }
        }
    }
}
