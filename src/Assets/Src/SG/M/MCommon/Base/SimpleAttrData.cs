/*
 * Turns one serialized attribute entry into display text for an AttrProvider. The two serialized
 * strings are converted to AttrType and AttrFormatType on every property read, and those enums
 * choose how the name, icon and value are produced. GetContent formats the provider's base value,
 * then appends a green bonus only when the final value is higher. Attack range is the special
 * case: its text and icon come from a Soldier's model.
 */
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MCommon.Base.Domain;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.System;
using System;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.Base
{
    [Serializable]
    public class SimpleAttrData : AttrData
    {
        [SerializeField]
        private string attrType;

        [SerializeField]
        private string formatType;

        public SimpleAttrData() { }

        public override String Name
        {
            get
            {
                if (AttrType == AttrType.ATTACK_RANGE)
                {
                    return String.Empty;
                }
                // The localization key is built from the raw serialized string, so that string's
                // exact spelling decides the key.
                return ("CAPACITY_NAME_" + attrType).GetLan();
            }
        }

        public override AttrType AttrType
        {
            get
            {
                return attrType.ToEnum<AttrType>();
            }
        }

        public override AttrFormatType FormatType
        {
            get
            {
                return formatType.ToEnum<AttrFormatType>();
            }
        }

        public override String GetContent(AttrProvider provider)
        {
            int baseAttr = provider.GetBaseAttr(AttrType);
            int finalAttr = provider.GetFinalAttr(AttrType);
            //原始数值
            String attrContent = String.Empty;
            switch (FormatType)
            {

                case AttrFormatType.NORMAL:
                    attrContent = baseAttr.ToString();
                    if (AttrType.IsIn(AttrType.STAB, AttrType.SHIELD))
                    {
                        // STAB and SHIELD values are stored scaled by 100, so a base of 250 shows
                        // as 2.5.
                        float statbContent = baseAttr / 100f;
                        attrContent = statbContent.ToString();
                    }
                    break;
                case AttrFormatType.PERCENT:
                    // Stored in hundredths of a percent: 1234 becomes 12.34, which is rounded to
                    // one decimal as 12.3 before percent formatting.
                    double percentNum = Math.Round(baseAttr / 100.0, 1, MidpointRounding.AwayFromZero);
                    attrContent = percentNum.ToString().FormatPercent();
                    break;
                case AttrFormatType.ATK_RANGE:
                    // Providers that are not a Soldier leave the text empty here.
                    if (provider is Soldier)
                    {
                        Soldier soldier = (Soldier)provider;
                        attrContent = soldier.Model.AttackRangeDesc;//"近战1" or "远程3"
                    }
                    break;
                default:
                    break;
            }
            //增量
            if (finalAttr > baseAttr)
            {
                // Runs only when the final value exceeds the base, so an equal or lower final adds
                // nothing. The bonus uses the same scaling as the base text: for SHIELD, a base of
                // 250 and a final of 300 appends 0.5.
                int addAttr = finalAttr - baseAttr;
                switch (this.FormatType)
                {
                    case AttrFormatType.NORMAL:
                        //气血属性，修改为百分比，要单独处理<=============
                        if (AttrType.IsIn(AttrType.STAB, AttrType.SHIELD))
                        {
                            attrContent += ((addAttr / 100f).ToString()).FormatAddValue().FormatGreen();
                        }
                        else
                        {
                            attrContent += addAttr.ToString().FormatAddValue().FormatGreen();
                        }
                        break;
                    case AttrFormatType.PERCENT:
                        attrContent += Math.Round(addAttr / 100.0, 1, MidpointRounding.AwayFromZero).ToString().FormatAddPercent().FormatGreen();
                        break;
                    case AttrFormatType.ATK_RANGE:
                        // Attack range never shows a bonus.
                        break;
                }
            }

            return attrContent;
        }

        public override string GetIconName(AttrProvider provider)
        {
            // Ordinary attributes use the lowercased serialized string as the icon name. Attack
            // range uses the Soldier model's range type name instead, and any other provider gets
            // an empty name.
            if(AttrType != AttrType.ATTACK_RANGE)
            {
                return attrType.ToLower();
            }
            else if(provider is Soldier)
            {
                return ((Soldier)provider).Model.AttackRangeType.GetName().ToLower();
            }
            return string.Empty;
        }
    }
}
