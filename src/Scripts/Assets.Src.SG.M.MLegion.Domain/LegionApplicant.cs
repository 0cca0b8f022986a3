/*
 * Plain record holding a player's ID, name, level and power as public mutable fields.
 */
namespace Assets.Src.SG.M.MLegion.Domain
{
    class LegionApplicant
    {
        public long PlayerID;
        public string Name;
        public int Level;
        public long Power;
    }
}
