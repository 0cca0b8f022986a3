/*
 * Shows the entry name from GameEntryViewData in a single text label.
 */
using Assets.Src.SG.M.MGameEntry.View;
using UnityEngine;
using UnityEngine.UI;

class GameEntryPanel : MonoBehaviour
{
    [UnityEngine.SerializeField]
    Text m_entryNameText;

    public void BindData(GameEntryViewData data)
    {
        m_entryNameText.BindText(data.EntryName);
    }
}
