/*
 * Places a tappable award icon. Its catcher carries the view data, and each Position change makes
 * the item fully opaque and moves it to that position.
 */
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using System;
using FF.Event;
using UnityEngine;
using UnityEngine.UI;

/**
 * 领取主城银币元宝的按钮
 */
class ImperialAwardItem : MonoBehaviour
{
	#region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UIImperialAwardItem.cs

    [SerializeField]Image icon;

    [SerializeField]UIEventCatcher iconCatcher;

    public void BindData(ImperialAwardItemViewData viewData)
    {
      this.iconCatcher.Data = (object) viewData;
      // A CanvasGroup must be on this GameObject; without one, the alpha assignment throws.
      this.gameObject.Bind<GameObject, Vector2>((IOV<Vector2>) viewData.Position, (Action<ObsVal<Vector2>>) (position => {
        ((Component) this).GetComponent<CanvasGroup>().alpha = 1f;
        this.gameObject.MoveTo(position.Value, Space.Self);
      }));
    }
    #endregion
	
	public void ClickHanlder(){
	}
}
