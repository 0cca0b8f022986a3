/*
 * Holds editor-assigned references to two cloud objects for the battle loading view; it defines no
 * behaviour of its own.
 */
using UnityEngine;

internal class BattleLoadingPanel : MonoBehaviour
{
    public GameObject cloud1;
    public GameObject cloud2;
}
