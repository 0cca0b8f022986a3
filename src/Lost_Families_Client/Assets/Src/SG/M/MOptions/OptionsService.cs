/*
 * Holds the player's game settings and avatar-head state and sends changes to the server. Start
 * fills a settings map from the game DTO and a head map from item models, then waits for boot to
 * finish to apply the saved audio preferences. Each public change method starts a JobCenter job.
 * The job yields a LeaderRemoteService call and, only on success, updates local state and raises
 * an OptionsEventGroup event. Audio is driven by two player preferences: together they define
 * AudioService's mute strategy for the "bgm" group and for all other sounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using static Assets.Src.SG.System.ServerService;
using Assets.Src.Core.Framework;

using FF.Event;
using FF.Event.Observable;

using FF.IOC.Injection;
using FF.Worker;

using Assets.Src.Core.Common;
using FF.IOC;

using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MOptions.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MPlayer.Domain;

namespace Assets.Src.SG.M.MOptions
{

    internal class OptionsService : MCommon.Base.BasicService
    {
        #region 直接注入的对象

        [Inject(false)]
        private System.GameDTOHolder gameDTOHolder;
        [Inject(false)]
        private LeaderRemoteService mLRS;
        [Inject(false)]
        private OptionsEventGroup mGSEG;
        [Inject(false)]
        private System.SystemEventGroup mSEG;
        [Inject(false)]
        private System.ItemService mItemService;
        [Inject(false)]
        private PlayerService mPlayerService;
        [Inject(false)]
        private System.AudioService mAudioService;

        #endregion

        #region 非直接注入对象

        /// <summary>
        /// Maps each setup type to its on/off state. It is filled in Start and overwritten by local
        /// changes and by server replies.
        /// </summary>
        private IDictionary<GameSetupType, bool> gameSettingMap;

        /// <summary>
        /// Heads keyed by ItemID. The opened flags inside are set by DoGetHeadList.
        /// </summary>
        private IDictionary<int, Head> mHeadMap;

        #endregion

        protected override IEnumerator<Yieldable> Start()
        {
            gameSettingMap = new Dictionary<GameSetupType, bool>();
            mHeadMap = new Dictionary<int, Head>();

            // A null setup list leaves the settings map empty, and GetGameSettingsState then
            // throws for any type.
            GameSetupListDTO gameSetupListDTO = gameDTOHolder.GameDTO.setupList;
            if (gameSetupListDTO.IsNotNull())
            {
                gameSetupListDTO.setupList.Stream().ForEach(delegate(GameSetupDTO dto)
                {
                    // The raw typeID is cast straight to the enum. If a typeID appears twice, the
                    // later entry wins.
                    GameSetupType key = (GameSetupType)dto.typeID;
                    gameSettingMap[key] = dto.open;
                });
            }

            // This replaces the empty dictionary created above. Heads are sorted with Compare
            // before they are keyed by ItemID.
            mHeadMap = mItemService.GetItemModels<HeadModel>(SGItemType.HEAD, null).Stream().Map((i) => {
                return new Head(i);
                }).Sort(Compare).ToDic((i) => {
                    return i.ItemID;
                });

            // The saved audio preferences are applied only after boot finishes, not during Start.
            mSEG.onBootFinish.AddHandler(OnBootFinishHandler, 0, true);
            yield break;
        }

        /// <summary>
        /// Orders heads by the HeadClassify enum value first, then by ItemID. For example, two
        /// heads of the same classify with IDs 3 and 7 give -4, so ID 3 comes first.
        /// </summary>
        private int Compare(Head a, Head b)
        {
            if (a.Model.HeadClassify == b.Model.HeadClassify)
            {
                return a.ItemID - b.ItemID;
            }

            return (int)a.Model.HeadClassify - (int)b.Model.HeadClassify;
        }

        #region 声音设置
        private const string BGM_AUDIO_OPEN = "BGM_AUDIO_OPEN";

        private const string NOT_BGM_AUDIO_OPEN = "NOT_BGM_AUDIO_OPEN";

        private void OnBootFinishHandler()
        {
            // Both audio preferences default to on the first time a player has none stored.
            if (PrefStore.ForPlayer().GetPref(BGM_AUDIO_OPEN).IsNull())
            {
                PrefStore.ForPlayer()[BGM_AUDIO_OPEN] = true;
            }

            if (PrefStore.ForPlayer().GetPref(NOT_BGM_AUDIO_OPEN).IsNull())
            {
                PrefStore.ForPlayer()[NOT_BGM_AUDIO_OPEN] = true;
            }

            // CheckAudio is called for each key in turn. The second call replaces the mute
            // strategy set by the first, but it reads the BGM preference back from PrefStore, so
            // both settings stay in force.
            CheckAudio(BGM_AUDIO_OPEN, Convert.ToBoolean(PrefStore.ForPlayer()[BGM_AUDIO_OPEN].Value));
            CheckAudio(NOT_BGM_AUDIO_OPEN, Convert.ToBoolean(PrefStore.ForPlayer()[NOT_BGM_AUDIO_OPEN].Value));
        }
        #endregion

        protected override void Stop()
        {
        }

        #region 接口函数

        public void ChangeGameSetup(int typeID, bool open)
        {
            JobCenter.Ins.RunJob(DoChangeGameSetup(typeID, open));
        }

        public IList<Head> GetHeadList(HeadType type, HeadClassify classify)
        {
            return mHeadMap.Values.Stream().Filter((i) => { return i.Model.HeadType == type && i.Model.HeadClassify == classify; }).ToList();
        }

        public bool GetGameSettingsState(GameSetupType type)
        {
            // Throws KeyNotFoundException if the type was never in the server's setup list or set
            // locally.
            return gameSettingMap[type];
        }

        public void SetGameSettingsState(GameSetupType type, bool open)
        {
            // The map is updated at once, before any server reply.
            gameSettingMap[type] = open;
            
            // Only the two music types affect audio. BACKGROUND_MUSIC maps to the BGM preference
            // key and KEYBOARD_MUSIC to the non-BGM key.
            if (type.IsIn(GameSetupType.BACKGROUND_MUSIC, GameSetupType.KEYBOARD_MUSIC))
            {
                string boot = BGM_AUDIO_OPEN;
                if (type == GameSetupType.KEYBOARD_MUSIC)
                {
                    boot = NOT_BGM_AUDIO_OPEN;
                }
                CheckAudio(boot, open);
            }
        }

        /// <summary>
        /// Installs a mute strategy. Audio in the "bgm" group is muted when the BGM preference is
        /// off, and all other audio is muted when the non-BGM preference is off. The value passed
        /// in is captured for the key being changed, and the other key is read from PrefStore on
        /// every call. For example, CheckAudio(BGM_AUDIO_OPEN, false) mutes bgm and mutes other
        /// sounds only if the stored non-BGM preference is false. Any other key only stores the
        /// preference.
        /// </summary>
        private void CheckAudio(string str, bool open)
        {
            if (str == BGM_AUDIO_OPEN)
            {
                mAudioService.MuteStrategy = (audio) =>
                {
                    return audio.Group == "bgm" ? !open : !Convert.ToBoolean(PrefStore.ForPlayer()[NOT_BGM_AUDIO_OPEN].Value);
                };
            }

            if (str == NOT_BGM_AUDIO_OPEN)
            {
                mAudioService.MuteStrategy = (audio) =>
                {
                    return audio.Group == "bgm" ? !Convert.ToBoolean(PrefStore.ForPlayer()[BGM_AUDIO_OPEN].Value) : !open;
                };
            }

            // The preference is stored after the strategy is installed. The strategy reads the
            // other key, never this one, so the order holds.
            PrefStore.ForPlayer()[str] = open;
        }

        private IEnumerator<Yieldable> DoChangeGameSetup(int typeID, bool open)
        {
            ServerResult result = mLRS.ChangeGameSetup(typeID, open);
            yield return result;

            // On failure nothing changes here. A value already set through SetGameSettingsState
            // stays.
            if (result.Succeed)
            {
                GameSetupDTO data = result.Response.GetBody<GameSetupDTO>();
                // The server's reply, not the requested value, becomes the stored state before
                // listeners are told.
                gameSettingMap[(GameSetupType)data.typeID] = data.open;
                mGSEG.onGameSettingsChanged.Trigger(this, (GameSetupType)data.typeID);
            }
        }

        public void GetHeadList()
        {
            JobCenter.Ins.RunJob(DoGetHeadList());
        }

        private IEnumerator<Yieldable> DoGetHeadList()
        {
            ServerResult result = mLRS.GetHeadList();
            yield return result;

            if (result.Succeed)
            {
                HeadListDTO data = result.Response.GetBody<HeadListDTO>();             
                // Heads whose IDs are in the head list or the pendant list are marked opened. IDs
                // missing from mHeadMap are skipped, and heads are never closed here.
                data.headList.ForEach((i) => {
                    Head head;
                    if (mHeadMap.TryGetValue(i, out head))
                    {
                        head.Inner.UpdateState(true);
                    }
                });
                data.headPendant.ForEach((i) => {
                    Head head;
                    if (mHeadMap.TryGetValue(i, out head))
                    {
                        head.Inner.UpdateState(true);
                    }
                });

                // Raised only after both lists are applied, so handlers see the final opened
                // flags.
                mGSEG.onGetHeadSucc.Trigger(this);
            }
        }

        public void ChangeHead(int headID)
        {
            JobCenter.Ins.RunJob(DoChangeHead(headID));
        }

        private IEnumerator<Yieldable> DoChangeHead(int headID)
        {
            // The player's head ID changes only after the server accepts the request.
            ServerResult result = mLRS.ChangeHead(headID);
            yield return result;

            if (result.Succeed)
            {
                ((InnerPlayer)mPlayerService.Player).SetHeadID(headID);
                mGSEG.onHeadChanged.Trigger(this, headID);
            }
        }

        public void ChangeHeadPendant(int pendantID)
        {
            JobCenter.Ins.RunJob(DoChangeHeadPendant(pendantID));
        }

        private IEnumerator<Yieldable> DoChangeHeadPendant(int pendantID)
        {
            // On success the player's pendant ID is set, and onHeadChanged is raised with the
            // pendant ID.
            ServerResult result = mLRS.ChangeHeadPendant(pendantID);
            yield return result;

            if (result.Succeed)
            {
                ((InnerPlayer)mPlayerService.Player).SetHeadPendantID(pendantID);
                mGSEG.onHeadChanged.Trigger(this, pendantID);
            }
        }

        #endregion

    }
}
