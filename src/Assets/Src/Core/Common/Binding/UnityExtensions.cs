/*
 * Chainable Unity helpers for moving, parenting, scaling, ordering, cloning and destroying
 * GameObjects and their RectTransforms. Most return the object they act on, so calls can be strung
 * together. Component overloads forward to the GameObject versions through comp.gameObject. With
 * Space.Self, position helpers use anchoredPosition for a RectTransform and localPosition
 * otherwise; with Space.World they use the world position. A sprite-animation helper plays a
 * FFUISpriteAnime and hides it when its round ends.
 */
using FF.Event;
using Assets.Src.Core.Common;
using Assets.Src.SG.System.Visual;
using FF.Unity.Visula;
using UnityEngine;
using UnityEngine.UI;
using FF;

internal static class UnityExtensions
{
	#region object
	public static YieldableWWW AsYieldable(this WWW www)
	{
		return new YieldableWWW(www);
	}

	public static YieldableAsyncOperation<T> AsYieldable<T>(this T ao) where T : AsyncOperation
	{
		return new YieldableAsyncOperation<T>(ao);
	}

	/// <summary>
	/// A keepLocal of true passes worldPositionStays as false. The local position, rotation and
	/// scale are kept and the world pose follows the new parent. A value of false keeps the world
	/// pose instead.
	/// </summary>
	public static GameObject AddTo(this GameObject go, GameObject parent, bool keepLocal = true)
	{
		//只能设置父节点
		go.transform.SetParent(parent.transform, !keepLocal);
		return go;
	}
	public static T AddGOTo<T>(this T self, GameObject parent, bool keepLocal = true) where T : Component
	{
		self.gameObject.AddTo(parent, keepLocal);
		return self;
	}
	public static GameObject RemoveSelf(this GameObject go)
	{
		// Detaches the object to the scene root. SetParent's default keeps its world position.
		go.transform.SetParent(null);
		return go;
	}
	public static GameObject GetChildAt(this GameObject go, int index)
	{
		return go.transform.GetChild(index).gameObject;
	}
	public static int GetChildCount(this GameObject go)
	{
		return go.transform.childCount;
	}
	public static GameObject ResetPosition(this GameObject go, Space space = Space.Self)
	{
		if (space == Space.Self)
		{
			var trans = go.transform;
			// A RectTransform is placed by anchoredPosition, which is measured from its anchors.
			// Zeroing it puts the pivot on the anchor reference point rather than at the parent's
			// origin.
			if (trans is RectTransform)
			{
				((RectTransform)trans).anchoredPosition = Vector2.zero;
			}
			else
			{
				trans.localPosition = Vector3.zero;
			}
		}
		else
		{
			go.transform.position = Vector3.zero;
		}
		return go;
	}
	public static GameObject MoveTo(this GameObject go, RectTransform rectTrans, Space space = Space.Self)
	{
		// In Space.Self, go must carry a RectTransform because tf is used directly. Space.World
		// uses transform.position and ignores tf.
		var tf = go.GetRectTrans();
		if (space == Space.Self)
		{
			tf.anchoredPosition = rectTrans.anchoredPosition;
		}
		else
		{
			go.transform.position = rectTrans.position;
		}
		return go;
	}
	public static GameObject MoveTo(this GameObject go, Vector3 dest, Space space = Space.Self)
	{
		if (space == Space.Self)
		{
			var trans = go.transform;
			// anchoredPosition is a Vector2, so z is dropped: dest (10, 20, 5) gives
			// anchoredPosition (10, 20).
			if (trans is RectTransform)
			{
				((RectTransform)trans).anchoredPosition = dest;
			}
			else
			{
				trans.localPosition = dest;
			}
		}
		else
		{
			go.transform.position = dest;
		}
		return go;
	}

	public static RectTransform MoveTo(this RectTransform trans, Vector2 dest)
	{
		trans.anchoredPosition = dest;
		return trans;
	}

	public static RectTransform MoveXTo(this RectTransform trans, float x)
	{
		// Keeps the current y: anchoredPosition (5, 7) moved to x 30 becomes (30, 7).
		Vector2 dest = new Vector2(x, trans.anchoredPosition.y);
		return MoveTo(trans, dest);
	}

	public static RectTransform MoveYTo(this RectTransform trans, float y)
	{
		Vector2 dest = new Vector2(trans.anchoredPosition.x, y);
		return MoveTo(trans, dest);
	}

	public static T MoveGOTo<T>(this T self, Vector3 dest, Space space = Space.Self) where T : Component
	{
		self.gameObject.MoveTo(dest, space);
		return self;
	}
	public static GameObject Offset(this GameObject go, Vector3 dest, Space space = Space.Self)
	{
		if (space == Space.Self)
		{
			// Adds to localPosition even for a RectTransform, unlike MoveTo, which uses
			// anchoredPosition.
			go.transform.localPosition += dest;
		}
		else
		{
			go.transform.position += dest;
		}
		return go;
	}
	public static GameObject SetScale(this GameObject go, Vector3 s)
	{
		go.transform.localScale = s;
		return go;
	}
	public static GameObject ResetScale(this GameObject go)
	{
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static T ResetScale<T>(this T trans) where T : Transform
	{
		trans.localScale = Vector3.one;
		return trans;
	}

	public static GameObject ReversalX(this GameObject go)
	{
		var trans = go.transform;
		var scale = trans.localScale;
		// Forces x negative instead of toggling it, so repeated calls keep the object mirrored:
		// both 2 and -2 become -2.
		scale.x = -Mathf.Abs(scale.x);
		trans.localScale = scale;
		return go;
	}
	public static RectTransform SetSizeDelta(this RectTransform rect, float x, float y)
	{
		rect.sizeDelta = new Vector2(x, y);
		return rect;
	}
	public static RectTransform SetSizeDeltaX(this RectTransform rect, float x)
	{
		rect.sizeDelta = new Vector2(x, rect.sizeDelta.y);
		return rect;
	}
	public static RectTransform SetSizeDeltaY(this RectTransform rect, float y)
	{
		rect.sizeDelta = new Vector2(rect.sizeDelta.x, y);
		return rect;
	}
	public static GameObject GetParent(this GameObject go)
	{
		var parent = go.transform.parent;
		// Returns null for a root object that has no parent.
		if (parent.IsNotNull())
			return parent.gameObject;
		return null;
	}
	public static RectTransform GetRectTrans(this GameObject go)
	{
		return go.GetComponent<RectTransform>();
	}
	public static RectTransform GetRectTrans(this Component comp)
	{
		return comp.gameObject.GetRectTrans();
	}
	public static GameObject ToBottom(this GameObject go)
	{
		// In a UI canvas the first sibling is drawn first, so the object ends up behind its
		// siblings. ToTop does the opposite.
		go.transform.SetAsFirstSibling();
		return go;
	}
	public static GameObject ToTop(this GameObject go)
	{
		go.transform.SetAsLastSibling();
		return go;
	}
	public static GameObject ToIndex(this GameObject go, int index)
	{
		go.transform.SetSiblingIndex(index);
		return go;
	}
	public static T ToIndex<T>(this T comp, int index) where T : Component
	{
		comp.gameObject.ToIndex(index);
		return comp;
	}
	public static int GetIndex(this GameObject go)
	{
		return go.transform.GetSiblingIndex();
	}
	public static int GetIndex(this Component comp)
	{
		return comp.gameObject.GetIndex();
	}
	public static GameObject Clone(this GameObject go)
	{
		// A null go is reported through FFExtensions.Error before instantiating.
		if (go.IsNull())
		{
			FFExtensions.Error(go, "实例化GameObject为空");
		}
		return GameObject.Instantiate(go);
	}

	public static T Clone<T>(this T self) where T : Component
	{
		// Copies the component's whole GameObject and returns the T found on the copy's root.
		return GameObject.Instantiate(self.gameObject).GetComponent<T>();
	}

	public static void Back(this GameObject go)
	{
		// Unity's Destroy takes effect at the end of the current frame, so go stays usable until
		// then.
		GameObject.Destroy(go);
	}
	

	public static UIVisualElement GetVisualElement(this GameObject go)
	{
		return go.GetComponent<UIVisualElement>();
	}

	public static UIVisualElement GetVisualElement(this Component com)
	{
		return com.gameObject.GetVisualElement();
	}

	public static UIEventCatcher GetUIEventCatcher(this GameObject go)
	{
		// Adds the catcher only when it is missing, so repeated calls reuse one component.
		if (!go.HasUIEventCatcher())
		{
			go.AddComponent<UIEventCatcher>();
		}
		return go.GetComponent<UIEventCatcher>();
	}

	public static UIEventCatcher GetUIEventCatcher(this Component comp)
	{
		return comp.gameObject.GetUIEventCatcher();
	}

	public static bool HasUIEventCatcher(this GameObject go)
	{
		return go.GetComponent<UIEventCatcher>().IsNotNull();
	}
	public static T SetActive<T>(this T com, bool value) where T : Component
	{
		com.gameObject.SetActive(value);
		return com;
	}

	#endregion

	#region frame sprite
	public static FFUISpriteAnime PlayAndAutoCloseAnime(this FFUISpriteAnime self, bool stop = true)
	{
		// Acts when the animation is idle or when a restart is forced. With stop false and the
		// animation already playing, nothing changes.
		if (!self.Playing || stop)
		{
			if (stop)
			{
				// With stop true it halts and then calls Play(0f) to start over. With stop false
				// it calls a plain Play().
				self.Stop();
				self.Play(0f);
			}
			else
			{
				self.Play();
			}

			self.SetActive(true);
			// At the next round end, the handler clears every OnRoundEnd handler, including any
			// added elsewhere, and then hides the animation, so one round is shown.
			self.OnRoundEnd.AddHandler(() =>
				{
					self.OnRoundEnd.RemoveAllHandlers();
					self.SetActive(false);
				});
		}
		return self;
	}

    /// <summary>
    /// 把2d图片旋转到一个度
    /// </summary>
    /// <param name="self"></param>
    /// <param name="angle"></param>
    public static void Angle2DTo(this RectTransform self, float angle)
    {
        // eulerAngles is in world space, and x and y are zeroed. An angle of 90 ends with a world
        // rotation of (0, 0, 90), whatever the parent's rotation.
        self.eulerAngles = new Vector3(0, 0, angle);
    }
	#endregion
}
