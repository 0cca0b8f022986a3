/*
 * Runtime state of one campaign chapter. It builds one box per box model when constructed, gets
 * its levels later through AddLevel, and applies server chapter DTOs to itself, its levels and its
 * boxes. Levels and boxes sit in keyed sets and are exposed as streams. The star total and passed
 * state are worked out from the levels on each read.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.Server;
using FF.Common.Stream;

namespace Assets.Src.SG.M.MCampaign.Domain {
    class CampaignChapter : BasicItem<CampaignChapterModel>, Keyable<int>{
        public CampaignChapter(CampaignChapterModel model)
            : base(model) {

            LevelSet = new DataSet<int, CampaignLevel>();
            BoxSet = new DataSet<CampaignActionType, CampaignBox>();
            // Boxes come from the model alone; LevelSet starts empty and is filled by AddLevel.
            Model.BoxModelList.Stream().ForEach((boxModel) => {
                BoxSet.AddData(new CampaignBox(boxModel));
            });
        }

        /// <summary>
        /// Any DTO marks the chapter opened. Each level and box DTO is looked up by key in sets
        /// filled beforehand, so levels must be added through AddLevel before the first update.
        /// </summary>
        public void Update(CampaignChapterDTO dto) {
            Opened = true;
            dto.levelsList.Stream().ForEach((levelDTO) => {
                LevelSet.GetData(levelDTO.itemID).Update(levelDTO);
            });
            dto.boxList.Stream().ForEach((boxDTO) => {
                // The numeric actionTypeID is cast straight to the enum that keys BoxSet.
                BoxSet.GetData((CampaignActionType)boxDTO.actionTypeID).Update(boxDTO);
            });
        }

        private DataSet<int, CampaignLevel> LevelSet { get; set; }
        public void AddLevel(CampaignLevel level) {
            LevelSet.AddData(level);
        }
        public CampaignLevel GetLevel(int levelItemID) {
            return LevelSet.GetData(levelItemID);
        }

        /// <summary>
        /// Keeps opened levels, sorts them by descending item ID and takes the first, giving the
        /// opened level with the highest ID; opened IDs 101, 102 and 103 give 103.
        /// </summary>
        public CampaignLevel GetLastOpenLevel() {
            return LevelStream.Filter((level) => level.Opened).Sort((a,b)=> b.ItemID-a.ItemID).
                GetFirst().Value;
        }

        /// <summary>
        /// Sorted ascending on every read, so IDs stored as 103, 101, 102 come out as 101, 102,
        /// 103.
        /// </summary>
        public Stream<CampaignLevel> LevelStream {
            get { return LevelSet.Stream.Sort((a, b) => a.ItemID - b.ItemID); }
        }

        private DataSet<CampaignActionType, CampaignBox> BoxSet { get; set; }
        public Stream<CampaignBox> BoxStream {
            // Boxes with a star requirement of zero or less are left out here but can still be
            // reached through GetBox.
            get { return BoxSet.Stream.Filter((box)=>box.Model.Star > 0); }
        }
        public CampaignBox GetBox(CampaignActionType type) {
            return BoxSet.GetData(type);
        }

        int  Keyable<int>.GetKey() {
            return ItemID;
        }

        /// <summary>
        /// Recomputed on each read as the sum of level stars; levels with 3, 2 and 0 stars give 5.
        /// </summary>
        public int Star {
            get { return LevelStream.Map((level) => level.Star).Sum(); }
        }

        public bool Opened { get; private set; }

        /// <summary>
        /// True only when every level reports Passed.
        /// </summary>
        public bool Passed {
            get { return LevelSet.Stream.MatchAll((level) => level.Passed); }
        }

        public override long ID {
            get { return ItemID; }
        }
    }
}
