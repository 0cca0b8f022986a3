/*
 * Runs actions on .NET thread-pool threads and records which threads are currently executing one,
 * so KillAll can abort them. Each wrapper adds its thread to the shared set before the action and
 * removes it afterwards, both under a lock on that set. Exceptions from the action are logged and
 * not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Assets.Src.Core.Common
{
	public static class GameThreadPool
	{
		private static HashSet<Thread> threadSet = new HashSet<Thread> ();

		#region ThreadStart

		private class ThreadStart
		{
			public ThreadStart (Action func)
			{
				this.mFunc = func;
			}

			public void Start (object state)
			{
				lock (threadSet) {
					threadSet.Add (Thread.CurrentThread);
				}
				try {
					mFunc ();
				} catch (Exception e) {
					this.Error (e);
				}
				lock (threadSet) {
					threadSet.Remove (Thread.CurrentThread);
				}
				mFunc = null;
			}

			private Action mFunc;
		}

		public static void Run (Action func)
		{
			ThreadStart ts = new ThreadStart (func);
			ThreadPool.QueueUserWorkItem (ts.Start);
		}

		#endregion

		#region ThreadStart<T>

		private class ThreadStart<T>
		{
			public ThreadStart (Action<T> func)
			{
				this.mFunc = func;
			}

			public void Start (object state)
			{
				lock (threadSet) {
					threadSet.Add (Thread.CurrentThread);
				}
				try {
					// The queued state object is cast back to T; Run<T> always passes a T.
					mFunc ((T)state);
				} catch (Exception e) {
					this.Error (e);
				}
				lock (threadSet) {
					threadSet.Remove (Thread.CurrentThread);
				}
				mFunc = null;
			}

			private Action<T> mFunc;
		}

		public static void Run<T> (Action<T> func, T state)
		{
			ThreadStart<T> ts = new ThreadStart<T> (func);
			ThreadPool.QueueUserWorkItem (ts.Start, state);
		}

		#endregion

		public static void KillAll ()
		{
			lock (threadSet) {
				foreach (Thread thread in threadSet) {
					// Only threads still inside an action are in the set, so work that is queued
					// but not yet started is not aborted.
					thread.Abort ();
				}
			}
		}
	}
}
