/*
 * Serializable main mission model that adds a type string parsed into MainMissionType, a parameter
 * list, a pack alias and a weight, all exposed read-only.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Assets.Src.SG.M.MMission.Domain
{
    [Serializable]
    internal class MainMissionModel : MissionModel
    {
        [SerializeField]
        private string mainMissionType;
        [SerializeField]
        private List<string> paramsList;
        [SerializeField]
        private string packAlias;
        [SerializeField]
        private int weight;

        /// <summary>
        /// Parses the stored string with ToEnum on every read, so the string must name a
        /// MainMissionType value.
        /// </summary>
        public MainMissionType MainMissionType
        {
            get { return CommonExtensions.ToEnum<MainMissionType>(mainMissionType); }
        }

        public List<string> ViewParamsList
        {
            get { return paramsList; }
        }

        public string PackAlias
        {
            get { return packAlias; }
        }

        public int Weight
        {
            get { return weight; }
        }
    }
}
