/*
 * Holds the two images of a skill notice and exposes their sprites as read-write properties.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 技能何许表现
/// </summary>
class SkillNotice : MonoBehaviour {
	[SerializeField]
	private Image portraitImage;

	[SerializeField]
	private Image skillNameImage;

	public Sprite PortraitSprite {
		get {
			return portraitImage.sprite;
		}
		set{
			portraitImage.sprite = value;
		}
	}

	public Sprite SkillNameSprite{
		get{
			return skillNameImage.sprite;
		}
		set { 
			skillNameImage.sprite = value;
		}
	}
}
