/*
 * Drives the appoint view for one member. UpdateInfo stores the target member, fills the prompt
 * text and enables all three transfer flags. Appoint must come after it, because it sends the
 * stored member's ID to LegionService and then closes the view.
 */
using FF.Event;
using FF.IOC.Injection;
using FF.Pool;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MLegion.View{
	internal class LegionArrangePresenter : Presenter{
		[Inject(false)]
		private LegionArrangeViewData mLAVD;

		[Inject(false)]
		private LegionService mLS;

		private LegionMember member;
		public LegionArrangePresenter() {

		}

		public void UpdateInfo(LegionMember member){
			this.member = member;
			mLAVD.Info.Value = "LEGION_LEGIONARRANGEVIEW_INFO".GetLan().Formatx(member.Name);
			mLAVD.CanTransfer1.Value = true;
			mLAVD.CanTransfer2.Value = true;
			mLAVD.CanTransfer3.Value = true;
		}

		public void Appoint(LegionPosition position){
			mLS.Appoint(member.PlayerID, position);
			CloseView();
		}
	}
}
