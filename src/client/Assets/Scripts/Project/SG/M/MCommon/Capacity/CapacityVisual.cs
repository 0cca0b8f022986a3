/*
 * Binds a capacity prefab's icon name, icon scale and texts to CapacityVisualViewData. attackRange
 * and capacityValue show the same string. IsShowAtkRange drives attackRange's visibility, while
 * the value and name texts are bound to the same flag through BindUnActive.
 */
using Assets.Src.SG;
using Assets.Src.SG.M.MCommon.Capacity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Prefab FLCapacity .
/// </summary>
class CapacityVisual : MonoBehaviour
{
	public Icon icon;
	public Text capacityName;
	public Text capacityValue;
	public Text attackRange;
	
	public void BindData( CapacityVisualViewData vd )
	{			
		icon.BindName( vd.IconName );
		icon.gameObject.BindScale( vd.IconScale );
		capacityName.BindText( vd.CapacityName );
		capacityValue.BindText( vd.CapacityValueStr );
		attackRange.BindText( vd.CapacityValueStr );
		attackRange.gameObject.BindActive( vd.IsShowAtkRange );
		capacityValue.gameObject.BindUnActive( vd.IsShowAtkRange ); 		
		capacityName.gameObject.BindUnActive( vd.IsShowAtkRange ); 		
	}
}
