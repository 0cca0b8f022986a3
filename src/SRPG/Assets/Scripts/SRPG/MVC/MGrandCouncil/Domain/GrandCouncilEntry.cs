/*
 * Holds one grand council entry as read from JSON by Unity's JsonUtility: serialized fields for
 * the name, open level, texts, view parameters, icon and two enum names. The getters convert on
 * each read: enum names become enums, the demand text is formatted with the open level, and
 * escaped newlines in the content become real ones.
 */
using System;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;
using Assets.Src.SG;
using UnityEngine;

namespace Assets.Src.SG.M.MGrandCouncil.Domain
{
    [Serializable]
    class GrandCouncilEntry
    {
        [SerializeField]
        private string name;
        [SerializeField]
        private int openLevel;
        [SerializeField]
        private string demand;
        [SerializeField]
        private string clickDemandTip;
        [SerializeField]
        private string content;
        [SerializeField]
        private List<string> viewParams;
        [SerializeField]
        private string iconName;
        [SerializeField]
        private string funcPromptType;
        [SerializeField]
        private string resCostType;


        public GrandCouncilEntryType EntryType
        {
            // The first view parameter names the entry type. An empty list throws
            // ArgumentOutOfRangeException here.
            get { return this.viewParams[0].ToEnum<GrandCouncilEntryType>(); }
        }

        public string ViewKey
        {
            get 
            {
                // A missing second view parameter yields an empty key rather than an exception.
                if (viewParams.Count > 1)
                    return viewParams[1];
                else
                    return string.Empty;
            }
        }

        public string Name
        {
            get { return this.name; }
        }

        public int OpenLevel
        {
            get { return this.openLevel; }
        }
        public string Demand
        {
            // openLevel is passed to Formatx, so the demand template can include the required
            // level.
            get { return this.demand.Formatx(this.openLevel); }
        }
        public string ClickDemandTip
        {
            get { return this.clickDemandTip; }
        }
        public string Content
        {
            // A literal backslash-n pair in the stored text becomes a real line break, so A\nB
            // reads as two lines.
            get { return this.content.Replace(@"\n", "\n"); }
        }
        public List<string> ViewParams
        {
            // Returns the stored list itself, so a caller's changes affect EntryType and ViewKey.
            get { return this.viewParams; }
        }

        public string IconName
        {
            get { return this.iconName; }
        }
        public FuncPromptType FuncPromptType
        {
            get { return this.funcPromptType.ToEnum<FuncPromptType>(); }
        }

        public ResourcesType ResCostType
        {
            get { return this.resCostType.ToEnum<ResourcesType>(); }
        }
    }
}
