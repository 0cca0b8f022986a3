/*
 * Holds the observable state of the campaign map screen, which the presenter writes and the bound
 * panel shows. Init creates every value, with RollEnable starting true and the strings empty.
 * Update(CampaignChapter) refreshes boxes and levels from a normal chapter and, after the first
 * fill, animates what changed; Update(LegCampChapter) sets only ID and name.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.M.MLegionCampaign.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.StarList;
using Assets.Src.SG.System;
using FF.Worker;

namespace Assets.Src.SG.M.MCampaignMap.Map
{
    class CampaignMapViewData : ViewData
    {
        protected override void Init()
        {
            ChapterItemID = NewVal<int>();
            LegionCampaign = NewVal<bool>();
            Name = NewVal<string>(string.Empty);
            ScrollValue = NewVal<float>();
            TotalStar = NewVal<int>();
            ResNumStr = NewVal<string>(string.Empty);
            IsEquip = NewVal<bool>();
            ShowBuyBtn = NewVal<bool>();
            ShowStarNum = NewVal<bool>();
            ShowEnergyNum = NewVal<bool>();
            LevelList = NewData<ListViewData<CampaignLevelViewData>>();
            BoxList = NewData<ListViewData<CampaignBoxViewData>>();
            StarNumVD = NewData<IconAndNumViewData>();
            EnergyNumVD = NewData<IconAndNumViewData>();
            RollEnable = NewVal<bool>(true);
        }

		public ObsVal<int> ChapterItemID { get; private set; }
        public ObsVal<bool> LegionCampaign { get; private set; }
        public ObsVal<int> TotalStar { get; private set; }
        public ObsVal<float> ScrollValue { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> ResNumStr { get; private set; }
        public ObsVal<bool> IsEquip { get; private set; }
        public ObsVal<bool> ShowBuyBtn { get; private set; }
        public ObsVal<bool> ShowStarNum { get; private set; }
        public ObsVal<bool> ShowEnergyNum { get; private set; }
		public IconAndNumViewData StarNumVD { get; private set; }
		public IconAndNumViewData EnergyNumVD { get; private set; }
		public ListViewData<CampaignLevelViewData> LevelList { get; private set; }
        public ListViewData<CampaignBoxViewData> BoxList { get; private set; }
        public ObsVal<bool> RollEnable { get; private set; }

        public void Update(CampaignChapter chapter)
        {
            ChapterItemID.Value = chapter.ItemID;
            Name.Value = chapter.Name;
            TotalStar.Value = chapter.Star;
            IsEquip.Value = chapter.Model.Type == Server.Enum.CampaignType.EQUIP;

            // Each box gets the chapter's star total along with its own data.
            BoxList.RefreshDataList(chapter.BoxStream.ToList(), (boxVD, box) =>
            {
                boxVD.Update(box, chapter.Star);
            });

            // The first fill has nothing to compare against, so every level is set directly
            // without tweens.
            if(LevelList.DataList.Count==0)
                LevelList.RefreshDataList(chapter.LevelStream.ToList(), (levelVD, level) =>
                {
                    levelVD.Update(level, true);
                });
            else
            {
                LevelList.RefreshDataList(chapter.LevelStream.ToList(), (levelVD, level) =>
                {
                    // Later fills compare old and new state. A level that just opened plays its
                    // show tween and sweep sound. A level with fewer lit stars than its new star
                    // count gets its stars animated, and the rest are set directly.
                    if (level.Opened)
                    {
                        if (levelVD.Opened != level.Opened)
                        {
                            levelVD.Update(level, true);
                            levelVD.ShowTween.Trigger(true);
                            AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_SWEEP_211);
                        }
                        else if (levelVD.StarListVd.StarList.Stream().Filter(starVD => starVD.ShowLightStar.Value).ToList().Count < level.Star)
                        {
                            // Only this path passes false, just before ShowStarTween animates the
                            // stars.
                            levelVD.Update(level, false);
                            ShowStarTween(levelVD, level.Star).RunAsJob();
                        }
                        else
                            levelVD.Update(level, true);
                    }
                    else
                        levelVD.Update(level, true);
                });
            }
        }

        /// <summary>
        /// Lights stars one at a time, 0.2 seconds apart, so three stars take about 0.6 seconds;
        /// starNum must not exceed the star list length. It stops if the level data is disposed
        /// midway, since the job can outlive it.
        /// </summary>
        IEnumerator<Yieldable> ShowStarTween(CampaignLevelViewData vd, int starNum)
        {
            for (int i = 0; i < starNum; ++i)
            {
                if(vd.Disposed)
                    yield break;

                vd.StarListVd.StarList[i].ShowGreyStar.Value = false;
                vd.StarListVd.StarList[i].ShowTween.Trigger(vd.StarListVd.StarList[i].ShowLightStar);
                yield return Jobs.WaitSecond(0.2f);
            }
        }

        /// <summary>
        /// Legion chapters set only ID and name; the presenter fills their level list itself.
        /// </summary>
        public void Update(LegCampChapter chapter)
        {
            ChapterItemID.Value = chapter.ItemID;
            Name.Value = chapter.Name;
        }
    }
}
