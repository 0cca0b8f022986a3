/*
 * Groups the chapters of one campaign type, keyed by chapter item ID. The service adds the
 * chapters first; Update then stores the top level ID and forwards each chapter DTO to the chapter
 * with the matching ID.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using FF.Common.Stream;

namespace Assets.Src.SG.M.MCampaign.Domain {
    class Campaign : Keyable<CampaignType>{
        public Campaign(CampaignType type) {
            ChapterSet = new DataSet<int, CampaignChapter>();
            Type = type;
        }

        public void Update(CampaignDTO dto) {
            TopLevelItemID = dto.topLevels;
            // Each chapter DTO is looked up in ChapterSet, which AddChapter must fill first.
            dto.chapterList.Stream().ForEach((chapterDTO) => {
                ChapterSet.GetData(chapterDTO.itemID).Update(chapterDTO);
            });
        }

        private DataSet<int, CampaignChapter> ChapterSet { get; set; }

        public void AddChapter(CampaignChapter chapter) {
            ChapterSet.AddData(chapter);
        }

        public CampaignChapter GetChapter(int chapterItemID) {
            return ChapterSet.GetData(chapterItemID);
        }

        /// <summary>
        /// Sorted by descending item ID, so the highest-ID chapter comes first; IDs 3, 1, 2 yield
        /// 3, 2, 1.
        /// </summary>
        public Stream<CampaignChapter> ChapterStream {
            get {
                return ChapterSet.Stream.Sort((a,b) => b.ItemID - a.ItemID);
            }
        }

        public CampaignType Type { get; private set; }
        public int TopLevelItemID { get; private set; }

        public CampaignType GetKey() {
            return Type;
        }
    }
}
