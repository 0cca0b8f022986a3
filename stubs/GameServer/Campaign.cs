// Stand-in for the game's server: the campaign's energy bought for gold (RES$energy's buyCostResType, buyCostNumFx
// "return 20 * (buyTimes + 1)" and buyNum), the chapters' boxes (CCH$'s boxModelList: gained once when the chapter's
// stars reach the box's), sweeps (P_MopUp: a passed level of all its stars, at VIP CAMPAIGN_HANG_UP_VIP_LEVEL or above,
// for the level's energy and the fight's silver), the fighters' powers, the forms the leadership supplies and the form
// points opened by the player's level (FPO$'s openLevel). The VIP level is 0 unless a test grants one as a payment would
// (GrantVip); it is pushed with the player's next answer. Universal general souls (from the chapters' boxes) composed
// into a general's (P_Compose), and a general's star raised for its souls (P_UpgradeGeneralStar; short of them, refused
// with the souls it costs).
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
        // A buy beyond the times a day, without the gold, or of a resource that is not sold; a sweep below the VIP level
        // or of a level not passed with all its stars; a box not reached by the chapter's stars or already gained.
        public const int NOT_BUYABLE = 53;
        public const int NOT_SWEEPABLE = 54;
        public const int BOX_NOT_GAINABLE = 55;
        private const int ENERGY_BUY_NUM = 50;
        private const int ENERGY_BUY_MAX_TIMES = 5; // a VIP 0 player's buys a day
        private const int SWEEP_VIP_LEVEL = 1; // CAMPAIGN_HANG_UP_VIP_LEVEL
        private const int CHAPTER_BOX_STAR = 9; // CCH$normal_N's box: its star
        private static readonly long[] CHAPTER_BOX_SILVER = { 1000, 2000 }; // and its award, a chapter, with universal souls
        private const long CHAPTER_BOX_SOULS = 10;
        // The universal general souls (GOO$general_soul_mult), composed one for one into a general's (GENERAL_CHIP).
        private const int MULT_GENERAL_SOUL_ITEM_ID = 1055020001; // GoodsType MULT_GENERAL_SOUL (2) in its itemID, as PackagesService reads it
        // A compose of souls the player lacks or into no general's souls; a star-up of a general the player lacks, at
        // its top star (GEN$'s topStar) or without the souls it costs (GENERAL_UPGRADDE_STAR_GOODS: star * 10).
        public const int NOT_COMPOSABLE = 56;
        public const int NOT_STAR_UPGRADABLE = 57;
        private const int GENERAL_TOP_STAR = 5;
        private const long STAR_SOULS = 10;
        // The forms the leadership supplies with soldiers: FOR$main_city, FOR$battle, FOR$jobs (marches), FOR$template,
        // FOR$escort, FOR$escort_others (helping an escort), FOR$escort_rob, FOR$arena (the coliseum's), FOR$capital_war.
        private static readonly int[] SUPPLIED_FORMS = { 1021000001, BATTLE_FORM_ITEM_ID, JOBS_FORM_ITEM_ID, 1021000004, 1021000008, 1021000009, 1021000010, 1021000007, 1021000006 };
        // FPO$...: { form index, the player level that opens it }.
        private static readonly int[][] FORM_POINTS =
        {
            new[] { (int)FormIndex.INDEX_0_0, 1 }, new[] { (int)FormIndex.INDEX_0_1, 1 }, new[] { (int)FormIndex.INDEX_0_2, 1 },
            new[] { (int)FormIndex.INDEX_1_0, 5 }, new[] { (int)FormIndex.INDEX_1_1, 5 }, new[] { (int)FormIndex.INDEX_1_2, 5 },
            new[] { (int)FormIndex.INDEX_GEN, 1 },
        };
        // A fighter's power (hundredths, as PlayerPowerDTO's): a soldier's as the NPC troops count it (NTR$: 2 a
        // soldier), a general's 100 a level.
        private const long SOLDIER_POWER = 200;
        private const long GENERAL_POWER_A_LEVEL = 10000;
        private const int SOLDIER_MODELS = 4; // SOL$pavise, SOL$lancer, SOL$cavalry, SOL$archer

        private bool AnswerCampaign(Session session, Request request, List<object> args, ref int code, out object body)
        {
            body = null;
            PushGrantedVip(session);
            switch (request.Protocol)
            {
                case ResourcesRemoteService.P_BuyResource:
                    body = BuyEnergy(session, (string)args[0], Convert.ToInt32(args[1]), ref code);
                    return true;
                case CampaignRemoteService.P_GainAwardBox:
                    body = GainChapterBox(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), ref code);
                    return true;
                case CampaignRemoteService.P_MopUp:
                    body = Sweep(session, Convert.ToInt32(args[0]), (EmbattledDTO)args[1], ref code);
                    return true;
                case PackagesRemoteService.P_Compose:
                    body = ComposeSouls(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), ref code);
                    return true;
                case GeneralRemoteService.P_UpgradeGeneralStar:
                    body = UpgradeGeneralStar(session, Convert.ToInt32(args[0]), ref code);
                    return true;
            }
            return false;
        }

        // What a payment would give: the player's VIP level, pushed with its next answer.
        public void GrantVip(string name, int level)
        {
            AwardState s = Awards(FindPlayerByName(name));
            lock (s)
            {
                s.VipLevel = level;
                s.VipGranted = true;
            }
        }

        private void PushGrantedVip(Session session)
        {
            AwardState s = Awards(session.Player);
            lock (s)
            {
                if (!s.VipGranted)
                {
                    return;
                }
                s.VipGranted = false;
                VipDTO dto = Blank.Of<VipDTO>();
                dto.playerID = session.Player.PlayerID;
                dto.level = s.VipLevel;
                dto.maxExp = VIP0_MAX_EXP;
                dto.gifts.AddRange(s.VipGifts);
                session.Pushes.Add(dto);
            }
        }

        // Energy bought for gold: each buy of the day costs 20 gold more than the one before.
        private object BuyEnergy(Session session, string resourcesType, int times, ref int code)
        {
            PlayerRecord p = session.Player;
            CampaignState s = Campaign(p);
            lock (s)
            {
                long cost = 20 * (p.EnergyBuyTimes + 1) * times;
                if (resourcesType != ResourcesType.ENERGY.ToString() || times < 1
                    || p.EnergyBuyTimes + times > ENERGY_BUY_MAX_TIMES || p.Resources[(int)ResourcesType.GOLD] < cost)
                {
                    code = NOT_BUYABLE;
                    return null;
                }
                p.EnergyBuyTimes += times;
                session.Pushes.Add(AlterResource(p, ResourcesType.GOLD, -cost));
                session.Pushes.Add(AlterResource(p, ResourcesType.ENERGY, ENERGY_BUY_NUM * times));
                return BuyList(ResourcesType.ENERGY, p.EnergyBuyTimes, ENERGY_BUY_MAX_TIMES, times);
            }
        }

        // The gold of times bought at once when each buy costs each more than the one before (bought: the buys made so far).
        private static long RisingCost(long each, int bought, int times)
        {
            long cost = 0;
            for (int i = 1; i <= times; i++)
            {
                cost += each * (bought + i);
            }
            return cost;
        }

        // The answer to a resource bought (ResourcesRemoteService.P_BuyResource): its buy times so far, times bought at once.
        private static ResourcesBuyListDTO BuyList(ResourcesType type, int buyTimes, int buyMaxTimes, int times)
        {
            ResourcesBuyListDTO dto = Blank.Of<ResourcesBuyListDTO>();
            dto.resourcesType = (int)type;
            ResourcesBuyDTO buy = Blank.Of<ResourcesBuyDTO>();
            buy.resType = (int)type;
            buy.buyTimes = buyTimes;
            buy.buyMaxTimes = buyMaxTimes;
            buy.multiple = times;
            dto.buyList.Add(buy);
            return dto;
        }

        // A chapter's box, once its levels' stars reach the box's: its silver.
        private object GainChapterBox(Session session, int chapterItemID, int actionTypeID, ref int code)
        {
            CampaignState s = Campaign(session.Player);
            lock (s)
            {
                int chapter = chapterItemID - FIRST_CAMPAIGN_CHAPTER_ITEM_ID;
                if (chapter < 0 || chapter >= CAMPAIGN_CHAPTERS || actionTypeID != (int)CampaignActionType.GAIN_LOW_CHAPTER_AWARD
                    || s.GainedBoxes.Contains(chapterItemID) || CampaignChapter(s, chapterItemID).totalStar < CHAPTER_BOX_STAR)
                {
                    code = BOX_NOT_GAINABLE;
                    return null;
                }
                s.GainedBoxes.Add(chapterItemID);
                AwardListDTO dto = Blank.Of<AwardListDTO>();
                dto.awardList.Add(GainResource(session, ResourcesType.SILVER, CHAPTER_BOX_SILVER[chapter]));
                session.Pushes.Add(AlterGoods(session.Player, MULT_GENERAL_SOUL_ITEM_ID, CHAPTER_BOX_SOULS, 0));
                AwardDTO souls = Blank.Of<AwardDTO>();
                souls.itemID = MULT_GENERAL_SOUL_ITEM_ID;
                souls.itemType = (int)SGItemType.GOODS;
                souls.number = CHAPTER_BOX_SOULS;
                dto.awardList.Add(souls);
                return dto;
            }
        }

        private static void AddBoxes(CampaignState s, CampaignChapterDTO chapter)
        {
            CampaignBoxDTO box = Blank.Of<CampaignBoxDTO>();
            box.actionTypeID = (int)CampaignActionType.GAIN_LOW_CHAPTER_AWARD;
            box.gained = s.GainedBoxes.Contains(chapter.itemID);
            chapter.boxList.Add(box);
        }

        // A sweep of a level passed with all its stars: the level's energy for the silver its fight gives, no loss; the
        // next sweep goes on while the energy lasts.
        private object Sweep(Session session, int levelItemID, EmbattledDTO form, ref int code)
        {
            PlayerRecord p = session.Player;
            CampaignState s = Campaign(p);
            AwardState a = Awards(p);
            lock (s)
            {
                int star;
                if (a.VipLevel < SWEEP_VIP_LEVEL || !s.LevelStars.TryGetValue(levelItemID, out star) || star < CAMPAIGN_LEVEL_MAX_STAR)
                {
                    code = NOT_SWEEPABLE;
                    return null;
                }
                if (p.Resources[(int)ResourcesType.ENERGY] < ENERGY_A_FIGHT)
                {
                    code = NOT_ENOUGH_ENERGY;
                    return null;
                }
                session.Pushes.Add(AlterResource(p, ResourcesType.ENERGY, -ENERGY_A_FIGHT));
                BattleBreviaryDTO dto = Blank.Of<BattleBreviaryDTO>();
                int troopLevel = levelItemID - FIRST_CAMPAIGN_LEVEL_ITEM_ID + 1;
                dto.awards.awardList.Add(GainResource(session, ResourcesType.SILVER, SILVER_A_TROOP_LEVEL * troopLevel));
                dto.repairCost = null;
                dto.next = p.Resources[(int)ResourcesType.ENERGY] >= ENERGY_A_FIGHT;
                return dto;
            }
        }

        // The soldiers' and generals' powers (every soldier model, the player's generals at their levels); the generals'
        // count in the player's power (the client adds its soldiers' itself), so a general's new level shows.
        private static void AddFighterPowers(PlayerRecord p, PlayerPowerDTO dto)
        {
            for (int i = 0; i < SOLDIER_MODELS; i++)
            {
                dto.fighterPowers.Add(FighterPower(START_SOLDIER_ITEM_ID + i, SOLDIER_POWER));
            }
            lock (p.Generals)
            {
                foreach (KeyValuePair<int, int> general in p.Generals)
                {
                    dto.fighterPowers.Add(FighterPower(general.Key, GENERAL_POWER_A_LEVEL * general.Value));
                    dto.power += GENERAL_POWER_A_LEVEL * general.Value;
                }
            }
        }

        // A form's power in whole points (a march's TroopsThumbDTO.power, which the client shows as it is: CAPITAL_STATION_LIST
        // showed 0): its soldiers' and its generals' at their levels.
        internal static long FormPower(PlayerRecord p, EmbattledDTO embattled)
        {
            long power = 0;
            lock (p.Generals)
            {
                foreach (FormIndexDTO i in embattled.indexes)
                {
                    int level;
                    power += p.Generals.TryGetValue(i.fighter, out level) ? GENERAL_POWER_A_LEVEL * level : SOLDIER_POWER * i.number;
                }
            }
            return power / 100;
        }

        private static FighterPowerDTO FighterPower(int itemID, long power)
        {
            FighterPowerDTO f = Blank.Of<FighterPowerDTO>();
            f.itemID = itemID;
            f.singlePower = power;
            return f;
        }

        // The form points open at the player's level; those a level-up opens are pushed.
        private static void AddFormPoints(int level, GameDTO dto)
        {
            foreach (int[] point in FORM_POINTS)
            {
                if (level >= point[1])
                {
                    dto.formOwner.points.Add(FormPoint(point[0]));
                }
            }
        }

        private static void PushOpenedFormPoints(Session session, int oldLevel)
        {
            foreach (int[] point in FORM_POINTS)
            {
                if (oldLevel < point[1] && session.Player.Level >= point[1])
                {
                    session.Pushes.Add(FormPoint(point[0]));
                }
            }
        }

        private static FormPointDTO FormPoint(int index)
        {
            FormPointDTO point = Blank.Of<FormPointDTO>();
            point.index = index;
            return point;
        }

        // The player's forms (kept or blank) that the leadership supplies.
        private static void AddSuppliedForms(GameDTO dto)
        {
            foreach (int itemID in SUPPLIED_FORMS)
            {
                if (!dto.formOwner.forms.Exists(f => f.itemID == itemID))
                {
                    FormDTO form = Blank.Of<FormDTO>();
                    form.itemID = itemID;
                    dto.formOwner.forms.Add(form);
                }
            }
        }

        // The energy's buys of the day on the game data's resource.
        private static void AddEnergyBuys(PlayerRecord p, GameDTO dto)
        {
            ResourcesDTO energy = dto.resourcesList.resourcesList.Find(r => r.resType == (int)ResourcesType.ENERGY);
            if (energy != null)
            {
                energy.buyTimes = p.EnergyBuyTimes;
                energy.buyMaxTimes = ENERGY_BUY_MAX_TIMES;
            }
        }
    
        // Universal souls composed into a general's souls, one for one.
        private object ComposeSouls(Session session, int soulItemID, int num, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (p.Generals)
            {
                long have;
                lock (p.Goods)
                {
                    p.Goods.TryGetValue(MULT_GENERAL_SOUL_ITEM_ID, out have);
                }
                if (num < 1 || have < num || soulItemID < FIRST_GENERAL_SOUL_ITEM_ID || soulItemID >= FIRST_GENERAL_SOUL_ITEM_ID + GENERALS)
                {
                    code = NOT_COMPOSABLE;
                    return null;
                }
                session.Pushes.Add(AlterGoods(p, MULT_GENERAL_SOUL_ITEM_ID, -num, 0));
                session.Pushes.Add(AlterGoods(p, soulItemID, num, 0));
                return null;
            }
        }

        // A general's star raised for its souls (star * 10): pushes the souls spent and the general.
        private object UpgradeGeneralStar(Session session, int generalItemID, ref int code)
        {
            PlayerRecord p = session.Player;
            CampaignState s = Campaign(p);
            lock (p.Generals)
            {
                int soul = FIRST_GENERAL_SOUL_ITEM_ID + generalItemID - FIRST_GENERAL_ITEM_ID;
                int star = GeneralStar(s, generalItemID);
                long souls;
                lock (p.Goods)
                {
                    p.Goods.TryGetValue(soul, out souls);
                }
                if (!p.Generals.ContainsKey(generalItemID) || star >= GENERAL_TOP_STAR || souls < STAR_SOULS * star)
                {
                    code = NOT_STAR_UPGRADABLE;
                    return souls < STAR_SOULS * star ? SoulsShort(soul, STAR_SOULS * star) : null;
                }
                session.Pushes.Add(AlterGoods(p, soul, -STAR_SOULS * star,
                    (int)Assets.Src.Core.Framework.Domain.LocalAction.GENERAL_UPGRADDE_STAR_GOODS));
                lock (s)
                {
                    s.GeneralStars[generalItemID] = star + 1;
                }
                GeneralDTO general = GeneralDTO(p, generalItemID, p.Generals[generalItemID]);
                general.star = star + 1;
                session.Pushes.Add(general);
                return null;
            }
        }

        // The refusal of a star-up short of souls: the souls it costs (the client's ErrorCodeService opens GENERAL_CHIP).
        private static TryToDoFailDTO SoulsShort(int soul, long cost)
        {
            TryToDoFailDTO dto = Blank.Of<TryToDoFailDTO>();
            dto.itemID = soul;
            dto.action = (int)Assets.Src.Core.Framework.Domain.LocalAction.GENERAL_UPGRADDE_STAR_GOODS;
            dto.demandType = (int)SGDemandType.COST_DEMAND_GE;
            dto.expectValue = cost;
            return dto;
        }

        private static int GeneralStar(CampaignState s, int generalItemID)
        {
            lock (s)
            {
                int star;
                return s.GeneralStars.TryGetValue(generalItemID, out star) ? star : 1;
            }
        }
    }
}
