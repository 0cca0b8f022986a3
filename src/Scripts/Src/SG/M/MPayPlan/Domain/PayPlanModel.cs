/*
 * Holds a pay plan's configured display and behaviour settings, which Unity serialization fills
 * into private fields and read-only properties expose. The stored type strings are converted to
 * PayPlanType and CardType on every read. A comma-separated filter decides for which keys the plan
 * is shown, and ItemType tags the model as SGItemType.PAY_PLAN.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using FF.Common;
using FF.IOC.Injection;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MPayPlan.Domain
{
    [global::System.Serializable]
    internal class PayPlanModel : BasicItemModel
    {
        [SerializeField]
        private string payType;
        [SerializeField]
        private string cardType;
        [SerializeField]
        private string firPayPlanExtDesc;
        [SerializeField]
        private string extraDesc;
        [SerializeField]
        private string rechargeBtnDesc;
        [SerializeField]
        private string recommendImgName;
        [SerializeField]
        private string firPayPlanExtImgName;
        [SerializeField]
        private bool showFirPayPlanTween;
        [SerializeField]
        private string extraImgName;
        [SerializeField]
        private bool effect;
        [SerializeField]
        private int weight;
        [SerializeField]
        private string filter;
        [SerializeField]
        private bool showGiveImg;

        public PayPlanModel() : base()
        {
        }

        /// <summary>
        /// Parses payType with ToEnum on each access; nothing is cached, so the string is the only
        /// stored form. CardType below works the same way.
        /// </summary>
        public PayPlanType PayPlanType { get { return payType.ToEnum<PayPlanType>(); } }

        public CardType CardType { get { return cardType.ToEnum<CardType>(); } }

        public string ExtraDesc
        {
            get
            {
                return extraDesc;
            }
        }

        public string RechargeBtnDesc
        {
            get
            {
                return rechargeBtnDesc;
            }
        }

        public string RecommendImgName
        {
            get
            {
                return recommendImgName;
            }
        }

        /// <summary>
        /// Returns extraImgName, even though the property name differs from the field name.
        /// </summary>
        public string ExtraDescImgName
        {
            get
            {
                return extraImgName;
            }
        }

        /// <summary>
        /// Delegates to IsNotBlank on extraDesc; HasRecommendImg below does the same for
        /// recommendImgName.
        /// </summary>
        public bool HasExtraDesc()
        {
            return extraDesc.IsNotBlank();
        }

        public bool HasRecommendImg()
        {
            return recommendImgName.IsNotBlank();
        }

        public bool Effect
        {
            get
            {
                return effect;
            }
        }

        public string FirPayPlanExtDesc
        {
            get
            {
                return firPayPlanExtDesc;
            }
        }

        public string FirPayPlanExtImgName
        {
            get
            {
                return firPayPlanExtImgName;
            }
        }

        public int Weight
        {
            get
            {
                return weight;
            }
        }

        public string Filter
        {
            get
            {
                return filter;
            }
        }

        /// <summary>
        /// A blank filter shows the plan for any key. Otherwise the key must equal one of the
        /// comma-separated entries exactly, so with filter "a,b" the key "b" is shown and "c" is
        /// not.
        /// </summary>
        public bool IsShowPayPlan(string key)
        {
            if (filter.IsNotBlank())
            {
                // The list is split from the string again on every call.
                IList<string> filters = filter.SplitByChar(',');
                return filters.SearchIndex(i => i == key) >= 0;
            }
            else
            {
                return true;
            }
        }

        public bool ShowGiveImg
        {
            get
            {
                return showGiveImg;
            }
        }

        public bool ShowFirPayPlanTween
        {
            get
            {
                return showFirPayPlanTween;
            }
        }

        /// <summary>
        /// Overrides the base item type with a constant that is the same for every instance.
        /// </summary>
        public override SGItemType ItemType
        {
            get
            {
                return SGItemType.PAY_PLAN;
            }
        }
    }
}
