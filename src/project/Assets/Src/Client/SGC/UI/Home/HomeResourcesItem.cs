/*
 * Holds the progress bar that HomePanel binds to each resource entry's data.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

class HomeResourcesItem : MonoBehaviour
{

    public ProgressBarPanel numBar;
}
