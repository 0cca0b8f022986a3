using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.System.Domain;

namespace Assets.Src.SG.M.MBuilding.Domain {
	/* friend */
	internal class BuildQueue : BasicItem<BuildQueueModel> {
		
//ff @property(create,notnull) : ID::long, BuildingID: long(init), TimeTrigger: TimeTrigger
		private long mID;
//ff gen
		
		public BuildQueue(BuildQueueModel model, long id) : base(model) {
			mID = id;
		}

//ff call
		public override long ID {
			get {
				return mID;
			}
		}
//ff gen
		public long BuildingID { //ff link
			get;
			set;
		}
		public TimeTrigger TimeTrigger { //ff link
			get;
			set;
		}
//ff end
				
		public bool Used {
			get {
				return BuildingID > 0 && TimeTrigger.IsNotNull() && !TimeTrigger.Completed;
			}
		}
	}
}
