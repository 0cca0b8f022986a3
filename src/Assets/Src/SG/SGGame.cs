/*
 * Unity entry component that runs the game's lifecycle. Awake stores the static instance and
 * starts DoInit, which sets up logging and SGContext, plays the splash images, initialises the SDK
 * and launches StartBoot as a job. StartBoot configures the system module, then the head, outline
 * and tail modules, registers them in SGContext and runs a Bootstrap, after which BootFinished
 * reads true. Restart tears everything down and reloads scene 0, while Reload stops only the
 * ordinary modules and boots again. The loading, indicator and init-text overlays are cloned under
 * UIRoot and found again by their GameObject names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using DG.Tweening;
using FF.Common.Logging;
using FF.Event;
using FF.IOC;
using FF.Unity.Commonn;
using FF.Unity.Worker;
using FF.Worker;
using Assets.Src.Core.Framework;
using Assets.Src.Core.External;
using UnityEngine.SceneManagement;
using Assets.Src.Core.Common;
using UnityEngine.UI;
using Assets.Src.SG.System;

class SGGame : MonoBehaviour
{
    static SGGame ins;

    public static SGGame Ins
    {
        get
        {
            return ins;
        }
    }


    /// <summary>
    /// Set by Restart so that OnDestroy skips the shutdown that DoRestart has already done.
    /// </summary>
    bool mRestarting;
    bool mBootFinished;
    Action<bool> mOnPause;

    [SerializeField]
    GameObject loadingBG;
    [SerializeField]
    GameObject indicator;
    [SerializeField]
    GameObject gameInitText;

    [SerializeField]
    Font defFont;
    [SerializeField]
    Canvas rootCanvas;
    [SerializeField]
    GraphicRaycaster rootGraphicRaycaster;
    [SerializeField]
    CanvasScaler canvasScaler;
    [SerializeField]
    GameObject resUpdatePanel;

    [SerializeField]
    RawImage splashImage;


    /// <summary>
    /// Add and remove swap the delegate with a compare-exchange loop. If another thread changes
    /// mOnPause between the read and the swap, the exchange fails and the combine or remove is
    /// retried on the new value, so no subscription is lost.
    /// </summary>
    public event Action<bool> onPause
    {
        add
        {
            Action<bool> oldValue;
            Action<bool> newValue;
            do
            {
                oldValue = this.mOnPause;
                newValue = (Action<bool>)Delegate.Combine (oldValue, value);
            } while (Interlocked.CompareExchange (ref this.mOnPause, newValue, oldValue) != oldValue);
        }
        remove
        {
            Action<bool> oldValue;
            Action<bool> newValue;
            do
            {
                oldValue = this.mOnPause;
                newValue = (Action<bool>)Delegate.Remove (oldValue, value);
            } while (Interlocked.CompareExchange (ref this.mOnPause, newValue, oldValue) != oldValue);
        }
    }


    public bool Restarting
    {
        get
        {
            return mRestarting;
        }
    }


    public bool BootFinished
    {
        get
        {
            return mBootFinished;
        }
    }


    public Font DefFont
    {
        get
        {
            return defFont;
        }
    }


    public Canvas RootCanvas
    {
        get
        {
            return rootCanvas;
        }
    }


    public GraphicRaycaster RootGraphicRaycaster
    {
        get
        {
            return rootGraphicRaycaster;
        }
    }


    public GameObject ResUpdatePanel
    {
        get
        {
            return resUpdatePanel;
        }
    }


    void Awake ()
    {
        // Called here so the scaler is set before the first frame, and again in DoInit after a
        // frame has passed.
        UpdateAspectRatio ();

        ins = this;

        StartCoroutine (DoInit ());
    }
 
    IEnumerator DoInit ()
    {
        ShowLoadingBG ();

        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        FFExtensions.LogEnabled = true;

        // The log target is set before SGContext.Init so that logging during context and job setup
        // has somewhere to go.
        LogContext.Target = new UnityLogTarget ();
        SGContext.Ins.Init();

        yield return StartCoroutine (ShowSplashInames ());

        // The SDK is initialised only once, so a restart that reloads this scene does not
        // initialise it again.
        if (!SuperSDK.INS.Inited)
        {
            SuperSDK.INS.Init (GameVer.ForString (Application.version, '.').ToString ());
        }

        SuperSDK.INS.Collect ("app_open");

        // Waits one frame before the aspect ratio is read again.
        yield return null;

        UpdateAspectRatio ();

        StartBoot().RunAsJob();
    }


	IEnumerator ShowSplashInames()
	{
		// Shows SplashImage_0 to SplashImage_4 from Resources for 3 real-time seconds each,
		// stopping at the first one that is missing.
		for (int i = 0; i < 5; i++)
		{
			Texture2D texture = Resources.Load<Texture2D> ("SplashImage_" + i);
			if (texture.IsNotNull ())
			{
				splashImage.texture = texture;
				splashImage.SetActive (true);
				yield return new WaitForSecondsRealtime (3f);
			} 
            else
            {
				break;
			}
		}

		// If any splash was shown, it fades to a dim translucent grey over 0.4 s and is then
		// destroyed. Otherwise it is destroyed at once.
		if (splashImage.gameObject.activeInHierarchy)
		{
			splashImage.DOColor (new Color (0.5f, 0.5f, 0.5f, 0.1f), 0.4f).OnComplete (delegate {
				Destroy (splashImage.gameObject);
			});
		} 
		else
		{
			Destroy (splashImage.gameObject);
		}
	}


	void Update()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				// Escape is passed on only when the SDK blocks exit. Otherwise nothing here
				// handles it.
				if (SuperSDK.INS.BlockExit)
				{
					SuperSDK.INS.OnRequestExit();
				}
			}
		}
	}

	public void Restart()
    {
        this.mRestarting = true;

        EventHelper.Ins.Get<SystemEventGroup>().onRestartGame.Trigger();

        StartCoroutine (DoRestart ());
    }


    public void Reload()
    {
        this.mBootFinished = false;

        EventHelper.Ins.Get<SystemEventGroup>().onReloadGame.Trigger();

		DoReload().RunAsJob();
    }

    /// <summary>
    /// Waits for all views to close, then stops the modules and the system modules, disposes the
    /// context one frame apart, and loads scene 0. Loading the scene gives a fresh SGGame and
    /// SGContext.
    /// </summary>
    IEnumerator DoRestart()
    {
        ShowLoadingBG ();

        yield return null;

        Yieldable y = SGContext.Ins.GlobalInjector.GetObject<ViewService>().CloseAllView();
        // CloseAllView returns a Yieldable, and this plain coroutine polls Finished each frame
        // rather than yielding it.
        while (!y.Finished)
        {
            yield return null;
        }
        yield return null;

        SGContext.Ins.Modules.Stream ().ForEach (i => i.StopServices());
        yield return null;

        SGContext.Ins.SystemModules.Stream ().ForEach (i => i.StopServices());
        yield return null;

        SGContext.Ins.Dispose ();
        yield return null;

        SceneManager.LoadSceneAsync(0);
    }

    /// <summary>
    /// Unlike DoRestart, this keeps the system modules and the context. It stops audio, views, the
    /// network and the ordinary modules, then runs a new Bootstrap on the same SGContext.
    /// </summary>
    IEnumerator<Yieldable> DoReload()
    {
        ShowLoadingBG ();

        RootGraphicRaycaster.enabled = true;

        Injector inj = SGContext.Ins.GlobalInjector;

        inj.GetObject<AudioService> () .StopAllAudio ();
        yield return null;

        yield return inj.GetObject<ViewService> ().CloseAllView ();
        yield return null;

        inj.GetObject<NetService>().Disconnect("重新加载游戏");
        SGContext.Ins.Modules.Stream ().ForEach (i => i.StopServices());
        yield return null;

        {
            Bootstrap bootstrap = inj.NewObject<Bootstrap> ();
            yield return bootstrap.Boot (SGContext.Ins);
        }

        mBootFinished = true;
    }


	void RunHeartbeats()
	{
		Heartbeat ("MAIN").RunAsJob("MAIN");
		Heartbeat ("ASSISTANT").RunAsJob("ASSISTANT");
	}

	IEnumerator<Yieldable> Heartbeat(string name)
	{
		while (true)
		{
			this.Debug ("心跳 -> {0}", name);
			yield return Jobs.WaitSecond (2f, false);
		}
	}

    IEnumerator<Yieldable> StartBoot()
    {
        // The overlay created by ShowLoadingBG is dimmed to 80% white while modules are configured
        // and restored to full white before Bootstrap runs.
        GameObject bg = GameObject.Find ("LoadingBG");
        if (bg)
        {
            bg.GetComponent<Image> ().color = Color.white * 0.8f;
        }

        Injector ioc = SGContext.Ins.GlobalInjector;
        {
            this.Info ("配置 SystemModule ...");
            // The system module is configured and started before any other module, and the event
            // handlers below are attached before InitServices and StartServices. It is added to
            // SystemModules, not Modules, so Reload leaves it running.
            SystemModule sys = ioc.NewObject<SystemModule> ();
            sys.PreConfig ();
            sys.ConfigEvent ();
            sys.ConfigItemModel ();
            sys.ConfigView ();
            sys.ConfigService ();
            this.Info ("SystemModule 已配置");

			EventHelper helper = ioc.GetObject<EventHelper> ();

			helper.Get<SystemEventGroup>().onResPreprocessingStart.AddHandler (
				delegate {
					ShowIndicator ();
				});
			
			helper.Get<SystemEventGroup>().onResPreprocessingEnd.AddHandler (
				delegate {
					RemoveIndicator();
				});

			helper.Get<SystemEventGroup>().onResUpdateEnd.AddHandler (
				delegate {
					ShowInitText();
				});

			sys.InitServices ();
            yield return sys.StartServices ().RunAsJob();

            SGContext.Ins.AddSystemModule(sys);

            // The module configuration that follows runs after the job is transferred to the
            // ASSISTANT worker that SGContext.Init registers. TransferEnd ends this before the UI
            // changes below.
            yield return Jobs.Transfer ("ASSISTANT");
        }
		{
			// Modules are added in this order: head, then each module from ModuleOutline, then
			// tail. InitServices below runs over them in that same list order.
			HeadModule module = ioc.NewObject<HeadModule> ();
			module.PreConfig ();
			module.ConfigEvent ();
			module.ConfigItemModel ();
			module.ConfigService ();
			module.ConfigView();

			SGContext.Ins.AddModule (module);
		}
        {
            foreach(ModuleInfo info in ModuleOutline.GetModuleInfos())
            {
                BasicModule module = (BasicModule)ioc.NewObject (info.ModuleType);
                module.PreConfig ();
                module.ConfigEvent ();
                module.ConfigItemModel ();
                module.ConfigService ();
                module.ConfigView();

                SGContext.Ins.AddModule (module);
            }
        }
		{
			TailModule module = ioc.NewObject<TailModule> ();
			module.PreConfig ();
			module.ConfigEvent ();
			module.ConfigItemModel ();
			module.ConfigService ();
			module.ConfigView();

			SGContext.Ins.AddModule (module);
		}

        SGContext.Ins.Modules.Stream ().ForEach (i => i.InitServices ());

        yield return Jobs.TransferEnd ();

        RemoveInitText ();

        if (bg)
        {
            bg.GetComponent<Image> ().color = Color.white;
        }

        SuperSDK.INS.Collect ("app_init");

        Bootstrap bs = ioc.NewObject <Bootstrap>();
        yield return bs.Boot (SGContext.Ins);

        mBootFinished = true;
    }


    public void ShowLoadingBG()
    {
        GameObject root = GameObject.Find ("UIRoot");
        GameObject bg = GameObject.Find ("LoadingBG");

        if (!bg)
        {
            // Checking by name keeps at most one overlay. The clone is placed at sibling index 2
            // under UIRoot.
            this.loadingBG.Clone().AddTo (root).ToIndex(2).name = "LoadingBG";
        }
    }


    public void RemoveLoadingBG()
    {
        GameObject bg = GameObject.Find ("LoadingBG");

        if (bg)
        {
            bg.Back ();
        }
    }


	public void ShowIndicator()
	{
		GameObject root = GameObject.Find ("UIRoot");
		GameObject ind = GameObject.Find ("Indicator");

		if (!ind)
		{
			this.indicator.Clone().AddTo (root).name = "Indicator";
		}
	}


	public void RemoveIndicator()
	{
		GameObject ind = GameObject.Find ("Indicator");

		if (ind)
		{
			ind.Back ();
		}
	}


	public void ShowInitText()
	{
		GameObject root = GameObject.Find ("UIRoot");
		GameObject text = GameObject.Find ("GameInitText");

		if (!text)
		{
			this.gameInitText.Clone().AddTo (root).name = "GameInitText";
		}
	}


	public void RemoveInitText()
	{
		GameObject text = GameObject.Find ("GameInitText");

		if (text)
		{
			text.Back ();
		}
	}


    void OnApplicationPause(bool paused)
    {
        if (mOnPause.IsNotNull())
        {
            mOnPause(paused);
        }
    }


    void OnDestroy ()
    {
        mOnPause = null;

        if (!mRestarting)
        {
            SGContext.Ins.Modules.Stream ().ForEach (i => i.StopServices());
            SGContext.Ins.SystemModules.Stream ().ForEach (i => i.StopServices());
            SGContext.Ins.Dispose ();
        }

        ins = null;
    }


    void UpdateAspectRatio()
    {
        // Aspect ratio at or above this value matches width only. For 1920x1080, rt is 1.78, so
        // the match is 0.
        float ratio = 1.4545455f;

        float min = Mathf.Min (Screen.width,Screen.height);
        float max = Mathf.Max (Screen.width,Screen.height);

        float rt = max / min;
        if (rt >= ratio) 
		{
            this.canvasScaler.matchWidthOrHeight = 0;
        }
        else
        {
            // For rt 1.2, InverseLerp gives (1.2-1.4545)/(1-1.4545) ≈ 0.56, and 0.56^0.32 ≈ 0.83,
            // which leans towards height matching. A square screen gives 1.
            float t = Mathf.Clamp (Mathf.InverseLerp (ratio, 1.0f, rt), 0.0f, 1.0f);
            this.canvasScaler.matchWidthOrHeight = Mathf.Pow(t, 0.32f);
        }
    }
}
