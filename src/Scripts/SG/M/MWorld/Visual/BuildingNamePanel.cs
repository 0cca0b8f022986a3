/*
 * Holds the name label shown over a building. BuildingVisual clones it, writes name, level, level
 * visibility and state through these properties, and reads Level and State back to decide when to
 * play the upgrade effect.
 */
using UnityEngine;
using UnityEngine.UI;

using FF.Unity;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.System.Visual;

internal class BuildingNamePanel : MonoBehaviour 
{
	[SerializeField] private Text nameText;
    [SerializeField] private GameObject levelLabel;
    [SerializeField] private Text levelText;

    private BuildingState mState;

    public bool IsShowLevel
    {
        // activeInHierarchy is false while any parent is inactive, even after the setter has
        // turned the label on.
        get { return levelLabel.activeInHierarchy; }
        set { levelLabel.SetActive(value); }
    }

    public string BuildingName
    {
        get { return nameText.text; }
        set { nameText.text = value; }
    }

    public int Level
    {
        get 
        {
            int level;

            // The level is parsed back from the label text, so an empty or non-numeric label reads
            // as 0, as it does before the first write.
            if (int.TryParse(levelText.text, out level))
            {
                return level;
            }
            else
            {
                return 0;
            }
        }
        set 
        {
            levelText.text = value.ToString();
        }
    }

    public BuildingState State
    {
        get { return mState; }
        set { mState = value; }    
    }
}
