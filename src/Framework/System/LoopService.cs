/*
 * Drives a list of Looper objects from the per-frame Unity update registered in Start, calling
 * each looper's Update only while its group is enabled. Adds and removes are queued and applied
 * after the loop over the list, so a looper may add or remove loopers from inside its own update
 * without changing the list being walked. Events from the injected event group turn the NORMAL
 * group off on reload, restart or disconnect, and back on once a game has loaded. Stop unregisters
 * the update and every handler and empties all three lists.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Base;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using FF.Unity.Worker;

namespace Assets.Src.SG.System {

    internal class LoopService : BasicService {

        [Inject( false )]
        private SystemEventGroup mSEG;

        /// <summary>
        /// Defaults to false, so NORMAL loopers stay idle until onLoadedGame fires, while SYSTEM
        /// starts enabled.
        /// </summary>
        private bool mNormalGroupEnabled;

        private List<Looper> mLoopers = new List<Looper>();
        private List<Looper> mLoopersToAdd = new List<Looper>();
        private List<Looper> mLoopersToRemove = new List<Looper>();
        private bool mSystemGroupEnabled = true;

        public LoopService():base() {}

        public void AddLooper(Looper looper) {
			mLoopersToAdd.Add( looper );
			// OnAdd runs at once, but the looper is first updated only on the frame after the
			// queue is merged into mLoopers.
			looper.OnAdd();
        }

        public void RemoveLooper(Looper looper) {
			// The looper is still updated in the next pass before it is removed, but OnRemove has
			// already cleared its running flag, so its action will not fire.
			mLoopersToRemove.Add( looper );
			looper.OnRemove();
        }

		public bool GetEnable( LoopGroup group ) {
			switch( group ) {
			case LoopGroup.SYSTEM:return mSystemGroupEnabled;
			case LoopGroup.NORMAL:return mNormalGroupEnabled;
			}
			return false;
		}

		public void SetEnable( LoopGroup group, bool enable ) {
			switch( group ) {
			case LoopGroup.SYSTEM:mSystemGroupEnabled = enable;break;
			case LoopGroup.NORMAL:mNormalGroupEnabled = enable;break;
			}
		}

        private void OnUpdate() {
			// The count is read once, so loopers merged later in this call are not updated until
			// the next frame.
			int count = mLoopers.Count;
			if( count > 0 ) {
				Looper looper;
				for(int i=0;i<count;i++){
					looper = mLoopers[i];
					// Any group other than SYSTEM is governed by the NORMAL flag.
					if( looper.Group == LoopGroup.SYSTEM ) {
						if( mSystemGroupEnabled ) looper.Update();
					}else{
						if( mNormalGroupEnabled ) looper.Update();
					}
				}
			}
			// Adds are merged before removes, so a looper queued for both in the same frame ends
			// up absent.
			if( mLoopersToAdd.Count > 0 ) {
				mLoopers.AddRange( mLoopersToAdd );
				// LooperComparer orders by descending Priority; priorities 1, 5, 3 become 5, 3, 1.
				mLoopers.Sort( LooperComparer );
				mLoopersToAdd.Clear();
			}
			count = mLoopersToRemove.Count;
			if( count > 0 ) {
				for( int i = 0; i < count; i++ ) {
					// List.Remove deletes only the first match, so a looper queued for adding
					// twice keeps one entry after one removal.
					mLoopers.Remove( mLoopersToRemove[ i ] );
				}
				mLoopersToRemove.Clear();
			}
        }

        private void OnReloadGame() {
            SetEnable(LoopGroup.NORMAL, false);
        }

        private void OnLoadedGame() {
            SetEnable(LoopGroup.NORMAL, true);
        }

        private void OnNetStateChanged( NetService ns ) {
            // Reconnecting does not re-enable NORMAL; that waits for onLoadedGame.
            if( !ns.Connected ) {
                SetEnable( LoopGroup.NORMAL, false );
            }
        }

        private void OnRestartGame() {
            SetEnable( LoopGroup.NORMAL, false );
        }

        protected override IEnumerator<Yieldable> Start() {
            UnityUpdater.Ins.AddOnUpdate( OnUpdate );

            mSEG.onReloadGame.AddHandler( OnReloadGame );
            mSEG.onRestartGame.AddHandler( OnRestartGame );
            mSEG.onLoadedGame.AddHandler( OnLoadedGame );
            mSEG.onNetStateChanged.AddHandler( OnNetStateChanged );

            yield break;
        }

        protected override void Stop() {
            UnityUpdater.Ins.RemoveOnUpdate( OnUpdate );
            mSEG.onReloadGame.RemoveHandler( OnReloadGame );
            mSEG.onRestartGame.RemoveHandler( OnRestartGame );
            mSEG.onLoadedGame.RemoveHandler( OnLoadedGame );
            mSEG.onNetStateChanged.RemoveHandler( OnNetStateChanged );

            mLoopers.Clear();
            mLoopersToAdd.Clear();
            mLoopersToRemove.Clear();
        }
        
        private int LooperComparer(Looper a,Looper b){
            return b.Priority - a.Priority;
        }
    }
}
