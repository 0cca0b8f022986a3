/*
 * Syncs the player's prefs with the server in batches. Start first adopts the server copy when its
 * stored edit time is newer than the local one. It then subscribes to pref changes and adds a
 * looper timed by IDLE_SEND_INTERVAL. OnPrefChanged keeps only the latest value per key. Loop
 * sends the collected pairs together with the local edit time.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.System
{
	internal class ClientDBService : BasicService
	{
		[Inject(false)] private SystemEventGroup mSEG;
		[Inject(false)] private ClientDBRemoteService mCDBRS;
		[Inject(false)] private GameDTOHolder gameDTOHolder;
		[Inject(false)] private LoopService mLoopService;
		private Looper mLooper;
		private bool mHasChange;

		private const string K_LAST_EDIT_TIME = "K_LAST_EDIT_TIME";

		private Dictionary<string, Properties.Property> mDataToSend = new Dictionary<string, Properties.Property>();

		private const float IDLE_SEND_INTERVAL = 5f;
		private int mBreakSendCount;
		public ClientDBService()
			: base()
		{
		}


		private void Loop()
		{
			// Sending is held back while changes keep arriving and mBreakSendCount is below 4.
			// Only the forced send resets the count. For example, a change on every tick gives
			// four skipped ticks and then a send on the fifth.
			if (mBreakSendCount < 4)
			{
				if (mHasChange)
				{
					mBreakSendCount++;
					mHasChange = false;
					return;
				}
			}
			else
			{
				mBreakSendCount = 0;
				mHasChange = false;
			}
			if (mDataToSend.IsNotBlank())
			{
				var dto = new DBPairListDTO { pairList = new List<DBPairDTO>() };
				foreach (var i in mDataToSend)
				{
					dto.pairList.Add(new DBPairDTO() { key = i.Key, value = (string)i.Value });
				}
				// The local edit time travels with the batch, so a later Start can compare the
				// server copy with local prefs.
				dto.pairList.Add(new DBPairDTO() { key = K_LAST_EDIT_TIME, value = PrefStore.ForPlayer().LastEditTime.ToString() });
				mCDBRS.PutPairs(dto);
				mDataToSend.Clear();
			}
		}

		protected override IEnumerator<Yieldable> Start()
		{
			var dto = gameDTOHolder.GameDTO.clientDB;
			if (dto.IsNull())
				yield break;
			var ps = new Properties();
			dto.pairList.Stream().ForEach(i => { ps.Set(i.key, (Properties.Property)i.value); });
			if (ps.Has(K_LAST_EDIT_TIME))
			{
				var t = (long)ps[K_LAST_EDIT_TIME];
				// Server prefs replace local ones only when strictly newer. The time key is
				// removed first so it is not stored as an ordinary pref.
				if (t > PrefStore.ForPlayer().LastEditTime)
				{
					ps.Remove(K_LAST_EDIT_TIME);
					PrefStore.ForPlayer().SetPrefs(ps, true);
				}
			}
			PrefStore.ForPlayer().OnPrefChanged.AddHandler(OnPrefChanged, 0, false);
			mLooper = Looper.ForTime(LoopGroup.NORMAL, 0, IDLE_SEND_INTERVAL);
			mLoopService.AddLooper(mLooper.SetAction(Loop));
		}

		protected override void Stop()
		{
			mLoopService.RemoveLooper(mLooper);
			mLooper = null;
			PrefStore.ForPlayer().OnPrefChanged.RemoveHandler(OnPrefChanged);
		}

		private void OnPrefChanged(PrefStore ps, string key, Properties.Property p)
		{
			mDataToSend[key] = p;
			mHasChange = true;
		}
	}
}
