// Stand-in for the game's server: the equip campaign (CampaignType.EQUIP, opened by the GRAND_COUNCIL entry
// EQUIP_CAMPAIGN). Its one chapter CCH$equip_1 holds three levels (CLV$equip_1_i, opened in turn: a new player has the
// first), each guarded by its NPC troop (the model's npcTroop NTR$normal_1_i, troop level i) and fought as the normal
// campaign's (Answers.CampaignBattle) for the level's costResNum of the player's EQUIP_EXPEDITION_TIMES (EXPEDITION_TIMES
// given to a new player, also their max). A won fight passes the level with its stars, opens the next and gives the
// equip its gainDesc names (EQUIP_CAMPAIGN_AWARDS), kept in the storage. The times are bought for gold as
// RES$equip_expedition_times says (buyCostNumFx "return 10 * (buyTimes + 1)", buyNum 1), up to EXPEDITION_BUY_MAX_TIMES
// (no model gives one: the energy's, a VIP 0 player's). Days do not turn: neither the times nor the buys are reset.
using System;
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;

namespace GameServer
{
    public partial class Answers
    {
        private const int EQUIP_CAMPAIGN_CHAPTER_ITEM_ID = 1101000600; // CCH$equip_1
        private const int FIRST_EQUIP_CAMPAIGN_LEVEL_ITEM_ID = 1102000600; // CLV$equip_1_1
        private const int EQUIP_CAMPAIGN_FIGHT_COST = 1; // the CLV$equip_ models' costResNum
        // A level's equip: CLV$equip_1_1 and _2 give EQU$pavise_weapon_1 (青铜刀), CLV$equip_1_3 EQU$pavise_armor_1 (皮甲).
        private static readonly int[] EQUIP_CAMPAIGN_AWARDS = { 1057000001, 1057000001, 1057000002 };
        private const int EQUIP_CAMPAIGN_ACTION = 0; // no LocalAction names an equip campaign's award
        private const long EXPEDITION_TIMES = 5;
        private const int EXPEDITION_BUY_MAX_TIMES = 5;
        private const long EXPEDITION_BUY_GOLD = 10;

        private bool AnswerEquipCampaign(Session session, Request request, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (request.Protocol)
            {
                case CampaignRemoteService.P_BattleCampaign:
                    int level = Convert.ToInt32(args[0]);
                    if (level < FIRST_EQUIP_CAMPAIGN_LEVEL_ITEM_ID || level >= FIRST_EQUIP_CAMPAIGN_LEVEL_ITEM_ID + CAMPAIGN_CHAPTER_LEVELS)
                    {
                        return false; // the normal campaign's (Answers.CampaignFight)
                    }
                    body = EquipCampaignFight(session, level, (EmbattledDTO)args[1], ref code);
                    return true;
                case ResourcesRemoteService.P_BuyResource:
                    if ((string)args[0] != ResourcesType.EQUIP_EXPEDITION_TIMES.ToString())
                    {
                        return false;
                    }
                    body = BuyExpeditionTimes(session, Convert.ToInt32(args[1]), ref code);
                    return true;
            }
            return false;
        }

        // The equip campaign of the game data, and the times' buys on its resource.
        private static void AddEquipCampaign(CampaignState s, GameDTO dto)
        {
            OpenFirstEquipLevel(s);
            CampaignDTO campaign = Blank.Of<CampaignDTO>();
            campaign.typeID = (int)CampaignType.EQUIP;
            CampaignChapterDTO chapter = Blank.Of<CampaignChapterDTO>();
            chapter.itemID = EQUIP_CAMPAIGN_CHAPTER_ITEM_ID;
            foreach (int level in s.EquipLevelStars.Keys)
            {
                chapter.levelsList.Add(EquipCampaignLevel(s, level));
                chapter.totalStar += s.EquipLevelStars[level];
                campaign.topLevels = Math.Max(campaign.topLevels, level);
            }
            campaign.chapterList.Add(chapter);
            dto.campaignList.Add(campaign);
            ResourcesDTO times = dto.resourcesList.resourcesList.Find(r => r.resType == (int)ResourcesType.EQUIP_EXPEDITION_TIMES);
            if (times != null)
            {
                times.buyTimes = s.ExpeditionBuyTimes;
                times.buyMaxTimes = EXPEDITION_BUY_MAX_TIMES;
            }
        }

        private static void OpenFirstEquipLevel(CampaignState s)
        {
            if (s.EquipLevelStars.Count == 0)
            {
                s.EquipLevelStars[FIRST_EQUIP_CAMPAIGN_LEVEL_ITEM_ID] = 0;
            }
        }

        private static CampaignLevelsDTO EquipCampaignLevel(CampaignState s, int levelItemID)
        {
            CampaignLevelsDTO l = Blank.Of<CampaignLevelsDTO>();
            l.itemID = levelItemID;
            l.star = s.EquipLevelStars[levelItemID];
            l.state = (int)(l.star > 0 ? GameLevelsState.PASS : GameLevelsState.NORMAL);
            return l;
        }

        // A fight of an opened level for its times: the report, then the pushes of the times, the level, the next level
        // opened and the equip.
        private object EquipCampaignFight(Session session, int levelItemID, EmbattledDTO form, ref int code)
        {
            PlayerRecord p = session.Player;
            CampaignState s = Campaign(p);
            lock (s)
            {
                OpenFirstEquipLevel(s);
                if (!s.EquipLevelStars.ContainsKey(levelItemID))
                {
                    code = LEVEL_LOCKED;
                    return null;
                }
                if (Have(p.Resources, (int)ResourcesType.EQUIP_EXPEDITION_TIMES) < EQUIP_CAMPAIGN_FIGHT_COST)
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                session.Pushes.Add(AlterExpeditionTimes(p, s, -EQUIP_CAMPAIGN_FIGHT_COST));
                int index = levelItemID - FIRST_EQUIP_CAMPAIGN_LEVEL_ITEM_ID;
                BattleReportDTO report = CampaignBattle(p, levelItemID, index + 1, form);
                if (report.result.winCamp != ATTACKER_WON)
                {
                    return report;
                }
                s.EquipLevelStars[levelItemID] = Math.Max(s.EquipLevelStars[levelItemID], report.result.mark - 1);
                session.Pushes.Add(EquipCampaignLevel(s, levelItemID));
                if (index + 1 < CAMPAIGN_CHAPTER_LEVELS && !s.EquipLevelStars.ContainsKey(levelItemID + 1))
                {
                    s.EquipLevelStars[levelItemID + 1] = 0;
                    session.Pushes.Add(EquipCampaignLevel(s, levelItemID + 1));
                }
                int itemID = EQUIP_CAMPAIGN_AWARDS[index];
                EquipReceiveDTO receive = Blank.Of<EquipReceiveDTO>();
                receive.action = EQUIP_CAMPAIGN_ACTION;
                lock (p.Equips)
                {
                    long id = p.Equips.Count == 0 ? 1 : System.Linq.Enumerable.Max(p.Equips.Keys) + 1; // ids stay unique after decomposing
                    p.Equips[id] = itemID;
                    receive.equipList.equips.Add(EquipDTO(id, itemID));
                }
                session.Pushes.Add(receive);
                AwardDTO award = Blank.Of<AwardDTO>();
                award.itemID = itemID;
                award.itemType = (int)SGItemType.EQUIP;
                award.number = 1;
                report.result.awards = Blank.Of<AwardListDTO>();
                report.result.awards.awardList.Add(award);
                return report;
            }
        }

        // The times altered, with the buys made (the client keeps those of the last alter: the next buy's cost).
        private static ResourcesAlterDTO AlterExpeditionTimes(PlayerRecord p, CampaignState s, long alter)
        {
            ResourcesAlterDTO dto = AlterResource(p, ResourcesType.EQUIP_EXPEDITION_TIMES, alter);
            dto.buyTimes = s.ExpeditionBuyTimes;
            dto.buyMaxTimes = EXPEDITION_BUY_MAX_TIMES;
            return dto;
        }

        // Times bought for gold, each buy 10 gold more than the one before: the gold and the times pushed, with the buys made.
        private object BuyExpeditionTimes(Session session, int times, ref int code)
        {
            PlayerRecord p = session.Player;
            CampaignState s = Campaign(p);
            lock (s)
            {
                long cost = RisingCost(EXPEDITION_BUY_GOLD, s.ExpeditionBuyTimes, times);
                if (times < 1 || s.ExpeditionBuyTimes + times > EXPEDITION_BUY_MAX_TIMES || !Pay(session, ResourcesType.GOLD, cost))
                {
                    code = NOT_BUYABLE;
                    return null;
                }
                s.ExpeditionBuyTimes += times;
                session.Pushes.Add(AlterExpeditionTimes(p, s, times));
                return BuyList(ResourcesType.EQUIP_EXPEDITION_TIMES, s.ExpeditionBuyTimes, EXPEDITION_BUY_MAX_TIMES, times);
            }
        }
    }
}
