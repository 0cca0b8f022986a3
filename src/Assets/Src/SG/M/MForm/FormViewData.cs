/*
 * Holds the observable state of a formation screen: one point entry per FormIndex value, built
 * once in Init, plus item ID, troop limits, drag and tween flags and the current Form. UpdateForm
 * must run before UpdatePoints, since UpdatePoints reads Form.Value for fighters and the troop
 * cap. UpdateFighters instead resets every point and refills it from another fighter list.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using System.Collections.Generic;
using FF.Event;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MForm.Domain;
using UnityEngine;


namespace Assets.Src.SG.M.MForm
{
	class FormViewData : ViewData
	{

		private ObsDictionary<FormIndex, FormPointViewData> PointDic
		{
			get;
			set;
		}

		public ObsVal<int> ItemID
		{
			get;
			private set;
		}

		public ObsVal<int> TotalMaxTroopsNum
		{
			get;
			private set;
		} //队伍整体带兵数

		public ObsVal<int> MaxTroopsNum
		{
			get;
			private set;
		} //单个队伍带兵数

		public ObsVal<bool> CanDrag
		{
			get;
			private set;
		}

		public ObsVal<Form> Form
		{
			get;
			private set;
		}

		public ObsVal<bool> ShowTween
		{
			get;
			private set;
		}

		protected override void Init ()
		{
			PointDic = NewDic<FormIndex, FormPointViewData> ();
			// Every enum value, INDEX_GEN included, gets an entry with fighter and position index
			// set to itself, so GetPoint finds any FormIndex.
			foreach (FormIndex index in global::System.Enum.GetValues(typeof(FormIndex))) {
				var pvd = NewData<FormPointViewData> ();
				pvd.FighterIndex.Value = index;
				pvd.PosIndex.Value = index;
				PointDic.Add (index, pvd);
			}

			ItemID = NewVal (0);
			TotalMaxTroopsNum = NewVal (0);
			MaxTroopsNum = NewVal (0);
			CanDrag = NewVal (false);
			ShowTween = NewVal(true);
			Form = NewVal<Form> (null);
		}

		public FormPointViewData GetPoint (FormIndex index)
		{
			return PointDic [index];
		}

		public void ResetPosIndexs (ICollection<FormPoint> points)
		{
			// Tweening is off while positions snap back to each point's own index, then turned
			// back on.
			ShowTween.Value = false;
			foreach (FormPoint point in points) {
				var pvd = GetPoint (point.Index);
				pvd.PosIndex.Value = point.Index;
			}
			ShowTween.Value = true;
		}

		public void UpdatePoints (ICollection<FormPoint> points)
		{
			//更新阵型点
			var form = Form.Value;
			var count = 0;
			foreach (FormPoint point in points) {
				var pvd = GetPoint (point.Index);
				pvd.UpdatePoint (point);
				if (!form.HasFighter (point.Index)) {
					pvd.ClearFighter ();
				} else {
					var fighter = form.GetFighter (point.Index);
					pvd.UpdateFighter (fighter, (int)fighter.GetNumber (form.FormType));
				}
				// Closed points and the general slot add no capacity; e.g. five open non-general
				// points with a cap of 300 each give 1500.
				if (point.Opened && point.Index != FormIndex.INDEX_GEN) {
					count ++;
				}
			}
			TotalMaxTroopsNum.Value = form.GetMaxTroopsNum () * count;
		}

		public void UpdateFighter (FormFighter fighter)
		{
			var pvd = GetPoint (fighter.Index);
			pvd.UpdateFighter (fighter, (int)fighter.Number);
		}

		public void UpdateFighters (IList<OtherFormFighter> fighterList)
		{
			PointDic.Values.Stream()
				.ForEach (i => i.Reset ());
			fighterList.Stream ().ForEach (fighter => UpdateFighter (fighter));
		}

		private void UpdateFighter (OtherFormFighter fighter)
		{
			var pvd = GetPoint (fighter.Index);
			pvd.UpdateFighter (fighter);
			// Fighters from another formation are shown at unit scale.
			pvd.BattlerScale.Value = Vector3.one;
		}

		public FormViewData UpdateForm (Assets.Src.SG.M.MForm.Domain.Form form)
		{
			ItemID.Value = form.ItemID;
			MaxTroopsNum.Value = form.GetMaxTroopsNum ();
			Form.Value = form;
			return this;
		}
	}
}
