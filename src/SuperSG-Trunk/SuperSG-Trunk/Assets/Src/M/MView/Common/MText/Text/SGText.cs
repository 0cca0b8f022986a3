using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Assets.Src.SG.M.MIcon;

public class SGText : Text, IPointerClickHandler {
	[Serializable]
	public class HrefClickEvent : UnityEvent<string> {
	}

	// Class used to store corresponding text information for Href markers
	private class HrefInfo {
		public int startIndex;
		public int endIndex;
		public string name;
		public readonly List<Rect> boxes = new List<Rect>();
	}
	
	private static readonly Regex s_Regex = new Regex(@"<quad name=(.+?) size=(\d*\.?\d+%?) width=(\d*\.?\d+%?) />", RegexOptions.Singleline);
	private static readonly StringBuilder s_TextBuilder = new StringBuilder();
	private static readonly Regex s_HrefRegex = new Regex(@"<a href=([^>\n\s]+)>(.*?)(</a>)", RegexOptions.Singleline);

	private string m_OriginText;

	// List of all Image components that contain icons
	 private readonly List<Image> m_ImagesPool = new List<Image>();
	// List of Image components currently displayed
	 private readonly IList<Image> m_ImagesList = new List<Image>();
	// List of generated mesh data
	 private readonly IList<UIVertex> m_VertList = new List<UIVertex>();
	// List of index node indices called by icons in vertex data
	 private readonly List<int> m_ImagesVertexIndex = new List<int>();
	// List of all link text within
	 private readonly List<HrefInfo> m_HrefInfos = new List<HrefInfo>();

	[SerializeField]
	private HrefClickEvent m_OnHrefClick = new HrefClickEvent();

	public override void SetVerticesDirty() {
		base.SetVerticesDirty();
		UpdateQuadImage();
	}
	
 	// Based on the regularity to obtain the picture of the node, update the list
	protected  void UpdateQuadImage() {

		if (m_OriginText.IsBlank()) {
			return;
		}

		m_ImagesVertexIndex.Clear();

		foreach (Match match in s_Regex.Matches(text)) {

			var picIndex = match.Index;
			// Because each picture is entirely completed by four characters
			// So calculate the last character of each picture index node position
			var endIndex = picIndex * 4 + 3;
			m_ImagesVertexIndex.Add(endIndex);

			// Clear Image component not in use
			m_ImagesPool.RemoveAll(img => img == null);
			// Create picture if the current image node is not enough
			if (m_ImagesPool.Count == 0) {
				GetComponentsInChildren<Image>(m_ImagesPool);
			}
			if (m_ImagesVertexIndex.Count > m_ImagesPool.Count) {
				var resources = new DefaultControls.Resources();
				var go = DefaultControls.CreateImage(resources);
				go.layer = gameObject.layer;
				var rt = go.transform as RectTransform;
				if (rt) {
					rt.SetParent(rectTransform);
					rt.localPosition = Vector3.zero;
					rt.localRotation = Quaternion.identity;
					rt.localScale = Vector3.one;
					rt.anchorMin = gameObject.GetRectTrans().anchorMin;
					rt.anchorMax = gameObject.GetRectTrans().anchorMin;
					rt.pivot = gameObject.GetRectTrans().pivot;
				}
				m_ImagesPool.Add(go.GetComponent<Image>());
			}
			
			// Get the node attribute (size, width, name) where the icon is currently located
			var spriteName = match.Groups[1].Value;
			var size = float.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
			var image = m_ImagesPool[m_ImagesVertexIndex.Count - 1];

			if (image.sprite == null || image.sprite.name != spriteName) {
				image.sprite = SpriteService.Ins.GetIcon(spriteName);
			}

			image.rectTransform.sizeDelta = new Vector2(size, size);
			image.enabled = true;
		}

		// Hide the remaining non- "used"  Image components
		for (int i = m_ImagesVertexIndex.Count; i < m_ImagesPool.Count; i++) {
			if (m_ImagesPool[i]) {
				m_ImagesPool[i].enabled = false;
			}
		}
	}
	
	// Modify the grid vertex
	protected override void OnPopulateMesh(VertexHelper toFill) {
		
		base.OnPopulateMesh(toFill);
		m_ImagesList.Clear();
		m_VertList.Clear();
		var vert = new UIVertex();

		// Re-turn the position of the picture (only for text and picture levels, not overall alignment)
		for (int i = 0; i < m_ImagesVertexIndex.Count; i++) {
			var endIndex = m_ImagesVertexIndex[i];
			RectTransform rt = m_ImagesPool[i].rectTransform;
			var size = rt.sizeDelta;
			if (endIndex < toFill.currentVertCount) {
				// Get the last vertex coordinate
				toFill.PopulateUIVertex(ref vert, endIndex);
				// Add a picture to the picture list that is currently rendered
				m_ImagesList.Add(m_ImagesPool[i]);
				// Record this UIVertex for the next Update function to modify its next coordinates
				m_VertList.Add(vert);
				// Gets the coordinates of the first vertex
				toFill.PopulateUIVertex(ref vert, endIndex - 3);
				// Because an image is represented by four characters
				// Therefore, the first vertex coordinate of the first character can be regarded as the coordinate of this picture
				var pos = vert.position;

				// Since the position of the image is based on the lower left corner of the pictured character,
				// Therefore, it is necessary to modify the four vertex positions of the character to the lower left corner coordinates of the picture.
				// After that, the offset function of Pivot will move it to the mid-point of the RectTransform position of the Image, 
				// This is the position of the picture.
				for (int j = endIndex, m = endIndex - 3; j > m; j--) {
					toFill.PopulateUIVertex(ref vert, endIndex);
					vert.position = pos;
					toFill.SetUIVertex(vert, j);
				}
			}
		}

		if (m_ImagesVertexIndex.Count != 0) {
			m_ImagesVertexIndex.Clear();
		}

		// Re-calculate and add the sensitive area of the link text
		foreach (var href in m_HrefInfos) {
			href.boxes.Clear();
			if (href.startIndex >= toFill.currentVertCount) {
				continue;
			}

			toFill.PopulateUIVertex(ref vert, href.startIndex);
			var pos = vert.position;
			var bounds = new Bounds(pos, Vector3.zero);
			for (int i = href.startIndex, m = href.endIndex; i < m; i++) {
				// Prevent beyond the scope of the array
				if (i >= toFill.currentVertCount) {
					break;
				}

				toFill.PopulateUIVertex(ref vert, i);
				pos = vert.position;
				if (pos.x < bounds.min.x) {
					// The smallest is x
					// It is considered a new line, leaving the previous line of rectangular sensing area into the List
					href.boxes.Add(new Rect(bounds.min, bounds.size));
					bounds = new Bounds(pos, Vector3.zero);
				} else {
					bounds.Encapsulate(pos); // Expansion bounds
				}
			}
			// Add the last rectangular sensing area (there is not a new line)
			href.boxes.Add(new Rect(bounds.min, bounds.size));
		}

	}

	void Update() {
		RectTransform rt = gameObject.GetRectTrans();
		for (int i = 0; i < m_VertList.Count; i ++) {
			UIVertex vert = m_VertList[i];
			if (vert.position.x < 0 ||
   			    vert.position.x > rt.rect.width) {
				m_VertList.Clear();
				m_ImagesList.Clear();
				SetText(m_OriginText);
				return;
			}
		}
		for (int i = 0; i < m_ImagesList.Count; i++) {
			Image img = m_ImagesList[i];
			RectTransform imgRt = img.rectTransform;
			Vector2 size = imgRt.sizeDelta;
			UIVertex vert = m_VertList[i];
			try {
				if (imgRt.pivot == Vector2.one) {
					float x = vert.position.x;

					if (x > 0) {
						x = -size.x;
					}
					
					if (i > 0) {
						UIVertex lastVert = m_VertList[i - 1];
						if (lastVert.position.y - 5 < vert.position.y && vert.position.y < lastVert.position.y + 5) {
							if (x < m_ImagesList[i-1].rectTransform.anchoredPosition.x) {
								var pos = m_ImagesList[i-1].rectTransform.anchoredPosition;
								x = pos.x - size.x;
							}
						} 
					} 
					imgRt.anchoredPosition = new Vector2(x + size.x, vert.position.y + fontSize - 2);
				} else if (imgRt.pivot == Vector2.up) {
					float x = vert.position.x;
					if (x < 0) {
						x = 0;
					}

					// Position within the control
					if (i > 0) {
						UIVertex lastVert = m_VertList[i - 1];
						// Image and the word in the same row
						if (lastVert.position.y - 5 < vert.position.y && vert.position.y < lastVert.position.y + 5) {
							if (x < m_ImagesList[i-1].rectTransform.anchoredPosition.x + size.x) {
								x = m_ImagesList[i - 1].rectTransform.anchoredPosition.x + size.x;
							}
						}
					}
					imgRt.anchoredPosition = new Vector2(x, vert.position.y + fontSize - 2);
				} else {
					imgRt.anchoredPosition = new Vector2(vert.position.x + size.x / 2, vert.position.y + size.y / 2);
				}
			} catch (Exception) {
				continue;
			}
		}
		m_ImagesList.Clear();
		m_VertList.Clear();
	}

	public HrefClickEvent onHrefClick {
		get { return m_OnHrefClick; }
		set { m_OnHrefClick = value; }
	}

	public void SetText(string originText) {
		m_OriginText = originText;
		AnalyseText();
	}

	protected  void AnalyseText() {
		s_TextBuilder.Length = 0;
		m_HrefInfos.Clear();
		var indexText = 0;
		foreach (Match match in s_HrefRegex.Matches(m_OriginText)) {
			var showit = match.Index -indexText;
			s_TextBuilder.Append(m_OriginText.Substring(indexText,showit));
			var group = match.Groups[1];
			var hrefInfo = new HrefInfo {
				startIndex = s_TextBuilder.Length * 4, // Because each character in the text will correspond to four vertices, so here is multiplied by four
				endIndex = (s_TextBuilder.Length + match.Groups[2].Length - 1) * 4 + 3,
				name = group.Value
			};
			m_HrefInfos.Add(hrefInfo);
			s_TextBuilder.Append(match.Groups[2].Value);
			indexText = match.Index + match.Length;

		}
		s_TextBuilder.Append(m_OriginText.Substring(indexText,m_OriginText.Length-indexText));
		text = s_TextBuilder.ToString();
	}

	public void OnPointerClick(PointerEventData eventData) {
		Vector2 lp;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out lp);
		foreach (var hrefInfo in m_HrefInfos) {
			var boxes = hrefInfo.boxes;
			for (var i = 0; i < boxes.Count; ++i) {
				if (boxes[i].Contains(lp)) {
					m_OnHrefClick.Invoke(hrefInfo.name);
					return;
				}
			}
		}
	}
}
