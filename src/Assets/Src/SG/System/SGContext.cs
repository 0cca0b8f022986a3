/*
 * Process-wide context that owns the root injector, the job workers and the ordered lists of
 * system and ordinary modules. Init must run first, on the thread that will be treated as MAIN.
 * Dispose tears down jobs and the injector and clears the singleton, so the next call to Ins
 * builds a new context.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using FF;
using FF.IOC;
using FF.Event;
using FF.IOC.Binding;
using FF.Worker;
using FF.Unity.Worker;

namespace Assets.Src.SG.System
{
	internal sealed class SGContext
	{
		private static SGContext ins;

		private Injector mGlobalInjector;

		private List<BasicModule> mSystemModules = new List<BasicModule> ();
		private List<BasicModule> mModules = new List<BasicModule> ();

		private SGContext()
		{

		}


		public static SGContext Ins
		{
			get
			{
				// Created lazily on first access. After Dispose clears ins, the next call to Ins
				// returns a new, uninitialised context.
				if(FFExtensions.IsNull(ins))
				{
					ins = new SGContext ();
				}
				return ins;
			}


		}


		public IList<BasicModule> Modules
		{
			get
			{
				return mModules;
			}
		}

		public IList<BasicModule> SystemModules
		{
			get
			{
				return mSystemModules;
			}
		}


        public Injector GlobalInjector
        {
            get
            {
                return mGlobalInjector;
            }
        }


		public void Init()
		{
			InjectorContext context = FFIOC.CreateContext ();
			mGlobalInjector = FFIOC.CreateInjector (context, null);

			// MAIN is tied to the calling thread's id, and ASSISTANT is a ThreadWorkerDriver.
			UnityWorkerDriver mainDriver = new UnityWorkerDriver("MAIN", global::System.Threading.Thread.CurrentThread.ManagedThreadId);
			ThreadWorkerDriver assistantDriver = new ThreadWorkerDriver("ASSISTANT", 50);

			JobCenter.Ins.Init (mainDriver, new WorkerDriver[] { assistantDriver });

			IOCModule ioc = IOCModule.Create ();
			// Binding itself lets injected objects receive this context. The Injector binding uses
			// context scope, unlike the two global bindings.
			ioc.Bind<SGContext>().ToObject(this).In(BindingScope.gobal);
			ioc.Bind<JobCenter> ().ToObject (JobCenter.Ins).In(BindingScope.gobal);
			ioc.Bind<Injector> ().ToObject (mGlobalInjector).In (BindingScope.context);

			mGlobalInjector.AddModule (ioc);
		}


		public void AddSystemModule(BasicModule module)
		{
			mSystemModules.Add (module);
		}


		public void AddModule(BasicModule module)
		{
			mModules.Add (module);
		}


		public void Dispose()
		{
			// Jobs are disposed before the IOC root is released. After this, Modules returns null.
			JobCenter.Ins.Dispose ();

			mModules = null;

			FFIOC.DisposeRoot ();

			mGlobalInjector = null;
			ins = null;
		}


		IEnumerator<Yieldable> MainBeat()
		{
			while (true)
			{
				yield return Jobs.WaitSecond (1f);

				this.Warn ("MainBeat...");
			}
		}


		IEnumerator<Yieldable> AssistantBeat()
		{
			while (true)
			{
				yield return Jobs.WaitSecond (1f);

				this.Warn ("AssistantBeat...");
			}
		}


		IEnumerator<Yieldable> NetBeat()
		{
			while (true)
			{
				yield return Jobs.WaitSecond (1f);

				this.Warn ("NetBeat...");
			}
		}
	}
}
