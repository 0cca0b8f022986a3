/*
 * Serializable data for one guide command: a type string plus one parameter object per command
 * kind, of which each shown command reads only its own. The parameter classes below are serialized
 * holders with read-only properties. Enum-valued fields are kept as strings and converted on each
 * property read. Steps and groups hold arrays of these models, and each command receives one
 * through its constructor.
 */
using System;
using UnityEngine;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MGuide.Domain
{
    [Serializable]
    public class GuideCmdModel
    {
        /// <summary>
        /// Kept as text; Type converts it to GuideCmdType with ToEnum on each read, so its spelling
        /// must match a member of that enum.
        /// </summary>
        [SerializeField]
        private string type;

        /// <summary>
        /// Every parameter slot is present on each model, but the shown commands each read just the
        /// slot for their own kind, e.g. WaitUIClickCmd uses waitUIClickParam and OpenUICmd uses
        /// openUIParam.
        /// </summary>
        [SerializeField]
        private HighlightCmdParam highlightParam;

        [SerializeField]
        private FocusCmdParam focusParam;

        [SerializeField]
        private AssistantCmdParam assistantParam;

        [SerializeField]
        private MoveUICmdParam moveUIParam;

        /// <summary>
        /// Read by WaitUIAppearCmd, which finishes only once the flag named here exists at this
        /// index.
        /// </summary>
        [SerializeField]
        private WaitUIAppearCmdParam waitUIAppearParam;

        /// <summary>
        /// Read by WaitUIVanishCmd, which locates this flag when it starts and waits for that
        /// instance to be disabled.
        /// </summary>
        [SerializeField]
        private WaitUIVanishCmdParam waitUIVanishParam;

        [SerializeField]
        private WaitUIClickCmdParam waitUIClickParam;

        /// <summary>
        /// Read by WaitUICountCmd; unlike the other wait parameters it holds a count instead of an
        /// index.
        /// </summary>
        [SerializeField]
        private WaitUICountParam waitUICountParam;

        [SerializeField]
        private BlackCurtainCmdParam blackCurtainParam;

        [SerializeField]
        private EnableClickCmdParam enableClickParam;

        [SerializeField]
        private AutoGuideCmdParam autoGuideParam;

        /// <summary>
        /// OpenUICmd opens this view code and closes the same code when cancelled.
        /// </summary>
        [SerializeField]
        private OpenUICmdParam openUIParam;

        [SerializeField]
        private CloseUICmdParam closeUIParam;

        /// <summary>
        /// Converted afresh on each access; the enum value is not cached.
        /// </summary>
        public GuideCmdType Type { get { return type.ToEnum<GuideCmdType>(); } }

        public HighlightCmdParam HighlightParam { get { return highlightParam; } }

        public FocusCmdParam FocusParam { get { return focusParam; } }

        public AssistantCmdParam AssistantParam { get { return assistantParam; } }

        public MoveUICmdParam MoveUIParam { get { return moveUIParam; } }

        public WaitUIAppearCmdParam WaitUIAppearParam { get { return waitUIAppearParam; } }

        public WaitUIVanishCmdParam WaitUIVanishParam { get { return waitUIVanishParam; } }

        public WaitUIClickCmdParam WaitUIClickParam { get { return waitUIClickParam; } }

        public WaitUICountParam WaitUICountParam { get { return waitUICountParam; } }

        public BlackCurtainCmdParam BlackCurtainParam { get { return blackCurtainParam; } }

        public EnableClickCmdParam EnableClickParam { get { return enableClickParam; } }

        public AutoGuideCmdParam AutoGuideParam { get { return autoGuideParam; } }

        public OpenUICmdParam OpenUIParam { get { return openUIParam; } }

        public CloseUICmdParam CloseUIParam { get { return closeUIParam; } }
    }

    [Serializable]
    public class BlackCurtainCmdParam
    {
        [SerializeField]
        private bool show;

        public bool Show { get { return show; } }
    }

    [Serializable]
    public class AutoGuideCmdParam
    {
        [SerializeField]
        private string flagName;

        [SerializeField]
        private int index;

        public string FlagName { get { return flagName; } }

        public int Index { get { return index; } }
    }

    [Serializable]
    public class EnableClickCmdParam
    {
        [SerializeField]
        private string flagName;

        [SerializeField]
        private int index;

        public string FlagName { get { return flagName; } }

        public int Index { get { return index; } }
    }

    [Serializable]
    public class HighlightCmdParam
    {
        [SerializeField]
        private string flagName;

        [SerializeField]
        private int index;

        public string FlagName { get { return flagName; } }

        public int Index { get { return index; } }
    }

    /// <summary>
    /// OpenUICmdParam and CloseUICmdParam hold the same single view code field but stay separate
    /// types, one per command slot.
    /// </summary>
    [Serializable]
    public class OpenUICmdParam
    {
        [SerializeField]
        private string viewCode;

        public string ViewCode { get { return viewCode; } }
    }

    [Serializable]
    public class CloseUICmdParam
    {
        [SerializeField]
        private string viewCode;

        public string ViewCode { get { return viewCode; } }
    }

    /// <summary>
    /// Besides the flag name and index that pick the target, holds a position type as text, a
    /// description with its own X and Y values, and a width and height, all returned as stored.
    /// </summary>
    [Serializable]
    public class FocusCmdParam
    {
        [SerializeField]
        private string flagName;

        [SerializeField]
        private int index;
        
        [SerializeField]
        private string posType;

        [SerializeField]
        private string desc;

        [SerializeField]
        private int descX;

        [SerializeField]
        private int descY;

        [SerializeField]
        private int width;

        [SerializeField]
        private int height;

        public string FlagName { get { return flagName; } }

        public int Index { get { return index; } }

        public int Width { get { return width; } }

        public int Height { get { return height; } }

        /// <summary>
        /// Converted on each read, like GuideCmdModel.Type, so posType must spell a GuidePosition
        /// member.
        /// </summary>
        public GuidePosition PosType { get { return posType.ToEnum<GuidePosition>(); } }

        public string Desc { get { return desc; } }

        public int DescX { get { return descX; } }

        public int DescY { get { return descY; } }
    }

    [Serializable]
    public class AssistantCmdParam
    {
        [SerializeField]
        private bool funcOpen;

        [SerializeField]
        private string desc;

        [SerializeField]
        private string funcIconName;

        public bool FuncOpen { get { return funcOpen; } }

        public string Desc { get { return desc; } }

        public string FuncIconName { get { return funcIconName; } }
    }

    [Serializable]
    public class MoveUICmdParam
    {
        [SerializeField]
        private int x;

        [SerializeField]
        private int y;

        public int X { get { return x; } }

        public int Y { get { return y; } }
    }

    [Serializable]
    public class WaitUIAppearCmdParam
    {
        [SerializeField]
        private string flagName;

        [SerializeField]
        private int index;

        public string FlagName { get { return flagName; } }

        public int Index { get { return index; } }
    }

    [Serializable]
    public class WaitUIVanishCmdParam
    {
        [SerializeField]
        private string flagName;

        [SerializeField]
        private int index;

        public string FlagName { get { return flagName; } }

        public int Index { get { return index; } }
    }

    [Serializable]
    public class WaitUIClickCmdParam
    {
        [SerializeField]
        private string flagName;

        [SerializeField]
        private int index;

        public string FlagName { get { return flagName; } }

        public int Index { get { return index; } }
    }

    /// <summary>
    /// WaitUICountCmd compares the number of flags listed under flagName against count with &gt;=.
    /// </summary>
    [Serializable]
    public class WaitUICountParam
    {
        [SerializeField]
        private string flagName;

        [SerializeField]
        private int count;

        public string FlagName { get { return flagName; } }

        public int Count { get { return count; } }
    }
}
