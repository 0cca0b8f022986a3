/*
 * Serialized config for one gift tier. It holds the tier's type, the progress value a bag's
 * CurrValue must reach (ExpectValue, backed by expectNum), and a gain description. GiftBag reads
 * ExpectValue in IsFinish and CountCanGain.
 */
using System;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.Domain.Gift
{
	[Serializable]
	[CustomLuaClass]
    internal class GiftModel : BasicItemModel
	{
		[SerializeField]
		private string type;

		[SerializeField]
		private int expectNum;

		[SerializeField]
		private string gainDesc;


		public GiftModel()
		{

		}

		public GiftType Type
		{
			get
			{
				return type.ToEnum<GiftType>();
			}
		}

		public int ExpectValue
		{
			get
			{
				return expectNum;
			}
		}

		public string GainDesc
		{
			get
			{
				// A blank gainDesc is returned as String.Empty rather than passed through as
				// stored.
				if(gainDesc.IsStrNotBlank())
				{
					return gainDesc;
				}
				return String.Empty;
			}
		}

		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.GIFT;
			}
		}
	}
}
