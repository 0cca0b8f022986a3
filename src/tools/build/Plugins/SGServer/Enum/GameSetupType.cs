/*
 * Five setup entries numbered 0 to 4; DEFAULT at 0 precedes the four named settings.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum GameSetupType
    {
        DEFAULT = 0,
        BACKGROUND_MUSIC = 1,
        KEYBOARD_MUSIC = 2,
        DISPLAY_BUILD_NAME = 3,
        ENERGY_FULL_NOTICE = 4,
    }
}
