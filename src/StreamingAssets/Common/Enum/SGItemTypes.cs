/*
 * Derives an item's type by truncating its ID to whole millions, so 3012345 becomes 3000000; an
 * undefined type throws ArgumentException.
 */
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.DTO;

using System;

static class SGItemTypes {
	
	public static SGItemType ForItemID (int itemID) {
		int type = itemID / 1000000 * 1000000;
		if (Enum.IsDefined(typeof(SGItemType), type)) {
			return (SGItemType)type;
		}
		throw new ArgumentException("不存在该itemID的itemType, ItemID:" + itemID);
	}
}
