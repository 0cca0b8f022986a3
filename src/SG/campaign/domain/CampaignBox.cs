/*
 * Keeps a reward box's fixed settings (star requirement, awards, action type) in a serialized
 * model. A runtime wrapper, keyed by that action type, tracks whether the box can still be
 * claimed, based on server data or a local claim.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MCampaign.Domain {
    class CampaignBox : Keyable<CampaignActionType>{
        public CampaignBox(CampaignBoxModel model) {
            Model = model;
        }

        /// <summary>
        /// The server flag is inverted, so a DTO with gained true leaves the box unclaimable.
        /// CanGain stays false until the first Update.
        /// </summary>
        public void Update(CampaignBoxDTO dto){
            CanGain = !dto.gained;
        }

        public CampaignBoxModel Model { get; private set; }

        public bool CanGain { get; private set; }
        /// <summary>
        /// Called after a successful claim so the box reads as claimed without waiting for fresh
        /// server data.
        /// </summary>
        public void SetGained() {
            CanGain = false;
        }

        public CampaignActionType GetKey() {
            return Model.ActionType;
        }
    }

    [SLua.CustomLuaClassAttribute]
    [global::System.Serializable]
    class CampaignBoxModel {
        [UnityEngine.SerializeField]
        private int star;
        public int Star {
            get { return star; }
        }

        [UnityEngine.SerializeField]
        private AwardModel[] awards;
        public virtual IList<AwardModel> Awards{
            get { return awards; }
        }
        
        [UnityEngine.SerializeField]
        private string actionType;

        /// <summary>
        /// Converted from the serialized string with ToEnum on every read; the result is not
        /// cached.
        /// </summary>
        public CampaignActionType ActionType {
            get { return actionType.ToEnum<CampaignActionType>(); }
        }
    }
}
