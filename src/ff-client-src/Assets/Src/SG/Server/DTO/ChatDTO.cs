/*
 * One chat message under contract 11080200: the speaker's identity and display fields, a content
 * type with its text, a list of text attributes, and a long time.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11080200)]
	public class ChatDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long speakerID;
		

		[ProtoExField(2)]
		public string speakerName;
		

		[ProtoExField(3)]
		public int speakerHead;
		

		[ProtoExField(4)]
		public int speakerHeadPendant;
		

		[ProtoExField(5)]
		public int speakerVipLevel;
		

		/// <summary>
		/// speakerType, legionPosition, office and contentType are plain ints, and the DTO applies
		/// no enum or range to them.
		/// </summary>
		[ProtoExField(6)]
		public int speakerType;
		

		[ProtoExField(7)]
		public int legionPosition;
		

		[ProtoExField(8)]
		public int office;
		

		[ProtoExField(9)]
		public int contentType;
		

		[ProtoExField(10)]
		public string content;
		

		[ProtoExField(11)]
		public List<TextAttributeDTO> attributeList;
		

		[ProtoExField(12)]
		public long time;
		

		public ChatDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ChatDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11080200; }
		}
	}
}
