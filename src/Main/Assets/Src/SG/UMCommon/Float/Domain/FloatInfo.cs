/*
 * Carries the settings for one floating message: type and position default to WORD and MIDDLE,
 * while text, icon and item name start null.
 */
namespace Assets.Src.SG.M.MCommon.Float.Domain
{
    class FloatInfo
    {
        public FloatInfo()
        {
            FloatType = FloatType.WORD;
            PosType = FloatPosition.MIDDLE;
        }

        public FloatType FloatType { get; set; }

        public FloatPosition PosType { get; set; }

        public string Desc { get; set; }

        public string IconName { get; set; }

        public string ItemName { get; set; }
    }
}
