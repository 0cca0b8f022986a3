/*
 * A gift bag holds a set of Gift tiers keyed by item ID, the player's current progress value, and
 * whether the bag was bought. Gifts are added with AddGift. Update then copies server state in and
 * forwards each gift DTO to the matching gift. SortGift puts gainable gifts first, which
 * CountCanGain relies on. IsFinish and CountCanGain both compare CurrValue with each gift's
 * ExpectValue. The bag is keyed by its model's GiftType.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MActivity.Domain.Gift;
using Assets.Src.SG.Server.DTO;
using SLua;
using Assets.Src.SG.Server.Enum;
using FF.Common.Stream;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.Domain.Gift
{
    internal class GiftBag:BasicItem<GiftBagModel>, Keyable<GiftType>
    {
        public GiftBag(GiftBagModel model):base(model)
        {
            GiftSet = new DataSet<int,Gift>();
        }

        /// <summary>
        /// A null dto leaves every value unchanged. Gift DTOs whose itemID is not in the set are
        /// skipped, so gifts must be added before Update for their state to arrive.
        /// </summary>
        public void Update(GiftListDTO dto)
        {
            if (dto.IsNotNull())
            {
                CurrValue = dto.currentData;
                Buyed = dto.buy;
                dto.giftList.Stream().ForEach((giftDTO =>
                {
                    if (GiftSet.HasData(giftDTO.itemID))
                    {
                        GiftSet.GetData(giftDTO.itemID).Update(giftDTO);
                    }
                }));
            }
        }

        public long CurrValue { get; private set; }
        public bool Buyed { get; private set; }

        private DataSet<int, Gift> GiftSet { get; set; }

        public Stream<Gift> Gifts
        {
            get
            {
                return GiftSet.Stream;
            }
        }

        public void AddGift(Gift gift)
        {
            GiftSet.AddData(gift);
        }

        public void SortGift()
        {
            // Gifts with CanGain come before those without, and ties are ordered by ascending
            // ItemID. Example: A(id 2, cannot gain), B(id 5, can gain), C(id 3, can gain) sorts to
            // C, B, A.
            GiftSet.SortData((a, b) =>
            {
                if (a.CanGain == b.CanGain)
                {
                    return a.ItemID - b.ItemID;
                }
                if (!b.CanGain)
                {
                    return -1;
                }
                return 1;
            });
        }

        public Gift GetGift(int giftID)
        {
            if (GiftSet.HasData(giftID))
            {
                return GiftSet.GetData(giftID);
            }
            return null;
        }

        /// <summary>
        /// True when the set is empty. Otherwise it is true only if no gift is still gainable and
        /// CurrValue has reached every gift's ExpectValue.
        /// </summary>
        public bool IsFinish
        {
            get
            {
                if (GiftSet.IsNotBlank())
                {
                    for (int i = 0; i < GiftSet.DataList.Count; i++)
                    {
                        var gift = GiftSet.DataList[i];
                        if (gift.CanGain || CurrValue < gift.Model.ExpectValue)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Counts the leading gifts, in DataList order, that can be claimed now: the bag is bought,
        /// the gift can be gained, and CurrValue meets ExpectValue. Counting stops at the first
        /// gift that fails, so the result depends on SortGift's order. Example: with CurrValue 50
        /// and gainable gifts expecting 30, 60, 40 in that order, the result is 1. If Buyed is
        /// false the result is 0.
        /// </summary>
        public int CountCanGain()
        {
            int retValue = 0;
            var gifts = GiftSet.DataList;
            for (int i = 0; i < gifts.Count; i++)
            {
                var gift = gifts[i];
                if (Buyed && gift.CanGain && CurrValue >= gift.Model.ExpectValue)
                {
                    retValue ++;
                }
                else//认定排好序了。 
                {
                    return retValue;
                }
            }
            return retValue;
        }

        public override long ID
        {
            get { return ItemID; }
        }

        public GiftType GetKey()
        {
            return Model.Type;
        }
    }
}
