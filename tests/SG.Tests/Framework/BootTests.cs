/*
 * Exercises the game's IOC and job framework: singleton bindings and [Inject] wiring after every
 * module is configured, resolution before SystemModule's bindings exist, a job moving between the
 * MAIN and ASSISTANT workers and waiting on frames, and view data driving a two-way text binding.
 * GameBoot sets up and disposes the context for most tests; the second test manages SGContext
 * itself so it can resolve services before any module binds them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Net;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Desc;
using Assets.Src.SG.System;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Framework
{
    // The FF framework as SGGame's start uses it.
    [Collection("Game")]
    public class BootTests
    {
        [Fact]
        public void ContextAndModuleConfigResolveTheBoundServiceSingletons()
        {
            using (GameBoot boot = new GameBoot())
            {
                Injector ioc = boot.Ioc;
                // The context, the job centre and the injector itself resolve to the process-wide
                // instances.
                Assert.Same(SGContext.Ins, ioc.GetObject<SGContext>());
                Assert.Same(JobCenter.Ins, ioc.GetObject<JobCenter>());
                Assert.Same(ioc, ioc.GetObject<Injector>());

                // the modules configured as StartBoot does, then every module's InitServices
                List<BasicModule> modules = new List<BasicModule> { ioc.NewObject<HeadModule>() };
                foreach (ModuleInfo info in ModuleOutline.GetModuleInfos())
                {
                    modules.Add((BasicModule)ioc.NewObject(info.ModuleType));
                }
                modules.Add(ioc.NewObject<TailModule>());
                // Each module runs its Config steps and registers before the next one starts;
                // InitServices waits until every module is added, so all bindings exist before any
                // service is initialized.
                foreach (BasicModule module in modules)
                {
                    module.PreConfig();
                    module.ConfigEvent();
                    module.ConfigItemModel();
                    module.ConfigService();
                    module.ConfigView();
                    SGContext.Ins.AddModule(module);
                }
                SGContext.Ins.Modules.Stream().ForEach(i => i.InitServices());

                // each service is its binding's singleton, and each [Inject] field holds what the injector hands out
                List<Service> services = new List<Service>(boot.Sys.Services);
                modules.ForEach(m => services.AddRange(m.Services));
                Assert.True(services.Count > 100);
                foreach (Service service in services)
                {
                    Assert.Same(service, ioc.GetObject(service.GetType()));
                    // Walks up the base types with DeclaredOnly, since GetFields on the derived
                    // type would miss the private [Inject] fields of its bases.
                    for (Type t = service.GetType(); t != null; t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        {
                            if (f.IsDefined(typeof(InjectAttribute), true))
                            {
                                object held = f.GetValue(service);
                                // The type and field name form the failure message, pointing at
                                // the field left unwired.
                                Assert.True(held != null && held.Equals(ioc.GetObject(f.FieldType)), t.Name + "." + f.Name);
                            }
                        }
                    }
                }
                NetService net = ioc.GetObject<NetService>();
                Assert.IsType<NetCoder>(GameBoot.Field<NetEncoder>(net, "mEncoder"));
                // One object serves as both the encoder and the decoder.
                Assert.Same(GameBoot.Field<object>(net, "mEncoder"), GameBoot.Field<NetDecoder>(net, "mDecoder"));
                Assert.IsType<DefaultCheckKeyCreater>(GameBoot.Field<CheckKeyCreater>(ioc.GetObject<ServerService>(), "mCheckKeyCreater"));
            }
        }

        [Fact]
        public void AnUnboundInterfaceStaysEmptyAndAnUnboundClassIsMadeOnceInTheRoot()
        {
            // Initialized without GameBoot, so no SystemModule bindings exist yet; the finally
            // block disposes the context even if an assertion fails.
            SGContext.Ins.Init();
            try
            {
                Injector ioc = SGContext.Ins.GlobalInjector;
                ServerService early = ioc.NewObject<ServerService>();
                // With CheckKeyCreater unbound, the injected field stays null instead of failing
                // the creation.
                Assert.Null(GameBoot.Field<CheckKeyCreater>(early, "mCheckKeyCreater"));
                NetService net = GameBoot.Field<NetService>(early, "mNetService");
                // The unbound NetService class is still created once in the root: the field and
                // GetObject give the same object.
                Assert.Same(net, ioc.GetObject<NetService>());
                Assert.Null(ioc.GetObject<Injector>("NO_SUCH_VIEW"));

                // SystemModule's later binding of NetService does not make a second one
                SystemModule sys = ioc.NewObject<SystemModule>();
                sys.PreConfig();
                sys.ConfigEvent();
                sys.ConfigService();
                sys.InitServices();
                Assert.Contains(net, sys.Services);
                // Once SystemModule has bound CheckKeyCreater, a newly created ServerService gets
                // one injected.
                Assert.NotNull(GameBoot.Field<CheckKeyCreater>(ioc.NewObject<ServerService>(), "mCheckKeyCreater"));
            }
            finally
            {
                SGContext.Ins.Dispose();
            }
        }

        [Fact]
        public void JobTransfersToAssistantAndBackThenWaitsItsSecondOnMain()
        {
            using (new GameBoot())
            {
                List<string> log = new List<string>();
                int mainThread = Thread.CurrentThread.ManagedThreadId;
                // Chain logs the current worker's name at each stage; the MAIN worker runs on this
                // thread, driven by the engine steps below.
                Job job = Chain(log).RunAsJob();

                // StepUntil throws TimeoutException with this label after ten seconds of wall
                // time.
                GameBoot.StepUntil(() => log.Count == 3, "transfer and back");
                Assert.Equal("MAIN", log[0]);
                Assert.Equal("ASSISTANT", log[1]);
                Assert.Equal("MAIN", log[2]);
                Assert.Equal(mainThread, JobCenter.Ins.GetWorker("MAIN").ThreadID);
                Assert.NotEqual(mainThread, JobCenter.Ins.GetWorker("ASSISTANT").ThreadID);

                int waitFrom = Time.frameCount;
                // Fifty frames must not finish the one-second wait, while the whole wait must take
                // 59 to 62 frames counted from waitFrom.
                Engine.Step(50);
                Assert.False(job.Finished);
                GameBoot.StepUntil(() => job.Finished, "wait a second");
                Assert.InRange(Time.frameCount - waitFrom, 59, 62);
                Assert.Null(job.Exception);
                Assert.Equal(4, log.Count);
            }
        }

        private static IEnumerator<Yieldable> Chain(List<string> log)
        {
            log.Add(JobCenter.Ins.Current.Name);
            yield return Jobs.Transfer("ASSISTANT");
            // A '?' suffix marks a step not on the ASSISTANT worker's thread, which the check on
            // log[1] catches.
            log.Add(JobCenter.Ins.Current.Name + (Thread.CurrentThread.ManagedThreadId == JobCenter.Ins.GetWorker("ASSISTANT").ThreadID ? "" : "?"));
            // TransferEnd brings the job back to MAIN, as log[2] confirms.
            yield return Jobs.TransferEnd();
            log.Add(JobCenter.Ins.Current.Name);
            yield return Jobs.WaitSecond(1f);
            log.Add("done");
        }

        [Fact]
        public void ViewDataOfAViewInjectorDrivesItsTwoWayBindingUntilDisposed()
        {
            using (GameBoot boot = new GameBoot())
            {
                CommonModule common = boot.Ioc.NewObject<CommonModule>();
                common.ConfigView();

                // what ViewService.OpenView adds to the view's injector
                Injector viewInjector = boot.Ioc.GetObject<Injector>("COMMON_DESC");
                IOCModule viewModule = IOCModule.Create();
                viewModule.Bind<IDictionary<int, ViewData>>().NameTo("VIEW_DATA_CACHE").ToObject(new Dictionary<int, ViewData>()).In(default(FF.IOC.Binding.BindingScope));
                viewInjector.AddModule(viewModule, true);
                CommonDescViewData vd = viewInjector.GetObject<CommonDescViewData>();
                Assert.Same(vd, viewInjector.GetObject<CommonDescViewData>());
                // The named Injector binding hands out a fresh injector per request, while one
                // view injector keeps a single view-data instance.
                Assert.NotSame(viewInjector, boot.Ioc.GetObject<Injector>("COMMON_DESC"));

                InputField input = new GameObject("desc").AddComponent<InputField>();
                vd.Desc.Value = "first";
                // The true argument makes the binding two-way: value changes reach the field, and
                // typing writes back to vd.Desc.
                input.BindText(vd.Desc, true);
                Assert.Equal("first", input.text);
                vd.Desc.Value = "second";
                Assert.Equal("second", input.text);
                input.text = "typed";
                Assert.Equal("typed", vd.Desc.Value);

                // After Dispose the view data no longer pushes to the field, which keeps the last
                // typed text.
                vd.Dispose();
                vd.Desc.Value = "after";
                Assert.Equal("typed", input.text);
                UnityEngine.Object.Destroy(input.gameObject);
            }
        }
    }
}
