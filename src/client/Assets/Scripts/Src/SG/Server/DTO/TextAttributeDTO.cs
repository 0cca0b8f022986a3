/*
 * One attribute of a text message: an int key plus sixteen sub-record fields, each a Text DTO from
 * this set, tagged 1 to 17. TextContentDTO holds a list of these. Nothing in the class ties the
 * key to a particular sub-record, and any number of them may be set.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11080500)]
	public class TextAttributeDTO :Assets.Src.SG.System.DTO
	{
		public TextAttributeDTO() {}
		
		/// <summary>
		/// DTOID returns _DTOID_, which repeats the contract number 11080500.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11080500;}}
		/// <summary>
		/// Every sub-record field is a reference that stays null on a new object, so readers should
		/// check for null before use.
		/// </summary>
		[ProtoExField(1)]
		public TextPlayerDTO player;
		[ProtoExField(2)]
		public int key;
		[ProtoExField(3)]
		public TextSharePeakednessDTO sharePeakedness;
		[ProtoExField(4)]
		public TextLegionDTO legion;
		[ProtoExField(5)]
		public TextWorldBattleRecordDTO worldBattleRecord;
		[ProtoExField(6)]
		public TextReconnoitreReportDTO reconnoitreReport;
		[ProtoExField(7)]
		public TextVipDTO vip;
		[ProtoExField(8)]
		public TextCapitalSharesDTO capitalShares;
		[ProtoExField(9)]
		public TextBattleResultDTO battleResult;
		/// <summary>
		/// The field is named textTitle, not title, and its tag is 10.
		/// </summary>
		[ProtoExField(10)]
		public TextTitleDTO textTitle;
		[ProtoExField(11)]
		public TextShareMailDTO shareMail;
		[ProtoExField(12)]
		public TextWorldBattleFailDTO worldBattleFail;
		[ProtoExField(13)]
		public TextItemDTO item;
		[ProtoExField(14)]
		public TextNumberDTO number;
		[ProtoExField(15)]
		public TextEscortDTO escort;
		[ProtoExField(16)]
		public TextLegionInviteDTO legionInvite;
		[ProtoExField(17)]
		public TextCapitalWarReportDTO capitalWarReport;
	}
}
