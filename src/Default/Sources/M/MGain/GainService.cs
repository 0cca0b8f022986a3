/*
 * Keeps every gain keyed by item ID and tracks each gain's cooldown trigger. DoStart builds the
 * map from the GAIN item models, then applies any gains in the stored game DTO. After that it
 * subscribes to GainDTO pushes. Each push refreshes the capacity supplier and the gain's trigger,
 * then raises onGainChanged with the gain's type. The query methods read the map, so they depend
 * on DoStart having run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MGain.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.IOC.Injection;
using FF.Worker;
using CapacityStore = Assets.Src.Core.Framework.Domain.CapacityStore;

namespace Assets.Src.SG.M.MGain {
    class GainService : PushReceiverService {
        [Inject] private ItemService mIS;
        [Inject] private GameDTOHolder mGH;
        [Inject] private TimeTriggerService mTTS;

        [Inject] private GainEventGroup mGEG;

        private IDictionary<int, Gain> gainMap;

        public Gain GetGain(int itemID) {
            // The map is built only from the item models, so an ID missing from them fails in the
            // dictionary lookup.
            return gainMap[itemID];
        }

        public IList<Gain> GainList {
            get { return gainMap.Values.Stream().ToList(); }
        }

        public IList<Gain> GetGainListByType(GainType type) {
            return gainMap.Values
                          .Stream()
                          .Filter(gain => gain.Type == type)
                          .ToList();
        }

        /// <summary>
        /// Sums CurrRemain over gains of this type that have a trigger. For example, two such gains
        /// with 30 and 0 remaining give 30, so IsGaining returns true.
        /// </summary>
        public long GetTotalTime(GainType type) {
            return gainMap.Values.Stream()
                          .Filter(gain => gain.Type == type && gain.TimeTrigger.IsNotNull())
                          .Map(gain => gain.TimeTrigger.CurrRemain)
                          .Sum();
        }

        public bool IsGaining(GainType type) {
            return GetTotalTime(type) > 0;
        }

        private void UpdateGain(GainDTO gainDTO) {
            Gain gain = GetGain(gainDTO.itemID);

            CapacityStore.Ins.AddOrUpdateSupplier(gainDTO.capacityItem);

            TimeTrigger timeTrigger;
            // A gain with a trigger keeps the same object. A new DTO updates it, and a DTO without
            // a trigger clears it in place, so the registration with TimeTriggerService is kept.
            if (gain.TimeTrigger.IsNotNull()) {
                timeTrigger = gain.TimeTrigger;
                if (gainDTO.timeTrigger.IsNotNull()) {
                    timeTrigger.Update(gainDTO.timeTrigger);
                }
                else {
                    timeTrigger.Clear();
                }
            }
            else {
                // On the first update for a gain, a GAIN_CD trigger is built from the DTO, linked
                // back to the gain through Data, stored on the gain and registered with
                // TimeTriggerService.
                timeTrigger = TimeTrigger.ForTimeTriggerDTO(TimeTriggerType.GAIN_CD, gainDTO.timeTrigger);
                timeTrigger.Data = gain;
                gain.TimeTrigger = timeTrigger;
                mTTS.AddTimeTrigger(timeTrigger);
            }
        }

        private void OnPushGainDTO(GainDTO dto) {
            UpdateGain(dto);
            // The event fires after UpdateGain, so handlers see the new trigger state.
            mGEG.onGainChanged.Trigger(this, GetGain(dto.itemID).Type);
        }

        protected override IEnumerator<Yieldable> DoStart() {
            // Every GAIN item model becomes a Gain keyed by its ItemID, before any DTO is applied.
            gainMap = mIS.GetItemModels<GainModel>(SGItemType.GAIN)
                         .Stream()
                         .ToDic(model => model.ItemID, model => new Gain(model));

            GainListDTO gainList = mGH.GameDTO.gainList;
            if (gainList.IsNotNull()) {
                gainList.gains.Stream().ForEach(UpdateGain);
            }

            // Pushes are subscribed only after the initial state is applied, so a push never meets
            // an empty map.
            AddOnPush<GainDTO>(OnPushGainDTO);
            yield break;
        }

        protected override void DoStop() {
        }
    }
}
