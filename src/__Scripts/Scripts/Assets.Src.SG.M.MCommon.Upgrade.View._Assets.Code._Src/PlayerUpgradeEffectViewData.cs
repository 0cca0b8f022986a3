/*
 * Empty view data for the upgrade effect view, whose Init adds no observable values.
 */
namespace Assets.Src.SG.M.MCommon.Upgrade.View{
    using Assets.Src.Core.Framework;

    class PlayerUpgradeEffectViewData : ViewData{
        protected override void Init(){
        }
    }
}
