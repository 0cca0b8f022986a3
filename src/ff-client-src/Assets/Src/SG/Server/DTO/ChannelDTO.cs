/*
 * A chat channel snapshot under contract 11080300: a list of ChatDTO messages plus a long time
 * value.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11080300)]
	public class ChannelDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<ChatDTO> chatList;
		

		/// <summary>
		/// Separate from the per-message time that each ChatDTO carries.
		/// </summary>
		[ProtoExField(2)]
		public long time;
		

		public ChannelDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ChannelDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11080300; }
		}
	}
}
