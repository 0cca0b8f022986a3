/*
 * View data for one settings row. It holds observable texts, button visibility, the row's setup
 * type and a divider flag. UpdateSettingsDesc rebuilds all of these from a setup type and its
 * current on/off state.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using FF.IOC.Injection;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;


namespace Assets.Src.SG.M.MOptions.View.GameSettings
{
    internal class GameSettingsItemViewData : ViewData
    {
        public ObsVal<string> DescText
        {
            get;
            private set;
        }

        public ObsVal<string> OpenBtnText
        {
            get;
            private set;
        }

        public ObsVal<string> CloseBtnText
        {
            get;
            private set;
        }

        public ObsVal<bool> IsShowOpen
        {
            get;
            private set;
        }

        public ObsVal<bool> IsShowClose
        {
            get;
            private set;
        }

        public ObsVal<GameSetupType> GameSetupType
        {
            get;
            private set;
        }

        public ObsVal<bool> IsShowLine
        {
            get;
            private set;
        }

        protected override void Init()
        {
            // The button labels are read from localization once, at init. Later language changes
            // do not update them.
            OpenBtnText = NewVal((string)Local.Ins["GAME_SETTINGS_OPEN"]);
            CloseBtnText = NewVal((string)Local.Ins["GAME_SETTINGS_CLOSE"]);
            DescText = NewVal(string.Empty);
            IsShowOpen = NewVal(false);
            IsShowClose = NewVal(false);
            // The global:: prefix is needed because this class has a property named GameSetupType
            // that hides the enum type.
            GameSetupType = NewVal(global::Assets.Src.SG.Server.Enum.GameSetupType.DEFAULT);
            IsShowLine = NewVal(false);
        }

        public void UpdateSettingsDesc(GameSetupType type, bool isShowOpen)
        {
            GameSetupType.Value = type;
            // The localization key is "GAME_SETTINGS_" followed by the type's GetName text. For
            // BACKGROUND_MUSIC with GetName giving the enum name, the key is
            // GAME_SETTINGS_BACKGROUND_MUSIC.
            DescText.Value = (string)Local.Ins["GAME_SETTINGS_" + type.GetName()];

            // A green "opened" or red "closed" localized suffix is appended to the description.
            if (isShowOpen)
            {
                DescText.Value = DescText.Value + CommonExtensions.FormatGreen(CommonExtensions.GetLan("GAME_SETTINGS_HAS_OPEN"));
            }
            else
            {
                DescText.Value = DescText.Value + CommonExtensions.FormatRed(CommonExtensions.GetLan("GAME_SETTINGS_HAS_CLOSE"));
            }

            // Only the button that flips the state is shown. An enabled setting shows the close
            // button and hides the open button.
            IsShowOpen.Value = !isShowOpen;
            IsShowClose.Value = isShowOpen;

            // The divider is shown only for DISPLAY_BUILD_NAME and ENERGY_FULL_NOTICE rows.
            IsShowLine.Value = type.IsIn(global::Assets.Src.SG.Server.Enum.GameSetupType.DISPLAY_BUILD_NAME, global::Assets.Src.SG.Server.Enum.GameSetupType.ENERGY_FULL_NOTICE);
        }

    }
}
