/*
 * Serialized, Lua-exposed award tier: a name and the awards it grants, read through virtual
 * accessors over the serialized fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SLua;
using Assets.Src.SG.Server.DTO;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MColiseum.Domain
{
    [Serializable]
    [CustomLuaClass]
    class ColiseumRankAwardModel
    {
        [SerializeField]
        string name;

        [SerializeField]
        AwardModel[] awards;

        public virtual string Name
        {
            get { return name;  }
        }

        public virtual IList<AwardModel> Awards
        {
            // Exposes the serialized array directly as an IList.
            get { return awards;  }
        }
    }
}
