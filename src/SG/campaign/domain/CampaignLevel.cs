/*
 * Runtime state of one campaign level: stars, progress state and screen position, alongside its
 * static model. It starts locked, takes stars and state from server DTOs, and gets its position
 * from the service at start-up.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using UnityEngine;
namespace Assets.Src.SG.M.MCampaign.Domain {
    class CampaignLevel : BasicItem<CampaignLevelModel>, Keyable<int>{
        public CampaignLevel(CampaignLevelModel model)
            : base(model) {
                State = GameLevelsState.LOCK;
        }

        public int Star { get; private set; }

        /// <summary>
        /// Any state other than LOCK counts as opened.
        /// </summary>
        public bool Opened {
            get {
                return !State.Equals(GameLevelsState.LOCK);
            }
        }

        /// <summary>
        /// Both AWARDED and PASS count as passed; any other non-LOCK state counts only as opened.
        /// </summary>
        public bool Passed {
            get {
                return State.Equals(GameLevelsState.AWARDED) || State.Equals(GameLevelsState.PASS);
            }
        }

        public Vector3 Pos { get; private set; }

        public GameLevelsState State { get; private set; }

        public void Update(CampaignLevelsDTO dto){
            Star = dto.star;
            // The numeric state is cast directly to GameLevelsState.
            State = (GameLevelsState)dto.state;
        }

        public void UpdatePos(Vector3 v) {
            Pos = v;
        }

        int Keyable<int>.GetKey() {
            return ItemID;
        }

        public override long ID {
            get { return ItemID; }
        }
    }
}
