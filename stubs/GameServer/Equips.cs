// Stand-in for the game's server: taking off, strengthening, starring and decomposing the player's equips (EQU$...),
// as their action plans say. Strengthening level L + 1 costs 100 * (L + 1) silver and succeeds at the model's rate
// (100 - 5 * L percent) plus 10 points a strengthening stone (GOO$stren_stone's extraNum) given; starring from star S
// costs S star stones (GOO$star_stone, sold in the shop; and 10 * S gold when secure) and always succeeds; decomposing a stored equip gives
// 100 * (star + strengthening level) iron; composing an equip takes its chips' composeNeedNum (GOO$..._chip, goods type
// EQUIP_CHIP, sold in the shop) for a new one. Each pushes what it changed.
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;

namespace GameServer
{
    public partial class Answers
    {
        private const long STREN_SILVER = 100;
        private const int STREN_RATE_DROP = 5;
        private const int STREN_STONE_RATE = 10;
        private const int STREN_STONE_ITEM_ID = 1055080001; // GOO$stren_stone
        private const int STAR_STONE_ITEM_ID = 1055090001; // GOO$star_stone
        private const long STAR_SECURE_GOLD = 10;
        private const long DECOMPOSE_IRON = 100;
        private static readonly Random sStrengthens = new Random();
        // EQUIP_CAPACITIES[i]: the capInfo types of equip item id 1057000001 + i (EQU$pavise_weapon_1, EQU$pavise_armor_1)
        private static readonly CapacityType[][] EQUIP_CAPACITIES =
        {
            new[] { CapacityType.ATTACK_INC_PCT }, new[] { CapacityType.MAX_HP_INC_PCT },
        };
        private const int EQUIP_PERCENT = 100;
        private const long EQUIP_INTENSITY = 10;
        // EQUIP_CHIPS[i] = (chip goods item id, the equip it composes (its composeAlias), composeNeedNum)
        private static readonly int[][] EQUIP_CHIPS =
        {
            new[] { 1055060001, 1057000001, 10 }, // GOO$pavise_weapon_1_chip: EQU$pavise_weapon_1
        };

        private bool AnswerEquips(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (protocol)
            {
                case EquipRemoteService.P_TakeOff:
                    body = TakeOffEquip(session, Convert.ToInt64(args[0]), ref code);
                    return true;
                case EquipRemoteService.P_Strengthen:
                    body = StrengthenEquip(session, Convert.ToInt64(args[0]), (CostStuffListDTO)args[1], ref code);
                    return true;
                case EquipRemoteService.P_UpgradeStar:
                    body = UpgradeEquipStar(session, Convert.ToInt64(args[0]), Convert.ToBoolean(args[1]), ref code);
                    return true;
                case EquipRemoteService.P_Decompose:
                    body = DecomposeEquips(session, (DecomposeGoodsListDTO)args[0], ref code);
                    return true;
                case EquipRemoteService.P_Compose:
                    body = ComposeEquip(session, Convert.ToInt32(args[0]), ref code);
                    return true;
            }
            return false;
        }

        // An equip of the player as it now is: { strengthening level, star } (a new one: 0, 1).
        private static int[] EquipLevels(PlayerRecord p, long id)
        {
            int[] levels;
            if (!p.EquipLevels.TryGetValue(id, out levels))
            {
                levels = new[] { 0, 1 };
                p.EquipLevels[id] = levels;
            }
            return levels;
        }

        private static EquipDTO EquipDTO(PlayerRecord p, long id)
        {
            EquipDTO dto = EquipDTO(id, p.Equips[id]);
            int[] levels = EquipLevels(p, id);
            dto.strenLevel = levels[0];
            dto.starLevel = levels[1];
            return Valued(dto);
        }

        // An equip's abilities (its own supplier) and power at its levels: each of its model's capInfo gives 1% a
        // strengthening level and a star (strenValueFx, upgradeStarValueFx: '1%'), counted in hundredths of a percent;
        // its intensity is EQUIP_INTENSITY for each percent.
        private static EquipDTO Valued(EquipDTO dto)
        {
            dto.capacityItem.id = dto.id;
            dto.capacityItem.capacities.Clear();
            dto.intensity = 0;
            foreach (CapacityType type in EQUIP_CAPACITIES[dto.itemID - FIRST_EQUIP_ITEM_ID])
            {
                CapacityDTO c = Blank.Of<CapacityDTO>();
                c.capacity = (int)type;
                c.value = EQUIP_PERCENT * (dto.strenLevel + dto.starLevel);
                dto.capacityItem.capacities.Add(c);
                dto.intensity += EQUIP_INTENSITY * (dto.strenLevel + dto.starLevel);
            }
            return dto;
        }

        // The arm store the equip is worn in (0 when it is stored).
        private static int WornIn(PlayerRecord p, long equipID)
        {
            foreach (KeyValuePair<int, List<long>> worn in p.WornEquips)
            {
                if (worn.Value.Contains(equipID))
                {
                    return worn.Key;
                }
            }
            return 0;
        }

        // Takes a worn equip off into the storage (the answer has no body); pushes the arm store as it now is.
        private static object TakeOffEquip(Session session, long equipID, ref int code)
        {
            PlayerRecord p = session.Player;
            EquipTakeOffDTO dto = Blank.Of<EquipTakeOffDTO>();
            lock (p.Equips)
            {
                int armStore = WornIn(p, equipID);
                if (armStore == 0)
                {
                    code = BAD_REQUEST;
                    return null;
                }
                p.WornEquips[armStore].Remove(equipID);
                dto.equipID = equipID;
                dto.armStore = ArmStoreDTO(p, armStore);
            }
            session.Pushes.Add(dto);
            return null;
        }

        private static object StrengthenEquip(Session session, long equipID, CostStuffListDTO stuff, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (p.Equips)
            {
                if (!p.Equips.ContainsKey(equipID))
                {
                    code = BAD_REQUEST;
                    return null;
                }
                int[] levels = EquipLevels(p, equipID);
                long stones = 0;
                foreach (CostStuffDTO s in stuff == null || stuff.goodsList == null ? new List<CostStuffDTO>() : stuff.goodsList)
                {
                    stones += s.itemID == STREN_STONE_ITEM_ID ? s.number : 0;
                }
                long silver = STREN_SILVER * (levels[0] + 1);
                if (Have(p.Resources, (int)ResourcesType.SILVER) < silver)
                {
                    code = NOT_ENOUGH;
                    return CostFail(LocalAction.EQUIP_STRENGTHEN_NORMAL, SILVER_ITEM_ID, silver);
                }
                if (Have(p.Goods, STREN_STONE_ITEM_ID) < stones)
                {
                    code = NOT_ENOUGH;
                    return CostFail(LocalAction.EQUIP_STRENGTHEN_NORMAL, STREN_STONE_ITEM_ID, stones);
                }
                session.Pushes.Add(AlterResource(p, ResourcesType.SILVER, -silver));
                if (stones > 0)
                {
                    session.Pushes.Add(AlterGoods(p, STREN_STONE_ITEM_ID, -stones, (int)LocalAction.EQUIP_STRENGTHEN_NORMAL));
                }
                long rate = 100 - STREN_RATE_DROP * levels[0] + STREN_STONE_RATE * stones;
                if (sStrengthens.Next(100) < rate)
                {
                    levels[0]++;
                }
                return EquipDTO(p, equipID);
            }
        }

        private static object UpgradeEquipStar(Session session, long equipID, bool secure, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (p.Equips)
            {
                if (!p.Equips.ContainsKey(equipID))
                {
                    code = BAD_REQUEST;
                    return null;
                }
                int[] levels = EquipLevels(p, equipID);
                long stones = levels[1];
                long gold = secure ? STAR_SECURE_GOLD * levels[1] : 0;
                if (Have(p.Goods, STAR_STONE_ITEM_ID) < stones)
                {
                    code = NOT_ENOUGH;
                    return CostFail(LocalAction.EQUIP_UPGRADE_STAR_NORMAL, STAR_STONE_ITEM_ID, stones);
                }
                if (Have(p.Resources, (int)ResourcesType.GOLD) < gold)
                {
                    code = NOT_ENOUGH;
                    return CostFail(LocalAction.EQUIP_UPGRADE_STAR_EXTRA, GOLD_ITEM_ID, gold);
                }
                session.Pushes.Add(AlterGoods(p, STAR_STONE_ITEM_ID, -stones, (int)LocalAction.EQUIP_UPGRADE_STAR_NORMAL));
                if (gold > 0)
                {
                    session.Pushes.Add(AlterResource(p, ResourcesType.GOLD, -gold));
                }
                levels[1]++;
                return EquipDTO(p, equipID);
            }
        }

        // Decomposes stored equips of the player (the answer has no body); pushes the equips gone and the iron got.
        private static object DecomposeEquips(Session session, DecomposeGoodsListDTO list, ref int code)
        {
            PlayerRecord p = session.Player;
            EquipDeleteDTO deleted = Blank.Of<EquipDeleteDTO>();
            long iron = 0;
            lock (p.Equips)
            {
                foreach (DecomposeGoodsDTO g in list == null || list.goodsList == null ? new List<DecomposeGoodsDTO>() : list.goodsList)
                {
                    if (!p.Equips.ContainsKey(g.id) || WornIn(p, g.id) != 0 || deleted.equips.Contains(g.id))
                    {
                        code = BAD_REQUEST;
                        return null;
                    }
                    deleted.equips.Add(g.id);
                }
                foreach (long id in deleted.equips)
                {
                    int[] levels = EquipLevels(p, id);
                    iron += DECOMPOSE_IRON * (levels[0] + levels[1]);
                    p.Equips.Remove(id);
                    p.EquipLevels.Remove(id);
                }
            }
            session.Pushes.Add(deleted);
            session.Pushes.Add(AlterResource(p, ResourcesType.IRON, iron));
            return null;
        }

        // Composes the equip of that item id from the player's chips of it (the answer has no body); pushes the chips
        // used and the new equip, kept in the storage. Short of chips, refused with what is short.
        private static object ComposeEquip(Session session, int equipItemID, ref int code)
        {
            PlayerRecord p = session.Player;
            int[] chip = Array.Find(EQUIP_CHIPS, c => c[1] == equipItemID);
            if (chip == null)
            {
                code = BAD_REQUEST;
                return null;
            }
            if (Have(p.Goods, chip[0]) < chip[2])
            {
                code = NOT_ENOUGH;
                return CostFail(LocalAction.EQUIP_COMPOSE_NORMAL, chip[0], chip[2]);
            }
            session.Pushes.Add(AlterGoods(p, chip[0], -chip[2], (int)LocalAction.EQUIP_COMPOSE_NORMAL));
            EquipReceiveDTO receive = Blank.Of<EquipReceiveDTO>();
            receive.action = (int)LocalAction.EQUIP_COMPOSE_NORMAL;
            lock (p.Equips)
            {
                long id = p.Equips.Count == 0 ? 1 : System.Linq.Enumerable.Max(p.Equips.Keys) + 1;
                p.Equips[id] = equipItemID;
                receive.equipList.equips.Add(EquipDTO(id, equipItemID));
            }
            session.Pushes.Add(receive);
            return null;
        }
    }
}
