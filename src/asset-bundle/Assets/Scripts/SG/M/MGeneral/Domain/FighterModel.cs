/*
 * Serializable configuration for a general, holding values loaded from serialized fields behind
 * read-only properties. Experience figures are not stored but computed. GetMaxExp and GetFeedExp
 * each build a fresh argument dictionary and pass it, with a stored formula string, to
 * LuaUtils.RunFxGetLong. The nation is kept as a string and converted to the Nation enum on every
 * read.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MGeneral.Domain
{
    [Serializable]
    public class GeneralModel : FighterModel
    {
        /// <summary>
        /// Argument names used for formula evaluation: both formulas receive level, and only the
        /// feed-exp formula also receives star.
        /// </summary>
        const string LUA_PNAME_LEVEL = "level";
        const string LUA_PNAME_STAR = "star";

        [UnityEngine.SerializeField]
        string desc;

        [UnityEngine.SerializeField]
        int initStar;

        [UnityEngine.SerializeField]
        int topLevel;

        [UnityEngine.SerializeField]
        int topStar;

        [UnityEngine.SerializeField]
        string maxExpFX;

        [UnityEngine.SerializeField]
        string nation;

        [UnityEngine.SerializeField]
        string generalFeedExpFX;

        [UnityEngine.SerializeField]
        bool canGainByBox;

        [UnityEngine.SerializeField]
        List<GeneralSkillInfo> skillInfoList;

        public GeneralModel()
        {
        }

        public override SGItemType ItemType { get { return SGItemType.GENERAL; } }

        public string Desc { get { return desc; } }
        
        /// <summary>
        /// ToEnum runs on each access rather than once, so the stored string must name a Nation
        /// member whenever this is read.
        /// </summary>
        public Nation Nation { get { return nation.ToEnum<Nation>(); } }

        public int InitStar { get { return initStar; } }
        public int TopStar { get { return topStar; } }
        public int TopLevel { get { return topLevel; } }

        public bool CanGainByBox { get { return canGainByBox; } }

        public override string AvatarName { get{ return "GeneralAvatar"; } }

        public long GetMaxExp(int level)
        {
            // The max-exp formula gets level as its only argument.
            return CountMaxExpValue(maxExpFX, level);
        }

        public long GetFeedExp(int level, int star)
        {
            return CountFeedExpValue(level, star);
        }

        public List<GeneralSkillInfo> SkillInfoList { get { return skillInfoList; } }

        long CountMaxExpValue(string fx, int level)
        {
            // A new dictionary per call keeps evaluations from sharing arguments.
            var args = new Dictionary<string, object>();
            args.Add(LUA_PNAME_LEVEL, level);
            return LuaUtils.RunFxGetLong(fx, args, true);
        }

        long CountFeedExpValue(int level, int star)
        {
            var args = new Dictionary<string, object>();
            args.Add(LUA_PNAME_LEVEL, level);
            args.Add(LUA_PNAME_STAR, star);
            // Unlike CountMaxExpValue, this reads its formula from the field directly instead of
            // taking it as a parameter.
            return LuaUtils.RunFxGetLong(generalFeedExpFX, args, true);
        }

    }
}
