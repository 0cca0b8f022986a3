/*
 * Wraps a login award model as an item whose ID is the model's ItemID.
 */
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MDailyLogin.Domain
{
	class LoginAward : BasicItem<LoginAwardModel>
	{
		public LoginAward(LoginAwardModel model) : base(model)
		{

		}

		public override long ID
		{
			get { return Model.ItemID; }
		}
	}
}
