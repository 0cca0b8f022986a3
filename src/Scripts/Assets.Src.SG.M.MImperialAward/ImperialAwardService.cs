/*
 * Keeps the client's list of imperial awards: Start builds it from the game DTO and registers a
 * push listener that appends awards as alter DTOs arrive. GainAward runs a job that asks the
 * remote service; on success it removes the matching award, floats a prompt, waits briefly and
 * fires onImperialAwardChanged. Awards stays null until Start has run.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MImperialAward.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Base;

using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MImperialAward
{
    class ImperialAwardService : BasicService
    {
        [Inject(false)]
        private System.GameDTOHolder gameDTOHolder;

        [Inject(false)]
        private ImperialAwardRemoteService mIARS;

        [Inject(false)]
        private System.ItemService mIS;

        [Inject(false)]
        private FloatService mFS;

        [Inject(false)]
        private ImperialAwardEventGroup mIAEG;

        private IList<ImperialAward> awardList;

        public ImperialAwardService() { }

        public IList<ImperialAward> Awards { get { return awardList; } }

        public void GainAward(int itemID)
        {
            // Returns at once; the server call and list update happen later inside the job.
            JobCenter.Ins.RunJob(DoGainAward(itemID));
        }

        private IEnumerator<Yieldable> DoGainAward(int itemID)
        {
            System.ServerService.ServerResult sr = mIARS.GainAward(itemID);
            // Suspends the job until the server reply arrives, so Succeed is read only after
            // completion.
            yield return sr;
            if (sr.Succeed)
            {
                // Only the first award with this item ID is removed; duplicates stay in the list.
                ImperialAward awardToRemove = awardList.Stream()
                    .Filter(a => a.ItemID == itemID)
                    .GetFirst().Value;
                awardList.Remove(awardToRemove);
                mFS.Float("COMMON_GAIN_REWARD_SUCCESS_PROMPT".GetLan());
                // Gives the prompt a 0.3 second head start before listeners rebuild views from the
                // changed list.
                yield return Jobs.WaitSecond(0.3f, true);
                mIAEG.onImperialAwardChanged.Trigger(this);
            }
        }

        protected override IEnumerator<Yieldable> Start()
        {
            awardList = gameDTOHolder.GameDTO.imperialAwardList.Stream()
                .Map(dto => {
                    ImperialAwardModel model = mIS.GetItemModel<ImperialAwardModel>(dto.itemID);
                    ImperialAward award = new ImperialAward(model);
                    award.X = dto.x;
                    award.Y = dto.y;
                    return award;
                }).ToList();

            // Registered after the list exists, so a push never appends to a null list.
            ListenPush<ImperialAwardAlterDTO>(ImperialAwardAlterDTO._DTOID_, OnImperialAwardAlterDTO);
            yield break;
        }

        protected override void Stop()
        {
            
        }

        private void OnImperialAwardAlterDTO(ImperialAwardAlterDTO dto)
        {
            ImperialAwardModel model = mIS.GetItemModel<ImperialAwardModel>(dto.itemID);
            ImperialAward award = new ImperialAward(model);
            award.X = dto.x;
            award.Y = dto.y;
            awardList.Add(award);
            // The event passes the service itself, so handlers read the updated Awards from it.
            mIAEG.onImperialAwardChanged.Trigger(this);
        }
    }
}
