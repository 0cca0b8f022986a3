/*
 * Keeps the player's combat power in a static store and refreshes it outside battle. Start seeds
 * the store from the game DTO and wires events that only raise flags: capacity changes, soldier
 * pushes from the server and soldier production counts. Once the game is entered, a looper runs
 * Loop, a three-state machine that asks the server for fresh power when a server-side flag is set,
 * applies the answer, then recomputes the locally derived soldier power. Each change is saved to
 * player prefs under PLAYER_POWER and announced with its delta, and a rise opens the power view
 * unless it is already open.
 */
namespace Assets.Src.SG.M.MPlayer {
    using Assets.Src.Core.Common;
    using static Assets.Src.Core.Common.Properties;
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.M.MBarracks;
    using Assets.Src.SG.M.MBarracks.Domain;
    using Assets.Src.SG.M.MBattle;
    using Assets.Src.SG.M.MCommon.Base;
    using Assets.Src.SG.M.MGuide;
    using Assets.Src.SG.M.MPlayer.Inner;
    using Assets.Src.SG.M.MProduction;
    using Assets.Src.SG.M.MProduction.Domain;
    using Assets.Src.SG.M.MRank;
    using Assets.Src.SG.M.MSkill;
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.Server.Service;
    using Assets.Src.SG.System;
    using static Assets.Src.SG.System.ServerService;
    using FF.Event;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System;
    using global::System.Collections.Generic;
    class PowerService : BasicService {

        [Inject(false)]
        GameDTOHolder gameDTOHolder;
        [Inject(false)]
        BarracksService mBarracksService;
        [Inject(false)]
        BattleService mBattleService;
        [Inject(false)]
        PlayerRemoteService mPlayerRS;
        [Inject(false)]
        SystemEventGroup mSEG;
        [Inject(false)]
        PlayerEventGroup mPEG;
        [Inject(false)]
        ProductionEventGroup mProductionEG;
        [Inject(false)]
        ViewService mVS;
        [Inject(false)]
        SGViewFacade mVF;
        [Inject(false)]
        LoopService mLoopService;

        /// <summary>
        /// Player pref key holding the last power value seen; onEnterGame compares it with the
        /// current power to show a rise that happened since it was saved.
        /// </summary>
        const string PLAYER_POWER = "PLAYER_POWER";

        Looper mLooper;

        /// <summary>
        /// These two flags are set by power-related capacity supplier changes and by soldier
        /// pushes; either one makes the next Loop pass request power from the server.
        /// </summary>
        bool mCapacityChanged = false;
        bool mSoldierChanged = false;
        /// <summary>
        /// Set when production changes the count of a soldier item; it only triggers a local
        /// recompute in state 2, with no server request.
        /// </summary>
        bool mLocalSoldierChanged = false;
        /// <summary>
        /// Stops a second rise from opening the power view again; it is reset only when a view with
        /// code POWER closes.
        /// </summary>
        bool powerViewOpened = false;

        /// <summary>
        /// Null while a GetPower request is in flight; the callback fills it and state 1 polls for
        /// it.
        /// </summary>
        ServerResult mGetPowerResult;

        /// <summary>
        /// Loop state: 0 decides whether to request, 1 waits for the reply, 2 applies local soldier
        /// changes and returns to 0.
        /// </summary>
        int mState = 0;

        protected override IEnumerator<Yieldable> Start() {
            // The boot and capacity handlers are registered only when the game DTO carries power
            // data.
            var dto = gameDTOHolder.GameDTO.playerPower;
            if (dto.IsNotNull()) {
                ResetPower(dto);
                mSEG.onBootFinish.AddHandler(() => {
                    UpdateFighterPower();
                }, 0, true);
                CapacityStore.Ins.OnSupplierChanged.AddHandler((source, supplier) => {
                    if (supplier.AboutPower)
                        mCapacityChanged = true;
                });
            }
            mProductionEG.onNumberChanged.AddHandler(OnProductionNumberChanged);
            ListenPush<SoldierAlterDTO>(SoldierAlterDTO._DTOID_, OnPushSoldierAlter);
            mSEG.onViewClosed.AddHandler(() => {
                powerViewOpened = false;
            }).Filter((catcher, viewCode, viewID) => viewCode == "POWER");
            mSEG.onEnterGame.AddHandler(() => {
                if(PrefStore.ForPlayer().GetPref(PLAYER_POWER).IsNotNull()) {
                    Property playerPower = PrefStore.ForPlayer()[PLAYER_POWER];
                    var power = PowerStore.Ins.Power;
                    // Only a rise since the saved value opens the view, e.g. saved 900 and current
                    // 1000 shows 900 to 1000; an equal or lower value does nothing.
                    if((long)playerPower != power && !powerViewOpened && power > (long)playerPower) {
                        powerViewOpened = true;
                        mVF.OpenPower((long)playerPower, power);
                    }
                }

                // Loop starts only after the game is entered; Stop removes this looper.
                mLooper = Looper.ForTime(LoopGroup.NORMAL, 0, 0.5f);
                mLoopService.AddLooper(mLooper.SetAction(Loop));
            }, 0, true);
            yield break;
        }

        protected override void Stop() {
            mLoopService.RemoveLooper(mLooper);
            mLooper = null;
            mProductionEG.onNumberChanged.RemoveHandler(OnProductionNumberChanged);
        }

        /// <summary>
        /// Clears both dictionaries, stores the server total and the per-item single powers from
        /// the DTO; local per-item power must be rebuilt afterwards by UpdateFighterPower.
        /// </summary>
        void ResetPower(PlayerPowerDTO dto) {
            PowerStore.Ins.Inner.Reset(dto.power);
            dto.fighterPowers.Stream().ForEach(i => {
                PowerStore.Ins.Inner.SetSinglePower(i.itemID, i.singlePower);
            });
        }

        /// <summary>
        /// Local power per owned soldier type is its scaled single power times LocalAlterNumber,
        /// e.g. stored 1234 gives 12, times 5 gives 60; each SetLocalPower clears the cached sum so
        /// the next Power read adds all items again.
        /// </summary>
        void UpdateFighterPower() {
            mBarracksService.GetOwnSoldiers().ForEach(i => {
                long power = PowerStore.Ins.GetSinglePower(i.ItemID);
                power *= i.Inner.LocalAlterNumber;
                PowerStore.Ins.Inner.SetLocalPower(i.ItemID, power);
            });
        }

        /// <summary>
        /// Old 1000 and new 1200 saves 1200, triggers onPowerChanged with 200 and opens the view
        /// from 1000 to 1200; new 900 triggers -100 and opens nothing.
        /// </summary>
        void HandlePlayerPowerDTO(PlayerPowerDTO dto) {
            long oldPower = PowerStore.Ins.Power;
            ResetPower(dto);
            UpdateFighterPower();
            long newPower = PowerStore.Ins.Power;
            if(oldPower != newPower) {
                PrefStore.ForPlayer()[PLAYER_POWER] = newPower;
                mPEG.onPowerChanged.Trigger(this, newPower - oldPower);
                if(!powerViewOpened && newPower > oldPower) {
                    powerViewOpened = true;
                    mVF.OpenPower(oldPower, newPower);
                }
            }
        }

        void OnPushSoldierAlter(SoldierAlterDTO dto) {
            mSoldierChanged = true;
        }

        void OnProductionNumberChanged(Producer producer, ProduceTask task) {
            var type = SGItemTypes.ForItemID(task.FirstProduct.ItemID);
            if(type == SGItemType.SOLDIER) {
                mLocalSoldierChanged = true;
            }
        }

        void Loop() {
            // In battle the tick returns without changing state, so a pending step, including
            // waiting for a reply, resumes after battle.
            if (mBattleService.InBattle) return;
            switch(mState) {
            case 0:
                // Flags are cleared before the request, so changes arriving while it is in flight
                // set them again and cause another request on a later pass.
                if(mCapacityChanged || mSoldierChanged) {
                    mCapacityChanged = false;
                    mSoldierChanged = false;
                    // Clearing the previous result makes state 1 wait for this request's callback.
                    mGetPowerResult = null;
                    mPlayerRS.GetPower().SetCallback(result => {
                        mGetPowerResult = result;
                    });
                    mState = 1;
                } else mState = 2;
                break;
            case 1:
                if (mGetPowerResult.IsNotNull()) {
                    // A result that converts to false is dropped and the state still advances, so
                    // power stays as it was until a flag triggers another request.
                    if (mGetPowerResult)
                        HandlePlayerPowerDTO(mGetPowerResult.Response.GetBody<PlayerPowerDTO>());
                    mState = 2;
                }
                break;
            case 2:
                // Production changes only rescale local soldier power from cached single powers
                // and leave the server total untouched; reporting follows the same rules as
                // HandlePlayerPowerDTO.
                if(mLocalSoldierChanged) {
                    mLocalSoldierChanged = false;
                    long oldPower = PowerStore.Ins.Power;
                    UpdateFighterPower();
                    long newPower = PowerStore.Ins.Power;
                    if(oldPower != newPower) {
                        PrefStore.ForPlayer()[PLAYER_POWER] = newPower;
                        mPEG.onPowerChanged.Trigger(this, newPower - oldPower);
                        if(!powerViewOpened && newPower > oldPower) {
                            powerViewOpened = true;
                            mVF.OpenPower(oldPower, newPower);
                        }
                    }
                }
                mState = 0;
                break;
            }
        }
    }

    /// <summary>
    /// Singleton holding the server total and per-item powers; public readers get scaled values,
    /// while writes go through Inner, which exposes the explicitly implemented InnerPowerStore
    /// methods.
    /// </summary>
    public class PowerStore : InnerPowerStore {
        public static PowerStore Ins { get { return ins; } }

        static PowerStore ins = new PowerStore();

        IDictionary<int, long> mLocalPowerDic = new Dictionary<int, long>();
        IDictionary<int, long> mSinglePowerDic = new Dictionary<int, long>();

        /// <summary>
        /// Cached sum of mLocalPowerDic; null marks it stale so Power recomputes it on read.
        /// </summary>
        long? mLocalPower;
        long mServerPower;

        PowerStore() { }

        public InnerPowerStore Inner { get { return this; } }

        /// <summary>
        /// Local sum plus server total divided by 100 with integer truncation: local 50 and server
        /// 12345 give 50 + 123 = 173.
        /// </summary>
        public long Power {
            get {
                if (mLocalPower.IsNull()) {
                    UpdateLocal();
                }
                return mLocalPower.Value + mServerPower / 100;
            }
        }

        /// <summary>
        /// Returns the stored value divided by 100, e.g. 250 gives 2; items never set give 0.
        /// </summary>
        public long GetSinglePower(int itemID) {
            long result;
            if (mSinglePowerDic.TryGetValue(itemID, out result))
                return result / 100;
            return 0;
        }

        void InnerPowerStore.Reset(long power) {
            mLocalPowerDic.Clear();
            mSinglePowerDic.Clear();
            // Set to 0 rather than null because both dictionaries are now empty, so the sum is
            // already known.
            mLocalPower = 0;
            mServerPower = power;
        }

        void InnerPowerStore.SetLocalPower(int itemID, long power) {
            mLocalPowerDic[itemID] = power;
            mLocalPower = null;
        }
        void InnerPowerStore.SetSinglePower(int itemID, long power) {
            mSinglePowerDic[itemID] = power;
        }

        void UpdateLocal() {
            mLocalPower = mLocalPowerDic.Values.Stream().Sum();
        }
    }
}
