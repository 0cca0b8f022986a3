/*
 * Fills RuinerInfoViewData from a BasicPlayer passed as the first view argument. It sets a
 * name-and-level line, an optional legion line, and the head value as text.
 */
namespace Assets.Src.SG.M.MWorld.View.RuinerInfo
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
    using FF.IOC.Injection;

    class RuinerInfoPresenter : Presenter
    {
        [Inject(false)]
        private RuinerInfoViewData mViewData;

        public RuinerInfoPresenter()
        {
        }

        public override void OnViewLoad(object[] args)
        {
            BasicPlayer bp = (BasicPlayer)args[0];
            mViewData.Name.Value = FFExtensions.Formatx(CommonExtensions.GetLan("WORLD_RUINER_NAME"), bp.Name, bp.Level);
            // Reset first so a player with no legion shows an empty line, not the previous
            // player's legion.
            mViewData.LegionInfo.Value = string.Empty;
            if (FFExtensions.IsNotBlank(bp.LegionName))
            {
                mViewData.LegionInfo.Value = FFExtensions.Formatx(CommonExtensions.GetLan("WORLD_RUINER_LEGION_NAME"), bp.LegionName);
            }
            // Head is stored as text because the view data field is a string.
            mViewData.Head.Value = bp.Head.ToString();
        }
    }
}
