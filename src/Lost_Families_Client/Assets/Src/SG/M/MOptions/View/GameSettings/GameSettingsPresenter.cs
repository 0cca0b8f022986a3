/*
 * Drives the game-settings screen. On load it fixes which setup types appear as rows and fills
 * each row from OptionsService's stored state. While the view is active it refreshes all rows
 * whenever onGameSettingsChanged fires. A toggle sends the change to the server and updates the
 * local state right away. The server's confirmation then raises the event that redraws the rows.
 */
using System.Collections.Generic;

using Assets.Src.Core.Framework;
using Assets.Src.Core.Common;
using FF.Event;
using FF.Event.Observable;

using FF.IOC.Injection;
using FF.Worker;

using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MOptions.View.GameSettings
{
    internal class GameSettingsPresenter : Presenter
    {
        [Inject(false)]
        private GameSettingsViewData mViewData;
        [Inject(false)]
        private OptionsService mOptionsService;
        [Inject(false)]
        private OptionsEventGroup mGSEG;
        [Inject(false)]
        private AudioService mAudioService;

        private List<GameSetupType> gameSettingsTypeList;
        private List<GameSetupType> mNoticeSettingTypeList;

        public override void OnViewLoaded(object[] args)
        {
            // Only the two audio settings are listed as rows, and their order here is the order
            // passed to the view data.
            gameSettingsTypeList = new List<GameSetupType>()
            {
                GameSetupType.BACKGROUND_MUSIC,          //游戏背景音乐
                 GameSetupType.KEYBOARD_MUSIC,             //游戏按键音效
            };
          
            // Passed as an empty list, so the notice section gets no rows.
            mNoticeSettingTypeList = new List<GameSetupType>()
            {
                
            };

            UpdateGameSettings();
        }

        public override void OnViewActivated()
        {
            // The handler is added on activation and removed on deactivation, so changes made
            // while the view is inactive are picked up only by the refresh in OnViewLoaded.
            mGSEG.onGameSettingsChanged.AddHandler(OnGameSettingsChangedHandler);
        }

        public override void OnViewDeactivate()
        {
            mGSEG.onGameSettingsChanged.RemoveHandler(OnGameSettingsChangedHandler);
        }

        private void UpdateGameSettings()
        {
            mViewData.UpdateGameSettingsItem(gameSettingsTypeList, UpdateItem);
            mViewData.UpdateNoticeSettingsItem(mNoticeSettingTypeList, UpdateItem);

        }

        private void UpdateItem(GameSettingsItemViewData vd, GameSetupType type)
        {
            // GetGameSettingsState throws if the server never sent this type.
            vd.UpdateSettingsDesc(type, mOptionsService.GetGameSettingsState(type));
        }


        public void ChangeGameSetup(GameSettingsItemViewData vd, bool open)
        {
            GameSetupType type = vd.GameSetupType.Value;
            // Queues the server request. Its success event refreshes the rows, and failure leaves
            // the local value set on the next line.
            mOptionsService.ChangeGameSetup((int)type, open);
            mOptionsService.SetGameSettingsState((GameSetupType)vd.GameSetupType, open);
        }

        private void OnGameSettingsChangedHandler()
        {
            UpdateGameSettings();
        }
    }
}
