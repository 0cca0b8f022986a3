/*
 * Drives the client's sign-in sequence against a channel SDK and the game's access servers, then
 * relays player data and payments to that SDK. Auth runs DoAuth as a job with four steps in order.
 * It obtains a channel token (skipped when one is already held), blocks on a client version check,
 * picks a game server entry, and exchanges the channel token for a game-server token, firing an
 * auth event after each step. Each step stores its result in a field that the next step reads: the
 * entry lookup needs PFToken.Token, and the games-token request needs gameEntry.ID. Start wires
 * SDK messages for payment, logout and exit plus game load and enter events; Stop removes them.
 */
using System.Collections.Generic;
using Assets.Src.Core.External;
using Assets.Src.Core.Common;
using FF.Common.Stream;
using static Assets.Src.Core.Common.Properties;
using FF.Worker.Yield;
using FF.Worker;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MPlayer.Domain;
using FF.IOC.Injection;
using FF.IOC;
using Assets.Src.SG.M.MPlayer;
using System;
using Assets.Src.SG.M.MPayPlan.Domain;
using Assets.Src.SG.Server.DTO;
namespace Assets.Src.SG.System
{
	/// <summary>
	/// Holds the channel token, chosen server entry and game-server token for the session. Other
	/// code reads them through the properties below; only DoAuth's final step sets AuthSuccessful.
	/// </summary>
	internal class AuthService : BasicService
	{
		//================================================================
		//Fields
		//================================================================
		private const string LAST_ENTRY_ID_KEY = "LAST_ENTRY_ID_KEY";

		[Inject(false)]
		private ViewService mViewService;

		[Inject(false)]
		private Injector mInjector;

		[Inject(false)]
		private AuthEventGroup mAEG;

		/// <summary>
		/// The installed client version. DoAuth compares it with the version the channel token
		/// requires and halts when the installed one is lower.
		/// </summary>
		[Inject(false)]
		private GameVer gameVer;			// 游戏版本，必须更新到高版本

        [Inject(false)]
        private SystemEventGroup mSEG;      // 系统事件区，用于注册相关处理代码

		/// <summary>
		/// Written directly by DoGetGameEntry, bypassing the GameEntry setter, so
		/// onGameEntryChanged does not fire there. DoGetGamesToken reads it for the entry ID.
		/// </summary>
		private GameEntry gameEntry;		// 游戏入口，必须获取到值存在

		/// <summary>
		/// Copied from gameEntry once the saved or last-login entry is resolved and before the
		/// player confirms in the entry view, so it keeps the proposed server even if GameEntry is
		/// changed afterwards.
		/// </summary>
		private GameEntry mLastGameEntry;	// 最后一次登录的游戏入口，可能为空

		private PFToken mPFToken;			// 渠道授权凭证

		private GamesToken mGamesToken;		// 游戏服务器授权凭证

		/// <summary>
		/// Filled only by DoGetAllEntry, and replaced there as a whole on each successful request.
		/// </summary>
		private Stream<GameEntry> mAllGameEntry;		// 所有GameEntry

		private string mHost;				// 游戏服务器域名

		private int mPort;					// 游戏服务器端口号

		private string mAccount;			// 渠道帐户全局唯一编号

		/// <summary>
		/// Set to true as DoAuth's last step and never cleared in this class.
		/// </summary>
		private bool mAuthSuccessful;		// 获得lastLogin授权成功

        /// <summary>
        /// Guards Pay against starting a second DoPay; every exit path of DoPay sets it back to
        /// false.
        /// </summary>
        private bool mPaying;               // 正在充值中
        /// <summary>
        /// Kept between ChannelPay and the SDK's pay-success message so OnChannelPaySucceed can
        /// report which plan was bought; cleared after that report.
        /// </summary>
        private PayPlanModel mCurrPayPlan;  // 当前充值档位
        private float mAmount;				// 当前充值金额

		/// <summary>
		/// Set by DoDelivery when the server answers REDO; DoDeliveryList reads it after each
		/// delivery to decide on a second attempt.
		/// </summary>
		private bool mNeedRedelivery;       // 这一次充值是否需要再发货
		//================================================================
		//Properties
		//================================================================
		public bool PFTokenOK
		{
			get
            {
				// When this is already true, as on a repeated Auth call after a successful one,
				// DoAuth skips the whole channel-login step.
				return mPFToken.IsNotNull();
			}
		}

		public PFToken PFToken
		{
			get
            {
				return mPFToken;
			}
			set
            {
				mPFToken = value;
			}
		}

		public bool GameEntryOK
		{
			get 
            {
				return gameEntry.IsNotNull();
			}
		}

		public GameEntry LastGameEntry
		{
			get 
            {
				return mLastGameEntry;
			}
		}

		public GameEntry GameEntry
		{
			get 
            {
				return gameEntry;
			}
			// Unlike the direct field writes in DoGetGameEntry, assigning through here notifies
			// onGameEntryChanged listeners. DoGetGameEntry later saves this property's ID as the
			// last entry.
			set 
            {
				gameEntry = value;

				mAEG.onGameEntryChanged.Trigger(this);
			}
		}

		public bool GamesTokenOK
		{
			get 
            {
				return mGamesToken.IsNotNull();
			}
		}

		public GamesToken GamesToken
		{
			get 
            {
				return mGamesToken;
			}
			set
            {
				mGamesToken = value;
			}
		}

		public Stream<GameEntry> AllGameEntry
		{
			get 
            {
				// Sorts by descending ID, recomputed on every read: entries with IDs 3, 9, 5 come
				// out as 9, 5, 3.
				return mAllGameEntry.Sort((GameEntry a, GameEntry b) => {
					return b.ID - a.ID;
				});
			}
		}

		public bool AuthSuccessful
		{
			get {
				return mAuthSuccessful;
			}
		}

        private VipService VipService
        {
            get
            {
                return SGContext.Ins.GlobalInjector.GetObject<VipService>();
            }
        }

		private ResourcesService ResourcesService
		{
			get
            {
				return SGContext.Ins.GlobalInjector.GetObject<ResourcesService>();
			}
		}

		private LegionService LegionService
		{
			get
            {
				return SGContext.Ins.GlobalInjector.GetObject<LegionService>();
			}
		}
		//================================================================
		//Methods
		//================================================================
		
		public AsyncFeedback Auth()
		{
            // Returns at once; the caller waits on the feedback, which DoAuth completes with
            // Succeed or Error when its job ends.
            AsyncFeedbackImpl feedback = new AsyncFeedbackImpl();

			DoAuth(feedback).RunAsJob();

            return feedback;
        }
        
        private IEnumerator<Yieldable> DoAuth(AsyncFeedbackImpl feedback)
        {
            //------------------------------------------------------------
            // 检查是否授权
            //------------------------------------------------------------
            if (!PFTokenOK)
            {
                //------------------------------------------------------------
                // 获取渠道授权结果
                //------------------------------------------------------------
                AsyncFeedback pfTokenFeedback = GetPFToken();

                // Yielding the feedback suspends this job until GetPFToken's job settles it;
                // Erring is checked afterwards.
                yield return pfTokenFeedback;

                if (pfTokenFeedback.Erring)
                {
                    feedback.Error();

                    yield break;
                }

                // Fires only when a new channel token was just fetched. A reused token skips this
                // event and the SDK notifications below.
                mAEG.onGetPFTokenSucceed.Trigger(this);

				//------------------------------------------------------------
				// 游戏加载完毕，平台需统计
				//------------------------------------------------------------
                SuperSDK.INS.Collect("pf_auth");

                // Joins host, a slash, server name and the token's pay path; e.g. host "h", name
                // "n", path "/p" gives "h/n/p". DoDelivery builds the same address.
                string notiURL = string.Format("{0}/{1}{2}", SuperSDK.INS.AccessServerHost, SuperSDK.INS.AccessServerName, mPFToken.PayPath);

                SuperSDK.INS.OnGetPFTokenSucceed(notiURL, mPFToken);
            }

            //------------------------------------------------------------
            // 检查客户端版本
            //------------------------------------------------------------
            GameVer requireVer = GameVer.ForString(PFToken.ClientVer, '.');

            // The token's ClientVer is parsed with '.' as separator. When the required version is
            // higher than the installed one, the confirm box sends the player to ClientUrl.
            if (requireVer > gameVer)
            {
                mInjector.GetObject<SGViewFacade>().OpenTopConfirmBox(CommonExtensions.GetLan("COMMON_CLIENT_UPDATE_INFO"), () => {
                    UnityEngine.Application.OpenURL(PFToken.ClientUrl);
                }, null, false);

                // The predicate never becomes true, so this job stays suspended. The feedback is
                // never settled and auth does not continue with an outdated client.
                yield return Jobs.Wait(() => false);
            }

            //------------------------------------------------------------
            // 获取游戏服务器入口
            //------------------------------------------------------------
            {
                // Must follow the token step, because DoGetGameEntry calls the SDK with
                // PFToken.Token.
                AsyncFeedback feedbackGameEntry = GetGameEntry();

                yield return feedbackGameEntry;

                if (feedbackGameEntry.Erring)
                {
                    feedback.Error();

                    yield break;
                }
            }

            mAEG.onGetGameEntrySucceed.Trigger(this);

            //------------------------------------------------------------
            // 获取游戏接口授权
            //------------------------------------------------------------
            {
                // Needs both mPFToken and gameEntry, which the two earlier steps set.
                AsyncFeedback feedbackGamesToken = GetGamesToken();

                yield return feedbackGamesToken;

                if (feedbackGamesToken.Erring)
                {
                    feedback.Error();

                    yield break;
                }
            }

			SuperSDK.INS.Collect("game_auth");

            mAEG.onGetGamesTokenSucceed.Trigger(this);

			// The ID and name come from the chosen entry, copied onto the token in
			// DoGetGamesToken.
			SuperSDK.INS.OnGetGamesTokenSucceed(mGamesToken.EntryID.ToString(), mGamesToken.EntryName);

			// Set before the feedback completes, so code resuming on it sees AuthSuccessful as
			// true.
			mAuthSuccessful = true;

            feedback.Succeed();
        }

        /// <summary>
        /// This helper and the two below follow Auth's pattern: run the coroutine as a job and hand
        /// back its feedback for the caller to yield on.
        /// </summary>
        private AsyncFeedback GetPFToken()
        {
            AsyncFeedbackImpl feedback = new AsyncFeedbackImpl();

            DoGetPFToken(feedback).RunAsJob();

            return feedback;
        }

        private AsyncFeedback GetGameEntry()
        {
            AsyncFeedbackImpl feedback = new AsyncFeedbackImpl();

            DoGetGameEntry(feedback).RunAsJob();

            return feedback;
        }

        private AsyncFeedback GetGamesToken()
        {
            AsyncFeedbackImpl feedback = new AsyncFeedbackImpl();

            DoGetGamesToken(feedback).RunAsJob();

            return feedback;
        }

		/// <summary>
		/// Not called by DoAuth; requests the full server list into mAllGameEntry.
		/// </summary>
		public AsyncFeedback GetAllEntry()
		{
			AsyncFeedbackImpl feedback = new AsyncFeedbackImpl();

			DoGetAllEntry(feedback).RunAsJob();

			return feedback;
		}

        private IEnumerator<Yieldable> DoGetPFToken(AsyncFeedbackImpl feedback)
        {
            //------------------------------------------------------------
            // 检查渠道SDK是否已经初始化
            //------------------------------------------------------------
            if (!SuperSDK.INS.Inited)
            {
                // Only the init-success message passes the filter and ends this wait.
                yield return SuperSDK.INS.OnMsg.Wait().Filter(f => f.Filter(umt => umt == "UMT_CHANNEL_INIT_SUCCEED"));
            }

            //------------------------------------------------------------
            // 打开PFToken浮层
            //------------------------------------------------------------
            SGViewFacade vf = SGContext.Ins.GlobalInjector.GetObject<SGViewFacade>();

            // Opens the token overlay and waits until onViewOpened reports the same view ID, so
            // the login steps start only after the overlay is shown.
            int vID = vf.OpenPFToken();

            yield return mSEG.onViewOpened.Wait().Filter(f => f.Filter((vs, vc, id) => id == vID));

            //------------------------------------------------------------
            // 检查渠道是否已经登录
            //------------------------------------------------------------
            if (!SuperSDK.INS.ChannelLogined)
            {
                SuperSDK.INS.Collect("sdk_open");

                SuperSDK.INS.ChannelLogin();

                // No message other than login success ends this wait, so the job stays here until
                // the channel login succeeds.
                yield return SuperSDK.INS.OnMsg.Wait().Filter(f => f.Filter(umt => umt == "UMT_CHANNEL_LOGIN_SUCCEED"));

                SuperSDK.INS.Collect("sdk_login");

                this.Warn("渠道登录成功!");
            }
            else
            {
                this.Warn("渠道已经登录，无需再次登录!");
            }

            //------------------------------------------------------------
            // 获取渠道授权
            //------------------------------------------------------------
            AsyncResult<WebResult<PFTokenDTO>> result = SuperSDK.INS.Auth(SuperSDK.INS.SessionID, SuperSDK.INS.UserID, SuperSDK.INS.AuthExtParams);

            yield return result;

            if (result.Successful)
            {
                WebResult<PFTokenDTO> dto = result.TakeResult();

                if (dto.Successful)
                {
                    // Only this path stores a token. On failure mPFToken keeps its earlier value,
                    // which is null here because DoAuth calls this step only when PFTokenOK is
                    // false.
                    mPFToken = PFToken.ForDTO(dto.Body);

                    this.Warn("获得PFToken成功 -->> {0}", mPFToken);

                    feedback.Succeed();
                }
                else
                {
                    this.Warn("获得PFToken失败!@222 -> {0}", dto.Message);

                    feedback.Error();
                }
            }
            else
            {
                this.Warn("获得PFToken失败!@111");

                feedback.Error();
            }

            // Runs on success and on both failure paths, after the feedback is settled: closes the
            // overlay and shows the channel toolbar.
            mViewService.CloseView(vID);

            SuperSDK.INS.ChannelShowToolBar();
        }

        private IEnumerator<Yieldable> DoGetGameEntry(AsyncFeedbackImpl feedback)
        {
            SGViewFacade vf = SGContext.Ins.GlobalInjector.GetObject<SGViewFacade>();

            //------------------------------------------------------------
            // 获得本地最后一次登录服务器
            //------------------------------------------------------------
            Property p = PrefStore.ForGlobal().GetPref(LAST_ENTRY_ID_KEY);

            // The saved ID is written at the end of this method after a confirmed entry. When none
            // is saved, the job goes straight to the last-login check below.
            if (p.IsNotNull())
            {
                //------------------------------------------------------------
                // 从SDK服务器接口获取
                //------------------------------------------------------------
                int lastEntryID = (int)p;

                // Asks the SDK service whether the saved entry is still usable for this token.
                AsyncResult<WebResult<List<string>>> result = SuperSDK.INS.GetEntry(PFToken.Token, lastEntryID);

                yield return result;

                if (result.Successful)
                {
                    WebResult<List<string>> dto = result.TakeResult();

                    if (dto.Successful)
                    {
                        gameEntry = GameEntry.ForValues(dto.Body);

                        this.Warn("获取服务器成功.1");
                    }
                    else if (dto.Code == 10503)
                    {
                        // Code 10503 is the one server refusal that does not fail this step. The
                        // entry is cleared so the request below asks for the last-login entry
                        // instead.
                        gameEntry = null;

                        this.Warn("本地最后登录入口失效!");
                    }
                    else
                    {
                        this.Warn("获取服务器失败!!2 -> {0}", dto.Message);

                        feedback.Error();

                        yield break;
                    }
                }
                else
                {
                    this.Warn("获取服务器失败!!1");

                    feedback.Error();

                    yield break;
                }
            }

            // Runs when no entry is held, e.g. no saved ID and no earlier entry, or a saved ID
            // refused with 10503. A non-null gameEntry left from an earlier run or from the setter
            // skips this request when no ID is saved.
            if (gameEntry.IsNull())
            {
                this.Debug("请求获取最后登录入口");

                AsyncResult<WebResult<List<string>>> result = SuperSDK.INS.GetLastEntry(PFToken.Token);

                yield return result;

                if (result.Successful)
                {
                    WebResult<List<string>> dto = result.TakeResult();

                    if (dto.Successful)
                    {
                        gameEntry = GameEntry.ForValues(dto.Body);

                        this.Warn("获取服务器成功.2");
                    }
                    else
                    {
                        this.Warn("获取服务器失败!!4 -> {0}", dto.Message);

                        feedback.Error();

                        yield break;
                    }
                }
                else
                {
                    this.Warn("获取服务器失败!!3");

                    feedback.Error();

                    yield break;
                }
            }

            mLastGameEntry = gameEntry;

			SuperSDK.INS.Collect("entrance");

			// Captured by the lambda: the entry view's callback sets it, and the wait below polls
			// it.
			bool doEnter = false;

            int vID = vf.OpenGameEntry(() => {
                doEnter = true;
            });

            // Fetched while the entry view is open; blank notice text opens no notice view.
            AsyncResult<string> noticeResult = SuperSDK.INS.GetNoticeBoard();

            yield return noticeResult;
            
            string noticeText = noticeResult.TakeResult();

            int noticeViewID = 0;

            if (noticeText.IsNotBlank())
            {
                noticeViewID = vf.OpenGameNotice(noticeText);
            }
            
            yield return Jobs.Wait(() => doEnter);

            mViewService.CloseView(vID);
            
            // Reads the GameEntry property at this moment, so a server assigned through the setter
            // while the view was open is the ID the next launch sends at the saved-entry request.
            PrefStore.ForGlobal().SetPref(LAST_ENTRY_ID_KEY, GameEntry.ID);

            feedback.Succeed();
        }

        private IEnumerator<Yieldable> DoGetGamesToken(AsyncFeedbackImpl feedback)
        {
            // Uses gameEntry.ID, so the entry step must have succeeded first.
            AsyncResult<WebResult<GamesTokenDTO>> result = SuperSDK.INS.EntryAuth(gameEntry.ID, mPFToken.Token);

            yield return result;

            if (result.Successful)
            {
                WebResult<GamesTokenDTO> dto = result.TakeResult();

                if (dto.Successful)
                {
                    mGamesToken = GamesToken.ForDTO(dto.Body);

					// Copies the chosen entry's name and ID onto the token, which DoAuth then
					// passes to the SDK.
					mGamesToken.EntryName = GameEntry.Name;

					mGamesToken.EntryID = GameEntry.ID;

                    this.Warn("获得接口授权成功 -->> " + mGamesToken);

                    feedback.Succeed();
                }
                else
                {
                    // On either failure mGamesToken keeps its earlier value.
                    feedback.Error();

                    this.Warn("获取GamesToken失败!@2 -> {0}", dto.Message);
                }
            }
            else
            {
                feedback.Error();

                this.Warn("获取GamesToken失败!@1");
            }
        }

		private IEnumerator<Yieldable> DoGetAllEntry(AsyncFeedbackImpl feedback)
		{
			AsyncResult<WebResult<List<string>>> result = SuperSDK.INS.GetAllEntries(mPFToken.Token);

			yield return result;

			if (result.Successful)
			{
				WebResult<List<string>> dto = result.TakeResult();

				if (dto.Successful)
				{
					int i = 0;

					// The body is a flat list walked in steps of four, with one entry built at
					// each offset: a 12-string body yields entries from offsets 0, 4 and 8.
					int count = 4;

					IList<GameEntry> tempList = new List<GameEntry>();

					while (i < dto.Body.Count)
					{
						tempList.Add(GameEntry.ForValues(dto.Body, i));

						i += count;
					}

					// Replaces the stored list only on success; a failed request leaves the
					// earlier list in place.
					mAllGameEntry = tempList.Stream();

					this.Warn("获取服务器列表成功");

					feedback.Succeed();
				}
				else
				{
					this.Warn("获取服务器列表失败!!1 -> {0}", dto.Message);

					feedback.Error();

					yield break;
				}
			}
			else
			{
				this.Warn("获取服务器列表失败!!2");

				feedback.Error();

				yield break;
			}
		}

        public void OnCreateRole(Player player)
        {
			// Reports a new role to the SDK. Gold, sycee, VIP level and legion come from live
			// services, and a player without a legion is sent an empty legion name.
			long goldNum = ResourcesService.GetResourceNum(ResourcesType.GOLD);

			long syceeNum = ResourcesService.GetResourceNum(ResourcesType.SYCEE);

			string legionName = LegionService.HasLegion ? LegionService.Legion.Name : string.Empty;

			GameDataInfo data = new GameDataInfo() {
				PlayerID = player.ID,
				PlayerName = player.Name,
				PlayerLevel = player.Level,
                PlayerVipLevel = VipService.VipLevel,
				PlayerCreateTime = player.CreateTime.ToString(),
				GameMoney = goldNum,
				RealMoney = syceeNum,
				LegionName = legionName,
				Gender = player.Gender
			};

			SuperSDK.INS.OnCreatePlayerSucceed(data);
        }

        public void OnPlayerUpgrade(Player player)
        {
			// Builds the same payload as OnCreateRole, sent to the level-up hook instead.
			long goldNum = ResourcesService.GetResourceNum(ResourcesType.GOLD);

			long syceeNum = ResourcesService.GetResourceNum(ResourcesType.SYCEE);

			string legionName = LegionService.HasLegion ? LegionService.Legion.Name : string.Empty;

			GameDataInfo data = new GameDataInfo() {
				PlayerID = player.ID,
				PlayerName = player.Name,
				PlayerLevel = player.Level,
                PlayerVipLevel = VipService.VipLevel,
				PlayerCreateTime = player.CreateTime.ToString(),
				GameMoney = goldNum,
				RealMoney = syceeNum,
				LegionName = legionName,
				Gender = player.Gender
			};

			SuperSDK.INS.OnPlayerLevelUpSucceed(data);
        }

        public void Pay(PayPlanOrder order)
        {
            // When the channel disables payment, only a float message is shown.
            if (SuperSDK.INS.PayEnable)
            {
                // A Pay call made while a DoPay job is running is dropped without notice.
                if (!mPaying)
                {
                    mPaying = true;

                    DoPay(order).RunAsJob();
                }
            }
            else
            {
                mInjector.GetObject<SGViewFacade>().OpenFloat("充值未开启!");
            }
        }

        private IEnumerator<Yieldable> DoPay(PayPlanOrder order)
        {
            PayPlanModel payPlan = mInjector.GetObject<ItemService>().GetItemModel<PayPlanModel>(order.PlanID);

            Player player = mInjector.GetObject<Assets.Src.SG.M.MPlayer.PlayerService>().Player;

            long syceeNum = mInjector.GetObject<ResourcesService>().GetResourceNum(ResourcesType.SYCEE);

            mAmount = order.Amount;

            string amount = order.Amount.ToString();                // 充值金额，单位为元

            string balance = syceeNum.ToString();                   // 已有钻石数

            string number = order.Number.ToString();                // 档位可获取元宝数，已包含了首充双倍、VIP额外获得部分

            string orderID = order.BillID.ToString();               // 本次交易订单号

            string productID = order.ProductID;                     // 档位商品ID

            DateTime time = DateTime.Now;

            string ext = string.Empty;

            // When the SDK requires it, a BuyGoods request runs first and its returned param
            // becomes ext; otherwise ext stays empty.
            if (SuperSDK.INS.NeedRequestBuyGoods)
            {
                var param = SuperSDK.INS.GetBuyGoodsParams(amount, balance, number, productID, payPlan.Name, orderID, time);

                AsyncResult<WebResult<BuyGoodsDTO>> result = SuperSDK.INS.BuyGoods(param);

                yield return result;

                if (result.Successful)
                {
                    WebResult<BuyGoodsDTO> dto = result.TakeResult();

                    if (dto.Successful)
                    {
                        ext = dto.Body.param;

                        this.Warn("调用BuyGoods成功 -->> {0}", ext);
                    }
                    else
                    {
                        this.Warn("调用BuyGoods失败!!@2");

                        mInjector.GetObject<SGViewFacade>().OpenFloat(CommonExtensions.GetLan("COMMON_CHARGE_FAIL_PROMPT") + ": " + dto.Message);

                        // Each failure path clears mPaying before leaving so a later Pay call can
                        // run.
                        mPaying = false;

                        yield break;
                    }
                }
                else
                {
                    this.Warn("调用BuyGoods失败!!@1");

                    mInjector.GetObject<SGViewFacade>().OpenFloat(CommonExtensions.GetLan("COMMON_CHARGE_FAIL_PROMPT"));

                    mPaying = false;

                    yield break;
                }
            }

            // Stored just before ChannelPay so OnChannelPaySucceed can attach this plan to its
            // event.
            mCurrPayPlan = payPlan;

            SuperSDK.INS.ChannelPay(amount, balance, number, productID, payPlan.Name, orderID, time, ext);

            // Cleared once ChannelPay has been called rather than on the channel's success
            // message, so a new Pay can begin before the previous payment is confirmed.
            mPaying = false;
        }

		protected override IEnumerator<Yieldable> Start()
        {
            // Handlers registered here are removed in Stop. Each SDK handler's filter passes a
            // single message type.
            mSEG.onLoadedGame.AddHandler(OnLoadGame);

            mSEG.onEnterGame.AddHandler(OnEnterGame);

            SuperSDK.INS.OnMsg.AddHandler(OnChannelPaySucceed).Filter(umt => umt == "UMT_CHANNEL_PAY_SUCCEED");

            SuperSDK.INS.OnMsg.AddHandler(OnLogoutSucceed).Filter(umt => umt == "UMT_CHANNEL_LOGOUT_SUCCEED");

            SuperSDK.INS.OnMsg.AddHandler(OnChannelExitGame).Filter(umt => umt == "UMT_CHANNEL_EXIT_GAME");

            yield break;
        }

        private void OnChannelExitGame()
        {
            UnityEngine.Application.Quit();
        }

        protected override void Stop()
        { 
            SuperSDK.INS.ChannelHideToolBar();

            mSEG.onLoadedGame.RemoveHandler(OnLoadGame);

            mSEG.onEnterGame.RemoveHandler(OnEnterGame);

            SuperSDK.INS.OnMsg.RemoveHandler(OnChannelPaySucceed);

            SuperSDK.INS.OnMsg.RemoveHandler(OnLogoutSucceed);

            SuperSDK.INS.OnMsg.RemoveHandler(OnChannelExitGame);
        }

        private void OnLogoutSucceed()
        {
            SuperSDK.INS.ChannelHideToolBar();

            // After a channel logout the toolbar is hidden and the whole game restarts.
            SGGame.Ins.Restart();
        }

        private void OnChannelPaySucceed()
        {
            // Listeners get the plan stored by DoPay. Since it is cleared right after, a second
            // success message without a new DoPay passes null.
            mAEG.onPaySucceed.Trigger(this, mCurrPayPlan);

            mCurrPayPlan = null;

            // With manual delivery, the success prompt comes from DoDelivery on a SUCC reply
            // instead of from here.
            if (SuperSDK.INS.NeedManualDelivery)
            {
                CheckPendingDelivery();
            }
            else
            {
                mInjector.GetObject<SGViewFacade>().OpenFloat(CommonExtensions.GetLan("COMMON_CHARGE_SUCCESS_PROMPT"));
            }
        }

        private void OnEnterGame()
        {
			//-------------------------------------------------------
			// 通知渠道玩家已进入服务器
			//-------------------------------------------------------
            SuperSDK.INS.OnEnterGameSucceed();

            // On entering the game, any deliveries the SDK still lists as pending are sent.
            if (SuperSDK.INS.NeedManualDelivery)
            {
                CheckPendingDelivery();
            }
        }

        private void CheckPendingDelivery()
        {
            var infoList = SuperSDK.INS.PendingDeliveryList;

            // A blank list starts no job.
            if (infoList.IsNotBlank())
            {
                DoDeliveryList(infoList).RunAsJob();
            }
        }

        private IEnumerator<Yieldable> DoDeliveryList(IList<DeliveryInfo> infoList)
        {
            // Reset once before the loop, not per item. DoDelivery sets it on a REDO reply.
            mNeedRedelivery = false;

            foreach (var info in infoList)
            {
                // Each delivery runs as its own job and this loop waits for it, so items go out
                // one at a time.
                yield return DoDelivery(info).RunAsJob();

                if (mNeedRedelivery)
                {
                    // A delivery is sent at most twice: after one second it is retried once, and
                    // the flag is not checked again for that item.
                    yield return Jobs.WaitSecond(1f);

                    yield return DoDelivery(info).RunAsJob();
                }
            }
        }

        private IEnumerator<Yieldable> DoDelivery(DeliveryInfo info)
        {
            // Same address as the one built in DoAuth, so mPFToken must be set.
            string notiURL = string.Format("{0}/{1}{2}", SuperSDK.INS.AccessServerHost, SuperSDK.INS.AccessServerName, mPFToken.PayPath);

            AsyncResult<WebResult<string>> webResult = SuperSDK.INS.NotiDelivery(notiURL, info.Params);

            yield return webResult;

            if (webResult.Successful)
            {
                WebResult<string> dto = webResult.TakeResult();

                string txt = dto.Body;

                // A blank body, like a failed request, ends the job with no prompt and no flag
                // change.
                if (txt.IsBlank())
                {
                    yield break;
                }

                // Only the exact replies SUCC, REDO and FAIL act; any other text is ignored. SUCC
                // also reports the delivery key to the SDK, while FAIL only shows the failure
                // prompt.
                switch (txt)
                {
                    case "SUCC":
                        SuperSDK.INS.OnDelirveredSucceed(info.Key);

                        mInjector.GetObject<SGViewFacade>().OpenFloat(CommonExtensions.GetLan("COMMON_CHARGE_SUCCESS_PROMPT"));

                        break;
                    case "REDO":
                        mNeedRedelivery = true;

                        break;
                    case "FAIL":
                        mInjector.GetObject<SGViewFacade>().OpenFloat(CommonExtensions.GetLan("COMMON_CHARGE_FAIL_PROMPT"));

                        break;
                }
            }
        }

		private void OnLoadGame()
		{
			// Unlike OnCreateRole, the payload here comes from the loaded GameDTO rather than from
			// live services.
			GameDTO gameDTO = mInjector.GetObject<GameDTOHolder>().GameDTO;

			long goldNum = 0;

			long syceeNum = 0;

			// Gold and sycee stay 0 when the list is missing or blank. If a type appears more than
			// once, the last matching entry wins.
			if (gameDTO.resourcesList != null && gameDTO.resourcesList.resourcesList.IsNotBlank())
			{
				foreach (var res in gameDTO.resourcesList.resourcesList)
				{
					if (res.resType == (int) ResourcesType.GOLD)
					{
						goldNum = res.number;
					}
					else if (res.resType == (int) ResourcesType.SYCEE)
					{
						syceeNum = res.number;
					}
				}
			}

			string legionName = string.Empty;

			// Without legion membership the legion name stays empty.
			if (gameDTO.legionMember != null)
			{
				legionName = gameDTO.legionMember.legion.name;
			}

			//-------------------------------------------------------
			// 提交信息给渠道服务器
			//-------------------------------------------------------
			GameDataInfo data = new GameDataInfo() {
				PlayerID = gameDTO.player.playerID,
				PlayerName = gameDTO.player.name,
				PlayerLevel = gameDTO.player.level,
                PlayerVipLevel = gameDTO.vipDTO.level,
				PlayerCreateTime = gameDTO.player.createAt.ToString(),
				GameMoney = goldNum,
				RealMoney = syceeNum,
				LegionName = legionName,
				Gender = gameDTO.player.gender.ToEnum<Gender>()
			};

			SuperSDK.INS.OnLoadGameDataSucceed(data);
		}
    }
}
