/*
 * Keeps one rank list, keyed by its model's rank type, and builds it up page by page from server
 * replies. Each Update counts one more fetched page, takes the page count and total size from the
 * reply, appends the non-empty entries, and replaces the player's own entry. Clear resets
 * everything so that paging starts again from page 1.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MRank.Domain
{
    /// <summary>
    /// 一种排行榜：按页从服务器取来的条目及自己的排名
    /// </summary>
    class Rank : Keyable<SGRankType>
    {
        private List<RankItem> mItemList = new List<RankItem>();
        private RankItem mMyRank;
        // 已取到的页数（页号从 1 开始）
        private int mPageNum;
        private int mMaxPageNum;

        public Rank(RankModel model)
        {
            Model = model;
        }

        public RankModel Model { get; private set; }

        public SGRankType RankType
        {
            get { return Model.RankType; }
        }

        SGRankType Keyable<SGRankType>.GetKey()
        {
            return RankType;
        }

        public FF.Common.Stream.Stream<RankItem> Stream
        {
            get { return mItemList.Stream(); }
        }

        // 下一次要取的页号
        public int NextPage
        {
            get { return mPageNum + 1; }
        }

        public bool HasNextPage
        {
            get { return mPageNum < mMaxPageNum; }
        }

        // 榜上的总条数
        public int MaxNum { get; private set; }

        public void Clear()
        {
            mItemList.Clear();
            mMyRank = null;
            mPageNum = 0;
            mMaxPageNum = 0;
            MaxNum = 0;
        }

        // 加入服务器送来的一页
        public void Update(RankListDTO dto)
        {
            if (dto.IsNull())
            {
                return;
            }
            // The page counter rises once per reply, whatever page the reply actually was, so
            // replies must arrive in order and only once each. After Clear, two Updates with
            // maxPageNum 3 give NextPage 3 and HasNextPage true.
            mPageNum++;
            mMaxPageNum = dto.maxPageNum;
            MaxNum = dto.rankSize;
            if (dto.itemList.IsNotNull())
            {
                foreach (RankDTO itemDTO in dto.itemList)
                {
                    // Empty placeholder entries are skipped, so a page may add fewer items than
                    // its page size.
                    if (!itemDTO.emptyItem)
                    {
                        mItemList.Add(new RankItem(itemDTO, RankType));
                    }
                }
            }
            if (dto.ownRank.IsNotNull() && !dto.ownRank.emptyItem)
            {
                mMyRank = new RankItem(dto.ownRank, RankType);
            }
            else
            {
                mMyRank = null;
            }
        }

        // 自己的排名，不在榜上时为 null
        public RankItem MyRank()
        {
            return mMyRank;
        }

        public bool IsInRank()
        {
            // An own entry with rank 0 or below counts as not on the list.
            return mMyRank.IsNotNull() && mMyRank.Rank > 0;
        }

        // 取第 rank 名的条目，没有时为 null
        public RankItem GetRankItem(int rank)
        {
            return mItemList.Find(item => item.Rank == rank);
        }
    }
}
