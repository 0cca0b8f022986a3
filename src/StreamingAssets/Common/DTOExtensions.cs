/*
 * Extension helpers for server DTOs. ToDTOString flattens a supported DTO into one string by
 * joining its field values with no separators. For list DTOs it calls itself on each element and
 * appends the results in order. Other helpers turn position DTOs into Pos values and wrap an int
 * list in an IntListDTO.
 */
using Assets.Src.SG.Server.DTO;

public static class DTOExtensions
{

	/// <summary>
	/// Type checks run in a fixed order and the first match wins; a DTO of any type not listed
	/// returns an empty string. Values are joined without delimiters, so a PositionDTO with col 1
	/// and row 23 gives "123".
	/// </summary>
	public static string ToDTOString(this Assets.Src.SG.System.DTO dto)
	{
		string s = string.Empty;
		
		if (dto is CostStuffDTO)
		{
			CostStuffDTO res = (CostStuffDTO)dto;
			s = "{0}{1}{2}".Formatx(res.id, res.itemID, res.number);
		}
		else if (dto is DecomposeGoodsListDTO)
		{
			DecomposeGoodsListDTO res = (DecomposeGoodsListDTO)dto;
			foreach(DecomposeGoodsDTO dto1 in res.goodsList) {
				s += dto1.ToDTOString();
			}
		}
		else if (dto is DecomposeGoodsDTO)
		{
			DecomposeGoodsDTO res = (DecomposeGoodsDTO)dto;
			s = "{0}{1}{2}".Formatx(res.id, res.itemID, res.number);
		}
		else if (dto is CostStuffListDTO)
		{
			CostStuffListDTO res = (CostStuffListDTO)dto;
			foreach(CostStuffDTO dto1 in res.goodsList) {
				s += dto1.ToDTOString();
			}
		}
		else if (dto is LegionSettingDTO)
		{
			LegionSettingDTO res = (LegionSettingDTO)dto;
			s = "{0}{1}{2}{3}".Formatx(res.acceptType, res.levelLimit, res.powerLimit, res.notice);
		}
		else if (dto is EmbattledDTO)
		{
			EmbattledDTO res = (EmbattledDTO)dto;
			// The index loop runs only when indexes passes IsNotBlank; otherwise the result stays
			// empty.
			if (res.indexes.IsNotBlank())
			{
				foreach (var dto1 in res.indexes) {
					s += dto1.index;
					s += dto1.fighter;
					s += dto1.number;
				}
			}
		}
		else if (dto is AreaDTO)
		{
			AreaDTO res = (AreaDTO)dto;
			s = "{0}{1}{2}{3}".Formatx(res.ltCol, res.ltRow, res.width, res.height);
		}
		else if (dto is PositionDTO)
		{
			PositionDTO res = (PositionDTO)dto;
			s = "{0}{1}".Formatx(res.col, res.row);
		}
		else if (dto is PositionListDTO)
		{
			PositionListDTO res = (PositionListDTO)dto;
			foreach(PositionDTO dto1 in res.values){
				s += dto1.ToDTOString();
			}
		}
		else if (dto is DBPairListDTO)
		{
			DBPairListDTO res = (DBPairListDTO)dto;

			System.Text.StringBuilder stb = new System.Text.StringBuilder();
			// Each pair is written as key:value with nothing between pairs, so pairs (a,1) and
			// (b,2) give "a:1b:2".
			res.pairList.Stream().ForEach(i => {
					stb.Append(i.key).Append(":").Append(i.value);
				}
			);
			s = stb.ToString();
		}
		else if (dto is DBKeyListDTO)
		{
			DBKeyListDTO res = (DBKeyListDTO)dto;

			System.Text.StringBuilder stb = new System.Text.StringBuilder();
			res.keyList.Stream().ForEach(i => {
					stb.Append(i);
				}
            );
			s = stb.ToString();
		}
		else if (dto is StationSettingListDTO)
		{
			StationSettingListDTO res = (StationSettingListDTO)dto;
			foreach (var dto1 in res.settings) {
				s += dto1.ToDTOString();
			}
		}
		else if (dto is StationSettingDTO)
		{
			StationSettingDTO res = (StationSettingDTO)dto;
			// The station flag is written as 1 or 0, not as True or False.
			s = "{0}{1}{2}".Formatx(res.playerID, res.id, res.station == true ? 1 : 0);
		}
		else if (dto is IntListDTO)
		{
			IntListDTO res = (IntListDTO)dto;
			if (res.values.IsNotBlank())
			{
				foreach (var i in res.values) {
					s += i;
				}
			}
		}
		else if (dto is BuyItemDTO) {
			BuyItemDTO d = (BuyItemDTO)dto;
			// Returns at once instead of assigning s; the result is the same string the shared
			// return would give.
			return "{0}{1}".Formatx(d.itemID, d.num);
		}
		else if (dto is ShoppingCarDTO) {
			ShoppingCarDTO d = (ShoppingCarDTO)dto;
			foreach (BuyItemDTO d1 in d.buyList) {
				s += d1.ToDTOString();
			}
		}

		return s;
	}
	
	public static void DebugDTO(this Assets.Src.SG.System.DTO self)
	{
		
	}

	public static FF.Common.Pos ToPos (this PositionDTO self) {
		// Builds a Pos from the DTO's column and row.
		return FF.Common.Pos.Create(self.col, self.row);
	}

	public static FF.Common.Pos GetPos(this PlaceDTO self) {
		return FF.Common.Pos.Create(self.col, self.row);
	}

	public static IntListDTO FormatToIntListDTO(this System.Collections.Generic.IList<int> values) {
		IntListDTO dto = new IntListDTO();
		// The IntListDTO's values come from Stream().ToList(), cast to List<int>.
		dto.values = (System.Collections.Generic.List<int>)values.Stream().ToList();
		return dto;
	}
}
