namespace Assets.Src.Core.Framework.Domain
{
    public enum CapValueType
    {
        BASE = 0, //initialize
        INC = 1, //add
        INC_PCT = 2, //add percent
        RED = 3, //reduce 
        RED_PCT = 4, //reduce percent
        INC_EFF = 5, //add percent effect
        RED_EFF = 6, //reduce percent effect
    }
}
