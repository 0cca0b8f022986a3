/*
 * One tile of the overseas background. Size and SetPosition act on its RectTransform, and Clone
 * copies the tile into a container and returns the copy's component.
 */
using UnityEngine;

class OverseasBGPuzzle : MonoBehaviour
{
	//海外背景图单件
	//左上角为原点

	[SerializeField]
	private RectTransform rectTransform;

	public Vector2 Size
	{
		get
		{
			return rectTransform.sizeDelta;
		}
		set
		{
			rectTransform.sizeDelta = value;
		}
	}

	public OverseasBGPuzzle Clone(GameObject container)
	{
		var obj=gameObject.Clone().AddTo(container);

		var obp=obj.GetComponent<OverseasBGPuzzle>();

		return obp;
	}

	public void SetPosition(Vector2 position)
	{
		rectTransform.anchoredPosition = position;
	}
}
