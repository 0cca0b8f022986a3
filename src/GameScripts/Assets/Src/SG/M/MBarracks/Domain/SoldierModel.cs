/*
 * Describes one producible soldier type. Unity fills the private fields from serialized data, and
 * the class only exposes them for reading. Production and transform times are not stored: each
 * read looks them up in CapacityStore by this ItemID. The XxxCapacityType getters all map Category
 * to a capacity key the same way. They start from the generic key and switch to the
 * category-specific key only for PAVISE, CAVALRY, LANCER or ARCHER.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using UnityEngine;
using SLua;

namespace Assets.Src.SG.M.MBarracks.Domain
{
    /// <summary>
    /// Category and AttackRangeType come from FighterModel. ItemType and Type are fixed overrides,
    /// so every instance reports SGItemType.SOLDIER and FighterType.PL_SOLDIER whatever its
    /// serialized data.
    /// </summary>
    [Serializable]
    [CustomLuaClass]
    public class SoldierModel : FighterModel, ProductItem, ItemCore
    {
        /// <summary>
        /// Set only through Unity serialization; the class exposes it read-only through
        /// Transformable.
        /// </summary>
        [SerializeField]
        private bool transformable;

        /// <summary>
        /// Backs MaxOutput. Subclasses can replace that value by overriding MaxOutput, which does
        /// not change this field.
        /// </summary>
        [SerializeField]
        private int maxProduceNum;

        [SerializeField]
        private string specialityDesc;

        /// <summary>
        /// Backs Producibility. BarracksPresenter lists only soldiers whose model has this set.
        /// </summary>
        [SerializeField]
        private bool producibility;

        public override SGItemType ItemType
        {
            get { return SGItemType.SOLDIER; }
        }

        public long ProduceTime
        {
            // Re-queried on every read, so it follows whatever CapacityStore currently holds for
            // this ItemID, not a value fixed at load.
            get { return CapacityStore.Ins.GetSupplierValue(ItemID, CapacityType.SOLDIER_PRD_TIME); }
        }

        public long TransTime
        {
            // Same lookup as ProduceTime, but keyed by CapacityType.SOLDIER_TRANS_TIME.
            get { return CapacityStore.Ins.GetSupplierValue(ItemID, CapacityType.SOLDIER_TRANS_TIME); }
        }

        /// <summary>
        /// Virtual, so a subclass can report a different cap without touching the serialized
        /// maxProduceNum.
        /// </summary>
        public virtual int MaxOutput
        {
            get { return maxProduceNum; }
        }

        public bool Transformable
        {
            get { return transformable; }
        }

        public string AttackRangeDesc
        {
            // Builds a localization key by appending the string form of AttackRangeType to a fixed
            // prefix, then resolves it with GetLan. A value whose string form is 2 looks up
            // "BARRACKS_SOLDIER_ATTACK_DESC_2".
            get { return ("BARRACKS_SOLDIER_ATTACK_DESC_" + AttackRangeType).GetLan(); }
        }

        public string SpecialityDesc
        {
            get { return specialityDesc; }
        }

        public bool Producibility
        {
            get { return producibility; }
        }

        public override FighterType Type
        {
            get { return FighterType.PL_SOLDIER; }
        }

        /// <summary>
        /// Maps Category to the attack capacity key. A CAVALRY soldier gets CAVALRY_ATTACK, and a
        /// soldier whose category is not one of the four listed keeps plain ATTACK.
        /// </summary>
        public CapacityType AttackCapacityType
        {
            get
            {
                // Default for any category the chain below does not match.
                var attackType = CapacityType.ATTACK;

                if (Category == FighterCategory.PAVISE) {
                    attackType = CapacityType.PAVISE_ATTACK;
                } else if (Category == FighterCategory.CAVALRY) {
                    attackType = CapacityType.CAVALRY_ATTACK;
                } else if (Category == FighterCategory.LANCER) {
                    attackType = CapacityType.LANCER_ATTACK;
                } else if (Category == FighterCategory.ARCHER) {
                    attackType = CapacityType.ARCHER_ATTACK;
                }

                return attackType;
            }
        }

        /// <summary>
        /// Same category mapping as AttackCapacityType, over the max-HP keys. An ARCHER gets
        /// ARCHER_MAX_HP; any other unlisted category keeps MAX_HP.
        /// </summary>
        public CapacityType MaxHPCapacityType
        {
            get
            {
                var attackType = CapacityType.MAX_HP;

                if (Category == FighterCategory.PAVISE) {
                    attackType = CapacityType.PAVISE_MAX_HP;
                } else if (Category == FighterCategory.CAVALRY) {
                    attackType = CapacityType.CAVALRY_MAX_HP;
                } else if (Category == FighterCategory.LANCER) {
                    attackType = CapacityType.LANCER_MAX_HP;
                } else if (Category == FighterCategory.ARCHER) {
                    attackType = CapacityType.ARCHER_MAX_HP;
                }

                return attackType;
            }
        }

        /// <summary>
        /// Same category mapping, over the hit keys. A LANCER gets LANCER_HIT and an unlisted
        /// category gets HIT.
        /// </summary>
        public CapacityType HitCapacityType
        {
            get
            {
                var hitType = CapacityType.HIT;

                if (Category == FighterCategory.PAVISE) {
                    hitType = CapacityType.PAVISE_HIT;
                } else if (Category == FighterCategory.CAVALRY) {
                    hitType = CapacityType.CAVALRY_HIT;
                } else if (Category == FighterCategory.LANCER) {
                    hitType = CapacityType.LANCER_HIT;
                } else if (Category == FighterCategory.ARCHER) {
                    hitType = CapacityType.ARCHER_HIT;
                }

                return hitType;
            }
        }

        /// <summary>
        /// Same category mapping, over the avoid keys. Adding a new category means extending this
        /// chain and every sibling chain, or it falls back to AVOID.
        /// </summary>
        public CapacityType AvoidCapacityType
        {
            get
            {
                var avoidType = CapacityType.AVOID;

                if (Category == FighterCategory.PAVISE) {
                    avoidType = CapacityType.PAVISE_AVOID;
                } else if (Category == FighterCategory.CAVALRY) {
                    avoidType = CapacityType.CAVALRY_AVOID;
                } else if (Category == FighterCategory.LANCER) {
                    avoidType = CapacityType.LANCER_AVOID;
                } else if (Category == FighterCategory.ARCHER) {
                    avoidType = CapacityType.ARCHER_AVOID;
                }

                return avoidType;
            }
        }

        /// <summary>
        /// Same category mapping, over the crit keys. PAVISE gets PAVISE_CRIT and an unlisted
        /// category gets CRIT.
        /// </summary>
        public CapacityType CritCapacityType
        {
            get
            {
                var critType = CapacityType.CRIT;

                if (Category == FighterCategory.PAVISE) {
                    critType = CapacityType.PAVISE_CRIT;
                } else if (Category == FighterCategory.CAVALRY) {
                    critType = CapacityType.CAVALRY_CRIT;
                } else if (Category == FighterCategory.LANCER) {
                    critType = CapacityType.LANCER_CRIT;
                } else if (Category == FighterCategory.ARCHER) {
                    critType = CapacityType.ARCHER_CRIT;
                }

                return critType;
            }
        }

        /// <summary>
        /// Same category mapping, over the decrit keys, with DECRIT as the fallback.
        /// </summary>
        public CapacityType DecritCapacityType
        {
            get
            {
                var decritType = CapacityType.DECRIT;

                if (Category == FighterCategory.PAVISE) {
                    decritType = CapacityType.PAVISE_DECRIT;
                } else if (Category == FighterCategory.CAVALRY) {
                    decritType = CapacityType.CAVALRY_DECRIT;
                } else if (Category == FighterCategory.LANCER) {
                    decritType = CapacityType.LANCER_DECRIT;
                } else if (Category == FighterCategory.ARCHER) {
                    decritType = CapacityType.ARCHER_DECRIT;
                }

                return decritType;
            }
        }

        /// <summary>
        /// Same category mapping, over the stab keys, with STAB as the fallback.
        /// </summary>
        public CapacityType StabCapacityType
        {
            get
            {
                var stabType = CapacityType.STAB;

                if (Category == FighterCategory.PAVISE) {
                    stabType = CapacityType.PAVISE_STAB;
                } else if (Category == FighterCategory.CAVALRY) {
                    stabType = CapacityType.CAVALRY_STAB;
                } else if (Category == FighterCategory.LANCER) {
                    stabType = CapacityType.LANCER_STAB;
                } else if (Category == FighterCategory.ARCHER) {
                    stabType = CapacityType.ARCHER_STAB;
                }

                return stabType;
            }
        }

        /// <summary>
        /// Same category mapping, over the shield keys, with SHIELD as the fallback.
        /// </summary>
        public CapacityType ShieldCapacityType
        {
            get
            {
                var shieldType = CapacityType.SHIELD;

                if (Category == FighterCategory.PAVISE) {
                    shieldType = CapacityType.PAVISE_SHIELD;
                } else if (Category == FighterCategory.CAVALRY) {
                    shieldType = CapacityType.CAVALRY_SHIELD;
                } else if (Category == FighterCategory.LANCER) {
                    shieldType = CapacityType.LANCER_SHIELD;
                } else if (Category == FighterCategory.ARCHER) {
                    shieldType = CapacityType.ARCHER_SHIELD;
                }

                return shieldType;
            }
        }

        /// <summary>
        /// Same category mapping, over the crack keys, with CRACK as the fallback; only the brace
        /// layout differs from the siblings.
        /// </summary>
        public CapacityType CrackCapacityType
        {
            get
            {
                var crackType = CapacityType.CRACK;

                if (Category == FighterCategory.PAVISE)
                {
                    crackType = CapacityType.PAVISE_CRACK;
                }
                else if (Category == FighterCategory.CAVALRY)
                {
                    crackType = CapacityType.CAVALRY_CRACK;
                }
                else if (Category == FighterCategory.LANCER)
                {
                    crackType = CapacityType.LANCER_CRACK;
                }
                else if (Category == FighterCategory.ARCHER)
                {
                    crackType = CapacityType.ARCHER_CRACK;
                }

                return crackType;
            }
        }

        /// <summary>
        /// Same category mapping, over the tough keys, with TOUGH as the fallback.
        /// </summary>
        public CapacityType ToughCapacityType
        {
            get
            {
                var toughType = CapacityType.TOUGH;

                if (Category == FighterCategory.PAVISE) {
                    toughType = CapacityType.PAVISE_TOUGH;
                } else if (Category == FighterCategory.CAVALRY) {
                    toughType = CapacityType.CAVALRY_TOUGH;
                } else if (Category == FighterCategory.LANCER) {
                    toughType = CapacityType.LANCER_TOUGH;
                } else if (Category == FighterCategory.ARCHER) {
                    toughType = CapacityType.ARCHER_TOUGH;
                }

                return toughType;
            }
        }
    }
}
