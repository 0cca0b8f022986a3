/*
 * Fills the level-up summary panel: old and new values for player level, troop count, leadership
 * level and equipment level, with description texts for the last three, plus a new content text.
 * Every field is bound from the matching PlayerUpgradeContentViewData property with BindText.
 */
using Assets.Src.SG.M.MPlayer.View;
using UnityEngine;
using UnityEngine.UI;

internal class PlayerUpgradeContentPanel : MonoBehaviour
{ 
    [SerializeField]private Text oldLevelText;            // 升级之后的等级变化
	[SerializeField]private Text newLevelText;
				
	[SerializeField]private Text troopsNumDescText;	      // troops的描述
	[SerializeField]private Text oldTroopsNumText;	      // 升级前的Troops
	[SerializeField]private Text newTroopsNumText;
		
	[SerializeField]private Text leaderShipLVDescText;    // LeaderShip的描述
	[SerializeField]private Text oldLeaderShipLVText;
	[SerializeField]private Text newLeaderShipLVText;
				
	[SerializeField]private Text equipLVDescText;         // Equip的描述
	[SerializeField]private Text oldEquipLVText;	
	[SerializeField]private Text newEquipLVText;

	[SerializeField]private Text newContentText;         // 新增内容
	[SerializeField]private Image newContentImg;

	public void BindData(PlayerUpgradeContentViewData vd)
	{
		oldLevelText.BindText(vd.OldLevel);				
		newLevelText.BindText(vd.NewLevel);				
		troopsNumDescText.BindText(vd.TroopsNumDesc);	    
		oldTroopsNumText.BindText(vd.OldTroopsNum);	    
		newTroopsNumText.BindText(vd.NewTroopsNum);
		leaderShipLVDescText.BindText(vd.LeaderShipLVDesc);    
		oldLeaderShipLVText.BindText(vd.OldLeaderShipLV);    
		newLeaderShipLVText.BindText(vd.NewLeaderShipLV);
		equipLVDescText.BindText(vd.EquipLVDesc);         
		oldEquipLVText.BindText(vd.OldEquipLV);	    
		newEquipLVText.BindText(vd.NewEquipLV);
		newContentText.BindText(vd.NewContent);
		// Only the image's visibility follows ShowNewContent. newContentText is bound whether or
		// not that flag is set.
		newContentImg.BindActive(vd.ShowNewContent);
	}
}
