/*
 * Builds an office from its config model and an OfficeDTO, casting the DTO's numeric type ID to
 * OfficeType and handing the DTO's capacity item to CapacityStore.Ins during construction.
 */
using UnityEngine;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MPlayer.Domain.Office
{
	internal class Office : BasicItem<OfficeModel>
	{
		public Office(OfficeModel model, OfficeDTO dto) : base(model)
		{
			this.OfficeType = (OfficeType)dto.typeID;
			CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
		}

		public OfficeType OfficeType { get; private set; }

		public override long ID
		{
			get
			{
				return base.ItemID;
			}
		}
	}
}
