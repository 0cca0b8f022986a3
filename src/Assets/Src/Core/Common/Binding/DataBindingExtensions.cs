/*
 * Keeps views in step with observable values. Each Bind method hooks a callback onto an ObsVal's
 * OnChanged event, or onto an ObsList's add, remove and item-changed events, and returns an
 * Unbinder that detaches what it attached. The widget helpers only supply a lambda that writes one
 * property, and they all funnel into the generic Bind overloads, which end in InnerBind. InnerBind
 * runs the callback once right away, so the target shows the current value at bind time. Two-way
 * variants hand off to ObsValBinding objects instead. Callers keep the Unbinder and invoke it when
 * the view is torn down.
 */
using System;
using FF.Event;
using FF.Event.Observable;
using Assets.Src.Core.Common;
using Assets.Src.Core.Common.Observable;
using UnityEngine;
using UnityEngine.UI;
using FF;
using Assets.Src.SG.M.MCommon.Tabbar;
using System.Collections.Generic;
using Assets.Src.SG.M.MIcon;

/// <summary>
/// 把数据变化绑定到视图（类似响应型编程）
/// 因为完全以数据来操控视图层了，所以特殊的操作无法满足需求
/// 数据绑定类接口需要通过继承来拓展
/// </summary>
internal static class DataBindingExtensions
{
	/// <summary>
	/// Undo handle returned by each Bind method. Because it is a delegate, several can be combined
	/// with += and released with one call, as BindAllActive does.
	/// </summary>
	public delegate void Unbinder();

	static Unbinder s_LoginPromptActiveBinder;
	static Unbinder s_LoginPromptDesBinder;

	#region new extesion
	/// <summary>
	/// Bind to text
	/// </summary>
	/// <returns>Unbinder</returns>
	/// <param name="txt">Text.</param>
	/// <param name="value">Value.</param>
	public static Unbinder BindText(this Text txt, ObsVal<string> value)
	{
		// Relies on ObsVal<string> converting implicitly to string when it is assigned to
		// txt.text.
		return Bind(txt, value, (v) =>
		{
			txt.text = v;
		});
	}

	public static Unbinder BindText(this Text txt, ObsVal<int> value)
	{
		return Bind(txt, value, (v) =>
		{
			// Reads v.Value explicitly and formats it with int.ToString, so 42 becomes "42".
			txt.text = v.Value.ToString();
		});
	}

	public static Unbinder BindText<T>(this Text txt, ObsVal<T> value)
	{
		return Bind(txt, value, (v) =>
		{
			// Generic fallback: a null Value shows as an empty string instead of throwing on
			// ToString. Any other value uses its own ToString.
			txt.text = v.Value == null ? string.Empty : v.Value.ToString();
		});
	}

	public static Unbinder BindText(this SGText txt, ObsVal<string> value)
	{
		return Bind(txt, value, (v) =>
		{
			// SGText is updated through its SetText method rather than through a text property.
			txt.SetText(v);
		});
	}
	/// <summary>
	/// Bind the interactable.
	/// </summary>
	/// <param name="btn">Button.</param>
	/// <param name="value">Value.</param>
	public static Unbinder BindInteractable(this Button btn, ObsVal<bool> value)
	{
		return Bind(btn, value, (v) =>
		{
			btn.interactable = v;
		});
	}

	/// <summary>
	/// Bind the canvasGroup interactable.
	/// </summary>
	/// <returns>The interactable.</returns>
	/// <param name="canvasGroup">Canvas group.</param>
	/// <param name="value">Value.</param>
	public static Unbinder BindInteractable(this CanvasGroup canvasGroup, ObsVal<bool> value)
	{
		return Bind(canvasGroup, value, (v) =>
		{
			canvasGroup.interactable = v;
		});
	}

	/// <summary>
	/// Bind the canvasGroup BlocksRaycasts.
	/// </summary>
	/// <returns>The Blocks Raycasts.</returns>
	/// <param name="canvasGroup">Canvas group.</param>
	/// <param name="value">Value.</param>
	public static Unbinder BindBlocksRaycasts(this CanvasGroup canvasGroup, ObsVal<bool> value)
	{
		return Bind(canvasGroup, value, (v) =>
		{
			canvasGroup.blocksRaycasts = v;
		});
	}

	/// <summary>
	/// Bind the position.
	/// </summary>
	/// <returns>The position.</returns>
	/// <param name="go">Go.</param>
	/// <param name="value">Value.</param>
	public static Unbinder BindPosition(this GameObject go, ObsVal<Vector3> value, Space space = Space.Self)
	{
		return Bind(go, value, (v) =>
		{
			// Delegates to UnityExtensions.MoveTo. In Space.Self a RectTransform gets
			// anchoredPosition, which drops z, and any other transform gets localPosition.
			// Space.World sets the world position.
			go.MoveTo(v, space);
		});
	}

	/// <summary>
	/// Bind the active.
	/// </summary>
	/// <returns>The active.</returns>
	/// <param name="go">Go.</param>
	/// <param name="value">Value.</param>
	public static Unbinder BindActive(this GameObject go, ObsVal<bool> value)
	{
		return Bind(go, value, v =>
		{
			go.SetActive(v);
		});
	}

	/// <summary>
	/// Bind the active. 反操作
	/// </summary>
	/// <returns>The active.</returns>
	/// <param name="go">Go.</param>
	/// <param name="value">Value.</param>
	public static Unbinder BindUnActive(this GameObject go, ObsVal<bool> value)
	{
		return Bind(go, value, v =>
		{
			// Inverted: a value of true hides the object and false shows it. This suits something
			// that should appear only while a flag is off.
			go.SetActive(!((bool)v));
		});
	}

	public static Unbinder BindActive(this Component go, ObsVal<bool> value)
	{
		return Bind(go, value, v =>
		{
			// Uses the SetActive<T> extension from UnityExtensions, which toggles the component's
			// whole GameObject, not just the component.
			go.SetActive(v);
		});
	}

	public static Unbinder BindUnActive(this Component go, ObsVal<bool> value)
	{
		return Bind(go, value, v =>
		{
			go.SetActive(!((bool)v));
		});
	}

	public static Unbinder BindSpriteName(this Image img, ObsVal<string> value, bool setNativeSize = false)
	{
		return Bind(img, value, v =>
		{
			// Looks the sprite up by name through SpriteService on every change, so the name must
			// be one that GetIcon resolves.
			img.sprite = SpriteService.Ins.GetIcon(v);
			// Resizing runs after each sprite swap, so the rect follows the native size of each
			// new sprite.
			if (setNativeSize) img.SetNativeSize();
		});
	}

	public static Unbinder BindColor(this Graphic g, ObsVal<Color> value)
	{
		return Bind(g, value, v =>
		{
			// Writes the CanvasRenderer's color rather than Graphic.color, so the Graphic's own
			// color property is left unchanged.
			g.canvasRenderer.SetColor(v);
		});
	}

	public static Unbinder BindAlpha(this CanvasGroup c, ObsVal<float> value)
	{
		return Bind(c, value, v =>
		{
			c.alpha = v;
		});
	}

	/// <summary>
	/// Bind the list.
	/// </summary>
	/// <returns>The list.</returns>
	/// <param name="list">List.</param>
	/// <param name="onAdd">On add.</param>
	/// <param name="onRemove">On remove.</param>
	/// <param name="onChange">On change.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static Unbinder BindList<T>(this ObsList<T> list, Handler<ObsList<T>, int, T> onAdd, Handler<ObsList<T>, int, T> onRemove, Handler<ObsList<T>, int, T> onChange)
	{
		// Only changes made after this call reach the handlers. This method does not call them for
		// items already in the list.
		list.OnAdded.AddHandler(onAdd);
		list.OnRemoved.AddHandler(onRemove);
		list.OnItemChanged.AddHandler(onChange);
		// The Unbinder removes the same delegate instances that were added above.
		return () =>
		{
			list.OnAdded.RemoveHandler(onAdd);
			list.OnRemoved.RemoveHandler(onRemove);
			list.OnItemChanged.RemoveHandler(onChange);
		};
	}

	public static Unbinder BindList<T>(this ObsListObserver<T> self, ObsList<T> list)
	{
		// Each self.OnAdd expression creates a new delegate from the method group. Removal below
		// therefore depends on RemoveHandler matching delegates by equality rather than by
		// reference.
		list.OnAdded.AddHandler(self.OnAdd);
		list.OnRemoved.AddHandler(self.OnRemove);
		list.OnItemChanged.AddHandler(self.OnItemChanged);
		return () =>
		{
			list.OnAdded.RemoveHandler(self.OnAdd);
			list.OnRemoved.RemoveHandler(self.OnRemove);
			list.OnItemChanged.RemoveHandler(self.OnItemChanged);
		};
	}

	/// <summary>
	/// Bind the list to view active.
	/// </summary>
	/// <returns>The all active.</returns>
	/// <param name="list">List.</param>
	/// <param name="data">TabbarContentViewData.</param>
	public static Unbinder BindAllActive(this IList<GameObject> list, TabbarContentViewData data)
	{
		// When IsNotBlank reports false, a no-op Unbinder is returned, so callers can invoke the
		// result without a null check.
		if (list.IsNotBlank())
		{
			Unbinder unbinder = null;
			// Runs before the loop because the loop reads VisibleList[0] through VisibleList[Count
			// - 1]. VisibleList must hold at least that many entries afterwards.
			data.SetPageCount(list.Count);
			for (var i = 0; i < list.Count; i++)
			{
				// Combines each page's Unbinder into one multicast delegate. With three pages,
				// calling the result detaches all three BindActive handlers.
				unbinder += list[i].BindActive(data.VisibleList[i]);
			}
			return unbinder;
		}
		return () => { };
	}

	public static Unbinder BindAllActive(this IList<Component> list, TabbarContentViewData data)
	{
		if (list.IsNotBlank())
		{
			Unbinder unbinder = null;
			data.SetPageCount(list.Count);
			for (var i = 0; i < list.Count; i++)
			{
				// Binds the component's GameObject, so each page is shown or hidden as a whole.
				unbinder += list[i].gameObject.BindActive(data.VisibleList[i]);
			}
			return unbinder;
		}
		return () => { };
	}

	public static Unbinder BindValue(this Slider slider, ObsVal<float> value, bool twoWay = false)
	{
		if (twoWay)
		{
			// Two-way syncing is left to SliderBinding. The one-way branch below only pushes the
			// observable's value into the slider.
			return Bind(slider, value, new SliderBinding(slider));
		}
		else
		{
			return Bind(slider, value, (v) =>
			{
				slider.value = v;
			});
		}
	}

	public static Unbinder BindIsOn(this Toggle toggle, ObsVal<bool> value, bool twoWay = false)
	{
		if (twoWay)
		{
			return Bind(toggle, value, new ToggleBinding(toggle));
		}
		else
		{
			return Bind(toggle, value, (v) =>
			{
				toggle.isOn = v;
			});
		}
	}

	/// <summary>
	/// Unlike the Slider and Toggle overloads, twoWay defaults to true here, so leaving it out
	/// creates a ScrollBarBinding.
	/// </summary>
	public static Unbinder BindValue(this Scrollbar scrollBar, ObsVal<float> value, bool twoWay = true)
	{
		if (twoWay)
		{
			return Bind(scrollBar, value, new ScrollBarBinding(scrollBar));
		}
		else
		{
			return Bind(scrollBar, value, (v) =>
			{
				scrollBar.value = v;
			});
		}
	}

	public static Unbinder BindMinValue(this Slider slider, ObsVal<int> value)
	{
		return Bind(slider, value, (v) =>
		{
			// Slider limits are floats, so the int is converted: 5 becomes 5f.
			slider.minValue = (float)v;
		});
	}

	public static Unbinder BindMaxValue(this Slider slider, ObsVal<int> value)
	{
		return Bind(slider, value, (v) =>
		{
			slider.maxValue = (float)v;
		});
	}

	/// <summary>
	/// One-way copy from otherObsStr into obsStr. It copies once at bind time and again on each
	/// change of otherObsStr, and changes to obsStr do not flow back through this binding.
	/// </summary>
	public static Unbinder BindValue<TValue>(this ObsVal<TValue> obsStr, ObsVal<TValue> otherObsStr)
	{
		return Bind(obsStr, otherObsStr, (v) =>
		{
			// Assigning the ObsVal v to Value relies on ObsVal<TValue> converting implicitly to
			// TValue.
			obsStr.Value = v;
		});
	}

	public static Unbinder BindText(this InputField input, ObsVal<string> value, bool twoWay = false)
	{
		if (twoWay)
		{
			return Bind(input, value, new InputFieldBinding(input));
		}
		else
		{
			return Bind(input, value, (v) =>
			{
				input.text = v;
			});
		}
	}

	public static Unbinder BindInteractable(this InputField input, ObsVal<bool> value)
	{
		return Bind(input, value, (v) =>
		{
			input.interactable = v;
		});
	}
	public static Unbinder BindSpacing(this HorizontalOrVerticalLayoutGroup layoutGroup, ObsVal<float> value)
	{
		return Bind(layoutGroup, value, (v) =>
		{
			layoutGroup.spacing = v;
		});
	}

	public static Unbinder BindSpacing(this GridLayoutGroup layoutGroup, ObsVal<Vector2> value)
	{
		return Bind(layoutGroup, value, (v) =>
		{
			layoutGroup.spacing = v;
		});
	}

	public static Unbinder BindPreferredHeight(this LayoutElement layoutElement, ObsVal<float> value)
	{
		return Bind(layoutElement, value, (v) =>
		{
			layoutElement.preferredHeight = v;
		});
	}

	public static Unbinder BindSizeDelta(this RectTransform transform, ObsVal<Vector2> value)
	{
		return Bind(transform, value, (v) =>
		{
			transform.sizeDelta = v;
		});
	}

	public static Unbinder BindHeight(this RectTransform transform, ObsVal<float> value)
	{
		return Bind(transform, value, (v) =>
		{
			// Keeps the current width and replaces only the height. For example, sizeDelta (200,
			// 50) with a value of 80 becomes (200, 80).
			transform.sizeDelta = new Vector2(transform.sizeDelta.x, v);
		});
	}

	public static Unbinder BindWidth(this RectTransform transform, ObsVal<float> value)
	{
		return Bind(transform, value, (v) =>
		{
			// Mirror of BindHeight: the height is kept and only the width is replaced.
			transform.sizeDelta = new Vector2(v, transform.sizeDelta.y);
		});
	}
	public static Unbinder BindScale(this GameObject obj, ObsVal<Vector3> value)
	{
		return Bind(obj, value, (v) =>
		{
			obj.transform.localScale = v;
		});
	}
	/// <summary>
	/// Pushes the prompt type into the panel's Type property at bind time and on each change.
	/// </summary>
	public static Unbinder BindFuncPromptType(this FuncPromptPanel obj, ObsVal<FuncPromptType> value)
	{
		return Bind(obj, value, (v) =>
		{
			obj.Type = v;
		});
	}
	public static Unbinder BindFuncPromptHideNum(this FuncPromptPanel obj, ObsVal<bool> value)
	{
		return Bind(obj, value, (v) =>
		{
			obj.HideNum = v;
		});
	}
	public static Unbinder BindSpriteLerp(this SpriteLerp spriteLerp, ObsVal<float> value)
	{
		return Bind(spriteLerp, value, (v) =>
		{
			spriteLerp.Lerp = v;
		});
	}
	#endregion

	#region IOV extension (callers that pass the observable through its IOV<T> interface; every IOV<T> is an ObsVal<T>)
	public static Unbinder BindText(this Text txt, IOV<string> value)
	{
		// The cast throws InvalidCastException if the IOV<string> passed in is not an
		// ObsVal<string>.
		return txt.BindText((ObsVal<string>)value);
	}

	public static Unbinder BindActive(this GameObject go, IOV<bool> value)
	{
		return go.BindActive((ObsVal<bool>)value);
	}

	public static Unbinder BindActive(this Component go, IOV<bool> value)
	{
		return go.BindActive((ObsVal<bool>)value);
	}

	public static Unbinder BindSpriteName(this Image img, IOV<string> value, bool setNativeSize = false)
	{
		return img.BindSpriteName((ObsVal<string>)value, setNativeSize);
	}

	/// <summary>
	/// Lets the generic Bind accept an IOV by casting it and calling the ObsVal overload. The same
	/// cast rule applies as in the helpers above.
	/// </summary>
	public static Unbinder Bind<TObj, TVal>(this TObj obj, IOV<TVal> obsVal, System.Action<ObsVal<TVal>> func)
	{
		return obj.Bind(((ObsVal<TVal>)obsVal), func);
	}
	#endregion

	#region old extension
	public static Unbinder Bind<TObj, TVal>(this TObj obj, ObsVal<TVal> obsVal, ObsValBinding<TVal> binding)
	{
		// Unlike InnerBind, this path does not invoke anything once at bind time, so any initial
		// update is up to AddBinding. Unbinding calls the binding's Unbind.
		obsVal.AddBinding(binding);
		return () =>
		{
			binding.Unbind();
		};
	}

	public static Unbinder Bind<TObj, TVal>(this TObj obj, ObsVal<TVal> obsVal, System.Action<ObsVal<TVal>> func)
	{
		// Wraps the Action in a Handler so the Unbinder can later remove this exact instance.
		Handler<ObsVal<TVal>> onChange = source =>
		{
			func.Invoke(source);
		};

		return InnerBind<TObj, TVal>(obj, obsVal, onChange);
	}

	public static Unbinder Bind<TObj, TVal>(this TObj obj, ObsVal<TVal> obsVal, System.Action<ObsVal<TVal>, TObj> func)
	{
		Handler<ObsVal<TVal>> onChange = source =>
		{
			// Passes obj back to the callback, so the lambda can update the target without
			// capturing it.
			func.Invoke(source, obj);
		};

		return InnerBind<TObj, TVal>(obj, obsVal, onChange);
	}

	static Unbinder InnerBind<TObj, TValue>(TObj obj, ObsVal<TValue> obsVal, Handler<ObsVal<TValue>> onChange)
	{
		// The handler is registered first and then invoked with the current value, so the view
		// shows that value at once instead of waiting for a change.
		obsVal.OnChanged.AddHandler(onChange);
		onChange(obsVal);
		return () =>
		{
			// Removes the same onChange instance captured here, so only this one binding is
			// detached.
			obsVal.OnChanged.RemoveHandler(onChange);
		};
	}
	#endregion
}
