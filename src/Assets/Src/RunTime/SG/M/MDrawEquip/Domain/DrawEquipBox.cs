/*
 * Draw-equipment box item wrapping a TreasureBoxModel and keyed by its box type; it also holds the
 * needed times, a quality list and a gap set from outside.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MTreasure.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MDrawEquip.Domain
{
	class DrawEquipBox : BasicItem<TreasureBoxModel>, Keyable<TreasureBoxType>
	{
		public DrawEquipBox(TreasureBoxModel model) : base(model)
		{
		}

		public int NeedTimes { get; private set; }
		public IList<Quality> QualityList { get; private set; }
		public int Gap { get; private set; }

		public override long ID { get { return ItemID; } }

		/// <summary>
		/// Only needTimes is taken from the DTO.
		/// </summary>
		public void UpdateBox(TreasureBoxDTO dto)
		{
			NeedTimes = dto.needTimes;
		}
		public void UpdateQualityList(IList<Quality> list, int gap)
		{
			QualityList = list;
			Gap = gap;
		}

		public TreasureBoxType GetKey() { return Model.BoxType; }
	}
}
