/*
 * Serializable item model for skills, registered by SkillModule under "SkillModel" and exposed to
 * Lua. Most properties return serialized fields directly, while the nature and skill type strings
 * are converted to enums on every read. Level-dependent values come from formula strings run
 * through LuaUtils with a single "level" variable: maxExpFX gives the experience cap, and each
 * entry of detailFXs gives one argument for the detail description.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Common;
using UnityEngine;

namespace Assets.Src.SG.M.MSkill.Domain
{
    [Serializable(), SLua.CustomLuaClass]
    public class SkillModel : BasicItemModel
    {
        [SerializeField]
        string nature;

        [SerializeField]
        string skillType;

        [SerializeField]
        string detailDesc;

        [SerializeField]
        List<string> detailFXs;

        [SerializeField]
        string maxExpFX;
        
        [SerializeField]
        int costMP;
        
        [SerializeField]
        int addMP;
        
        [SerializeField]
        BattleEffectModel[] effects;

        [SerializeField]
        int interval;
        
        [SerializeField]
        int hitDelay;
       
        [SerializeField]
        bool showNotice;

        public bool IsShowNotice {
            get {
                return showNotice;
            }
        }

        public override Assets.Src.SG.Server.Enum.SGItemType ItemType {
            get {
                return SGItemType.SKILL;
            }
        }

        public SkillNature Nature {
            get {
                return this.nature.ToEnum<SkillNature>();
            }
        }
        
        public SkillType SkillType {
        	get {
        		return this.skillType.ToEnum<SkillType> ();
        	}
        }

        /// <summary>
        /// The formula at index i is evaluated for the level and passed as argument i to
        /// detailDesc.Formatx. For example, two formulas yielding 10 and 2.5 give the arguments 10
        /// and 2.5, in that order. An empty list formats with no arguments.
        /// </summary>
        public string GetDetailDesc (int level)
        {
        	var args = new object[detailFXs.Count];
        	for (int i = 0; i < detailFXs.Count; i++) {
        		args [i] = CountDescValue (detailFXs [i], level);
        	}

        	return detailDesc.Formatx (args);
        }
        
        public int CostMP {
        	get {
        		return costMP;
        	}
        }
        
        public int AddMP {
        	get {
        		return addMP;
        	}
        }
        
        /// <summary>
        /// Exposes the serialized array itself, not a copy.
        /// </summary>
        public IList<BattleEffectModel> Effects {
        	get {
        		return effects;
        	}
        }
        
        public int Interval  {
        	get {
        		return interval;
        	}
        }
        
        public int HitDelay  {
        	get {
        		return hitDelay;
        	}
        }

        public long GetMaxExp (int level)
        {
            return CountMaxExpValue (level);
        }

        private long CountMaxExpValue (int level)
        {
            // The formula is evaluated again on every call, with the level passed in as its only
            // variable.
            return LuaUtils.RunFxGetLong (maxExpFX, new Dictionary<string, object> { { "level", level } }, true);
        }

        private float CountDescValue (string fx, int level)
        {
            return LuaUtils.RunFxGetFloat (fx, new Dictionary<string, object> { { "level", level } }, true);
        }

        public override string ToString ()
        {
            return "(SkillModel -> ItemID : {0}, Name : {1})".Formatx (this.ItemID, this.Name);
        }
    }
}
