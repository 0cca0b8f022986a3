/*
 * Holds the lock popup's description as an observable string, starting from the localized
 * COMMON_LOCK_DESC text.
 */
using FF.Event.Observable;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MCommon.Lock.View {
    internal class CommonLockViewData : ViewData {
        public ObsVal<string> LockDesc { get; private set; }

        protected override void Init() {
            LockDesc = this.NewVal<string>("COMMON_LOCK_DESC".GetLan());
        }
    }
}
