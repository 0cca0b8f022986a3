/*
 * A serialized per-skill entry in a general's configuration, holding the unlock level, skill alias
 * and unlock text. Model is a plain settable property rather than a serialized field, so code must
 * assign it.
 */
using System;
using Assets.Src.SG.M.MSkill.Domain;
using UnityEngine;

namespace Assets.Src.SG.M.MGeneral.Domain
{
    [Serializable]
    public class GeneralSkillInfo
    {
        [UnityEngine.SerializeField]
        int unlockLevel;

        [UnityEngine.SerializeField]
        string skillAlias;

        [UnityEngine.SerializeField]
        string unlockDesc;

        public GeneralSkillInfo()
        {
        }

        public int UnlockLevel { get { return unlockLevel; } }
        public string SkillAlias { get { return skillAlias; } }
        public SkillModel Model { get; set; }
        public string UnlockDesc { get { return unlockDesc; } }
    }
}
