/*
 * Holds observable values for one capacity entry. UpdateCapacity fills the icon name and value
 * text from AttrData for a given Soldier and copies the name. It sets IsShowAtkRange only when the
 * attribute's format type is ATK_RANGE, and CapacityVisual uses that flag to choose which texts to
 * show.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MCommon.Base;
using FF.Event.Observable;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.Capacity
{
	/// <summary>
	/// View的数据类。View们从外部接受的所有数据都存在这个类中。
	/// 注：与Domain类似，只保存数据，不做业务。只有简单的内部数据根据条件做某些初始化。
	/// 或提供从Models中转换载入的方法
	/// </summary>
	class CapacityVisualViewData : ViewData
	{
		public ObsVal<string> IconName { get; private set; }
		public ObsVal<string> CapacityName { get; private set; }
		public ObsVal<string> CapacityValueStr { get; private set; }
		public ObsVal<Vector3> IconScale { get; private set; }
		public ObsVal<bool> IsShowAtkRange { get; private set; }

		protected override void Init ()
		{
			IconName = NewVal<string>( string.Empty );
			CapacityName = NewVal<string>( string.Empty );
			CapacityValueStr = NewVal < string>( string.Empty );
			// The icon scale starts at a uniform 0.4 and UpdateCapacity never changes it.
			IconScale = NewVal<Vector3>( new Vector3 ( 0.4f, 0.4f, 0.4f ) );
			IsShowAtkRange = NewVal<bool>( false );
		}

		public void UpdateCapacity( AttrData c, Soldier soldier )
		{
			IconName.Value = c.GetIconName( soldier );
			CapacityName.Value = c.Name;
			CapacityValueStr.Value = c.GetContent( soldier );
			IsShowAtkRange.Value = c.FormatType == Base.Domain.AttrFormatType.ATK_RANGE;
		}
	}
}	
