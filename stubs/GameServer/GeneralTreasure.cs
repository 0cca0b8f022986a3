// Stand-in for the game's server: the general treasure (GTR$treasure, GENERAL_BOX). It is opened for a free time
// (RES$general_treasure_coin_free_times or _gold_free_times), a GOO$general_brand or its silver or gold
// (GTR$treasure's GENERAL_TREASURE_OPEN_* plans); each open place (GTP$place_N, the first open from the start, the others
// opened for their gold and level, GENERAL_TREASURE_OPEN_PLACE_NORMAL) gives souls of a general, and the luck rises. A
// free time used comes back on the free times' producer (the RES$'s producerID) after its time.
using System;
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using LocalAction = Assets.Src.Core.Framework.Domain.LocalAction;

namespace GameServer
{
    public partial class Answers
    {
        private sealed class TreasureState
        {
            public int Luck;
            public int OpenTimes;
            public readonly HashSet<int> OpenPlaces = new HashSet<int> { FIRST_TREASURE_PLACE_ITEM_ID };
        }

        private const int FIRST_TREASURE_PLACE_ITEM_ID = 1132000001;
        private const int TREASURE_PLACES = 3;
        // GTP$place_N's plan: { gold, player level }.
        private static readonly int[][] TREASURE_PLACE_COSTS = { new[] { 0, 1 }, new[] { 100, 1 }, new[] { 200, 15 } };
        private const int TREASURE_MAX_LUCK = 10;
        private const int GENERAL_BRAND_ITEM_ID = 1055040001;
        private const long TREASURE_COIN_SILVER = 1000;
        private const long TREASURE_SYCEE_GOLD = 100;
        private const long TREASURE_GOODS_SYCEE_BRANDS = 5;
        // A place's souls for a coin open and a sycee (gold) open.
        private const long TREASURE_COIN_SOULS = 1;
        private const long TREASURE_SYCEE_SOULS = 3;
        private const long GENERAL_TREASURE_FREE_TIMES = 1; // a new player's, of each kind
        // The free times' producers (RES$general_treasure_coin_free_times' and _gold_free_times' producerID): a free time
        // used comes back after its time.
        private const int COIN_FREE_TIMES_PRODUCER_ITEM_ID = 1108000001;
        private const int GOLD_FREE_TIMES_PRODUCER_ITEM_ID = 1108000002;
        private const long COIN_FREE_TIME_MS = 600000;
        private const long GOLD_FREE_TIME_MS = 3600000;
        // What they make: RES$general_treasure_coin_free_times, RES$general_treasure_gold_free_times.
        private static readonly int[] RESOURCE_ITEM_IDS_OF_FREE_TIMES = { 1104000077, 1104000078 };

        private readonly Dictionary<long, TreasureState> mTreasures = new Dictionary<long, TreasureState>();

        private bool AnswerGeneralTreasure(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (protocol)
            {
                case GeneralRemoteService.P_OpenGeneralTreasure:
                    body = OpenGeneralTreasure(session, Convert.ToInt32(args[0]), ref code);
                    return true;
                case GeneralRemoteService.P_OpenPlace:
                    body = OpenTreasurePlace(session, Convert.ToInt32(args[0]), ref code);
                    return true;
            }
            return false;
        }

        private TreasureState Treasure(PlayerRecord p)
        {
            lock (mTreasures)
            {
                TreasureState s;
                if (!mTreasures.TryGetValue(p.PlayerID, out s))
                {
                    s = new TreasureState();
                    mTreasures[p.PlayerID] = s;
                }
                return s;
            }
        }

        // The game data's treasure and the free times' producers.
        private void AddGeneralTreasure(PlayerRecord p, GameDTO dto)
        {
            dto.generalTreasure = TreasureDTO(Treasure(p));
            dto.producerList.producerList.Add(Producer(COIN_FREE_TIMES_PRODUCER_ITEM_ID, FindTask(p, COIN_FREE_TIMES_PRODUCER_ITEM_ID)));
            dto.producerList.producerList.Add(Producer(GOLD_FREE_TIMES_PRODUCER_ITEM_ID, FindTask(p, GOLD_FREE_TIMES_PRODUCER_ITEM_ID)));
        }

        private static GeneralTreasureDTO TreasureDTO(TreasureState s)
        {
            GeneralTreasureDTO dto = Blank.Of<GeneralTreasureDTO>();
            dto.itemID = GENERAL_TREASURE_ITEM_ID;
            lock (s)
            {
                dto.luckNum = s.Luck;
                dto.maxLuckNum = TREASURE_MAX_LUCK;
                dto.openTimes = s.OpenTimes;
                for (int i = 0; i < TREASURE_PLACES; i++)
                {
                    GeneralTreasurePlaceDTO place = Blank.Of<GeneralTreasurePlaceDTO>();
                    place.itemID = FIRST_TREASURE_PLACE_ITEM_ID + i;
                    place.open = s.OpenPlaces.Contains(place.itemID);
                    dto.placeList.Add(place);
                }
            }
            return dto;
        }

        private object OpenGeneralTreasure(Session session, int openType, ref int code)
        {
            PlayerRecord p = session.Player;
            bool sycee = openType >= (int)OpenGeneralTreasureType.FREE_SYCEE_OPEN;
            switch ((OpenGeneralTreasureType)openType)
            {
                case OpenGeneralTreasureType.FREE_COIN_OPEN:
                case OpenGeneralTreasureType.FREE_SYCEE_OPEN:
                    ResourcesType times = sycee ? ResourcesType.GENERAL_TREASURE_GOLD_FREE_TIMES : ResourcesType.GENERAL_TREASURE_COIN_FREE_TIMES;
                    if (!Pay(session, times, 1))
                    {
                        code = NOT_ENOUGH;
                        return null;
                    }
                    int producer = sycee ? GOLD_FREE_TIMES_PRODUCER_ITEM_ID : COIN_FREE_TIMES_PRODUCER_ITEM_ID;
                    if (FindTask(session, producer) == null)
                    {
                        RunningTask task = StartTask(session, producer, RESOURCE_ITEM_IDS_OF_FREE_TIMES[sycee ? 1 : 0], 1,
                            sycee ? GOLD_FREE_TIME_MS : COIN_FREE_TIME_MS, t =>
                            {
                                t.Session.Pushes.Add(AlterResource(t.Session.Player, times, 1));
                                t.Session.Pushes.Add(Producer((int)t.Key, null));
                            });
                        session.Pushes.Add(Producer(producer, task));
                    }
                    break;
                case OpenGeneralTreasureType.GOODS_COIN_OPEN:
                case OpenGeneralTreasureType.GOODS_SYCEE_OPEN:
                    long brands = sycee ? TREASURE_GOODS_SYCEE_BRANDS : 1;
                    long have;
                    lock (p.Goods)
                    {
                        p.Goods.TryGetValue(GENERAL_BRAND_ITEM_ID, out have);
                    }
                    if (have < brands)
                    {
                        code = NOT_ENOUGH;
                        return null;
                    }
                    session.Pushes.Add(AlterGoods(p, GENERAL_BRAND_ITEM_ID, -brands, 0));
                    break;
                case OpenGeneralTreasureType.COIN_OPEN:
                case OpenGeneralTreasureType.SYCEE_OPEN:
                    if (!Pay(session, sycee ? ResourcesType.GOLD : ResourcesType.SILVER, sycee ? TREASURE_SYCEE_GOLD : TREASURE_COIN_SILVER))
                    {
                        code = NOT_ENOUGH;
                        return null;
                    }
                    break;
                default: // the high opens: VIP 7 and above
                    code = BAD_REQUEST;
                    return null;
            }

            TreasureState s = Treasure(p);
            GeneralTreasureAwardDTO dto = Blank.Of<GeneralTreasureAwardDTO>();
            int action = (int)(sycee ? LocalAction.GENERAL_TREASURE_OPEN_SYCEE : LocalAction.GENERAL_TREASURE_OPEN_COIN);
            lock (s)
            {
                s.OpenTimes++;
                s.Luck = Math.Min(TREASURE_MAX_LUCK, s.Luck + 1);
                for (int i = 0; i < TREASURE_PLACES; i++)
                {
                    if (s.OpenPlaces.Contains(FIRST_TREASURE_PLACE_ITEM_ID + i))
                    {
                        AwardDTO award = Blank.Of<AwardDTO>();
                        award.itemID = FIRST_GENERAL_SOUL_ITEM_ID + sDraws.Next(GENERALS);
                        award.itemType = (int)SGItemType.GOODS;
                        award.number = sycee ? TREASURE_SYCEE_SOULS : TREASURE_COIN_SOULS;
                        dto.awardList.awardList.Add(award);
                        session.Pushes.Add(AlterGoods(p, award.itemID, award.number, action));
                    }
                }
            }
            dto.treasureBox = TreasureDTO(s);
            return dto;
        }

        // A place opened for its gold, at its player level.
        private object OpenTreasurePlace(Session session, int placeItemID, ref int code)
        {
            int index = placeItemID - FIRST_TREASURE_PLACE_ITEM_ID;
            TreasureState s = Treasure(session.Player);
            lock (s)
            {
                if (index < 0 || index >= TREASURE_PLACES || s.OpenPlaces.Contains(placeItemID)
                    || session.Player.Level < TREASURE_PLACE_COSTS[index][1])
                {
                    code = BAD_REQUEST;
                    return null;
                }
                if (!Pay(session, ResourcesType.GOLD, TREASURE_PLACE_COSTS[index][0]))
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                s.OpenPlaces.Add(placeItemID);
            }
            return TreasureDTO(s);
        }
    }
}
