/*
 * Plays a sound for a battle effect, allowing only one sound at a time per group key; the key is
 * built from the group name, the referring camp and the releaser position. With no group name set,
 * every call plays.
 */
using System.Collections.Generic;
using Assets.Src.SG;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MBattle.Domain;
using FF.Worker;
using UnityEngine;

public class AudioBEA : BEAction {
    [SerializeField]
    private string groupName;
    [SerializeField]
    private SGAudioType audioType = SGAudioType.EFFECT_UI_CLICK_202;

    /// <summary>
    /// Static, so the keys of sounds still playing are shared by every AudioBEA instance; a key
    /// stays in the set until its PlayAudio Yieldable finishes.
    /// </summary>
    private static HashSet<string> groupNameSet = new HashSet<string>();

    protected override IEnumerator<Yieldable> DoExec(BEParam param) {
        //: when is .. many .. process the group 
        DoPlay(param).RunAsJob();
        yield break;
    }

    private IEnumerator<Yieldable> DoPlay(BEParam param) {
        if(AudioService.Ins.IsNotNull()) {
            bool toPlay = true;
            string innerGroupName = groupName;
            if (innerGroupName.IsNotBlank()) {
                innerGroupName = ToInnerGroupName(innerGroupName, param);
                // Add returns false when the key is already present, meaning a sound of that group
                // is still playing, so this one is dropped.
                if (!groupNameSet.Add(innerGroupName)) {
                    toPlay = false;
                }
            }

            if(toPlay) {
                yield return AudioService.Ins.PlayAudio(audioType);
                if (innerGroupName.IsNotBlank()) {
                    groupNameSet.Remove(innerGroupName);
                }
            }
        }
    }

    private string ToInnerGroupName(string groupName, BEParam param) {
        // Builds the key as the group name, then "@", the camp's string form, "&" and the
        // SKILL_R_POS value's string form; that value is Vector2.zero when unset.
        return groupName + "@" + param.ReferCamp + "&" + param.GetValue(BEParamValueKey.SKILL_R_POS, Vector2.zero);
    }
}
