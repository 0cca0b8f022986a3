/*
 * Runtime state of one formation slot, wrapping its FormPointModel config. It adds an opened flag
 * that starts false and can only be set to true, through the InnerFormPoint interface reached via
 * Inner.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;
using UnityEngine;

namespace Assets.Src.SG.M.MForm.Domain{
	[CustomLuaClass]
	public class FormPoint : BasicItem<FormPointModel>,InnerFormPoint{
		private bool mOpened;

		public FormPoint(FormPointModel model):base(model){}

		void InnerFormPoint.Open(){
			mOpened = true;
		}

		public InnerFormPoint Inner{
			get{ return this; }
		}

		public override long ID{
			// Reports the item ID as this point's identity.
			get{ return ItemID; }
		}

		public FormIndex Index{
			get{ return Model.Index; }
		}

		public bool Opened{
			get{ return mOpened; }
		}

		public Vector3 AtkPos{
			get{ return Model.AtkPos; }
		}

		public Vector3 DefPos{
			get{ return Model.DefPos; }
		}
	}
}
