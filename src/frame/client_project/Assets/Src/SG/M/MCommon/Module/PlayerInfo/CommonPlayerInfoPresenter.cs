/*
 * Drives a pop-up that shows another player's profile and the actions allowed for the way it was
 * opened. OnViewEnter reads three view arguments: the player ID, the open type and an optional
 * CityPlace. It sets the open-type panel flags and the position text at once, then starts
 * GetPlayerInfo as a job that fetches the role from the server and copies it into
 * CommonPlayerInfoViewData. CommonPlayerInfoView's button handlers call the public action methods,
 * and most of these end by closing the view. The world actions (mark, check, attack, station) read
 * the stored CityPlace, so they depend on OnViewEnter having received one.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MChat;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MFriend;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MPlayer.Domain.Office;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.Server.DTO;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCommon.PlayerInfo
{
    class CommonPlayerInfoPresenter : Presenter
    {
        /// <summary>
        /// Observable state the bound panel reads; this presenter writes the player, position,
        /// boom, button-panel and layout values into it.
        /// </summary>
        [Inject] private CommonPlayerInfoViewData mViewData;

        [Inject] private ChatService mChatService;
        [Inject] private ChatEventGroup mChatEG;
        [Inject] private FriendService mFriendService;
        [Inject] private LeaderRemoteService mLeaderRS;
        [Inject] private PlayerService mPlayerService;
        [Inject] private ResourcesService mResourcesService;
        [Inject] private ItemService mItemService;
        [Inject] private WorldService mWorldService;
        [Inject] private LegionService mLegionService;
        [Inject] private ResourcesService mResService;

        /// <summary>
        /// Target city from the third view argument; null when none was passed, in which case the
        /// position shows the unknown-position text.
        /// </summary>
        private CityPlace mCityPlace = null;


        public override void OnViewEnter(object[] args)
        {
            base.OnViewEnter(args);

            // Argument order is fixed: player ID, open type, CityPlace. These casts unbox, so
            // args[0] must hold a boxed long; a boxed int throws InvalidCastException.
            mViewData.PlayerID.Value = (long)args[0];
            mViewData.OpenType.Value = (PlayerInfoOpenType)args[1];
            mCityPlace = (CityPlace)args[2];

            // Must follow the OpenType assignment, because every panel flag and Lua layout value
            // is derived from it.
            UpdateBtns();


            if (mCityPlace.IsNotNull())
            {
                // Inserts column, then row, into the localized position template.
                mViewData.Position.Value = CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_POSITION").Formatx(mCityPlace.Position.Col, mCityPlace.Position.Row);
            }
            else
            {
                mViewData.Position.Value = CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_UNKNOW_POSITION");
            }


            // Passing the observable relies on its conversion to long; the fetch runs as a job, so
            // the panel shows default values until the reply arrives.
            JobCenter.Ins.RunJob(GetPlayerInfo(mViewData.PlayerID));
        }

        IEnumerator<Yieldable> GetPlayerInfo(long playerID)
        {
            Assets.Src.SG.System.ServerService.ServerResult result = mLeaderRS.GetPlayerInfo(playerID);

            // Suspends the job until the server result is ready; on failure nothing below runs and
            // the view keeps the values it already had.
            yield return result;

            if (result.Succeed)
            {
                BasicPlayer player = new BasicPlayer();
                player.Update(result.Response.GetBody<RoleDTO>());

                // Finds the office item model whose OfficeType equals the role's; only when one is
                // found is the office name filled, otherwise it stays empty from the BasicPlayer
                // constructor.
                OfficeModel model = mItemService.GetItemModels<OfficeModel>(SGItemType.OFFICE).Stream().Filter(i => i.OfficeType == player.OfficeType).GetFirst().Value;

                if (model.IsNotNull())
                {
                    player.UpdateOfficeName(model.Name);
                }


                mViewData.UpdatePlayer(player);

                // Same legion shows Station and any other legion shows Attack, so after a
                // successful reply exactly one of the two buttons is on.
                mViewData.ShowStationBtn.Value = mLegionService.IsSameLegion(mViewData.LegionID);
                mViewData.ShowAttackBtn.Value = !mViewData.ShowStationBtn;

                // Boom is shown only for the two world open types; a city at 300 of 1000, for
                // example, gets current and max joined by a slash as text and a BoomLerp of 0.3.
                mViewData.IsShowBoom.Value = mViewData.OpenType.Value.IsIn(PlayerInfoOpenType.WORLD_PLAYER, PlayerInfoOpenType.WORLD_SELF);
                if (mViewData.OpenType.Value.IsIn(PlayerInfoOpenType.WORLD_PLAYER, PlayerInfoOpenType.WORLD_SELF))
                {
                    mViewData.Boom.Value = mCityPlace.CityBoom.ToString().AppendSlash().Append(mCityPlace.CityMaxBoom);
                    mViewData.BoomLerp.Value = (float)mCityPlace.CityBoom / (float)mCityPlace.CityMaxBoom;
                }
            }
        }

        private void UpdateBtns()
        {
            // Each panel flag matches one open type, except that CHAT and MAIL share the chat
            // panel, so at most one panel is visible.
            mViewData.ShowRankBtnPanel.Value = mViewData.OpenType.Value == PlayerInfoOpenType.RANK;
            mViewData.ShowWorldSelfBtnPanel.Value = mViewData.OpenType.Value == PlayerInfoOpenType.WORLD_SELF;
            mViewData.ShowWorldPlayerBtnPanel.Value = mViewData.OpenType.Value == PlayerInfoOpenType.WORLD_PLAYER;
            mViewData.ShowFriendBtnPanel.Value = mViewData.OpenType.Value == PlayerInfoOpenType.FRIEND;
            mViewData.ShowChatBtnPanel.Value = mViewData.OpenType.Value.IsIn(PlayerInfoOpenType.CHAT, PlayerInfoOpenType.MAIL);

            // Spacing and height come from Lua source held in localized text, called with the open
            // type's name, so each open type can size the panel differently.
            mViewData.Spacing.Value = GetSpacingY();
            mViewData.PanelHeight.Value = GetHeight();
        }

        private float GetSpacingX() {
            return (float)LuaService.Ins.DoFuncString<double>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_GET_SPACING_X_LUA"), mViewData.OpenType.Value.GetName());
        }

        private float GetSpacingY()
        {
            return (float)LuaService.Ins.DoFuncString<double>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_GET_SPACING_Y_LUA"), mViewData.OpenType.Value.GetName());
        }

        private int GetHeight()
        {
            // Convert.ToInt32 rounds the Lua double to the nearest integer with ties going to
            // even, so 412.5 becomes 412 and 413.5 becomes 414.
            return global::System.Convert.ToInt32(LuaService.Ins.DoFuncString<double>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_GET_HEIGHT_LUA"), mViewData.OpenType.Value.GetName()));
        }

        /// <summary>
        /// Sends the friend request and closes right away; nothing here waits for a result.
        /// </summary>
        public void AddFriend()
        {
            mFriendService.AddFriend(mViewData.PlayerID);
            CloseView();
        }

        public void DeleteFriend()
        {
            // Deletion and closing happen only inside the confirm box's callback; if that callback
            // never runs, the friend stays and the view remains open.
            ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_DELETE_FRIEND_PROMPT_DESC"), () => {
                mFriendService.DeleteFriend(mViewData.PlayerID);
                CloseView();
            });
        }

        public void WriteMail()
        {
            ViewFacade.OpenWriteMail(mViewData.Name, string.Empty);
            CloseView();
        }

        public void OpenChat()
        {
            // Chat only starts for an online player; for an offline player a prompt appears and
            // the view stays open.
            if ((bool)mViewData.Online)
            {
                // When opened from chat, an event asks the existing chat to address this player
                // instead of opening a separate private chat.
                if (mViewData.OpenType.Value == PlayerInfoOpenType.CHAT)
                {
                    mChatEG.OnSpeakToPlayer.Trigger(mViewData.Name);
                }
                else
                {
                    ViewFacade.OpenPrivateChat(mViewData.Name);
                }

                CloseView();
            }
            else
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("COMMON_PLAYER_INFO_FRIEND_OFFLINE_TIP"));
            }
        }

        public void Shield()
        {
            mChatService.AddShield(mViewData.PlayerID, mViewData.Name);
            CloseView();
        }

        public void Mark()
        {
            // Closes first, then opens the mark view with the stored CityPlace, head number and
            // player ID.
            CloseView();
            ViewFacade.OpenMarkInfo(mCityPlace, mViewData.Head, mViewData.PlayerID);
        }

        public void Check()
        {
            // Runs only after confirmation; it reconnoitres by the CityPlace's player ID rather
            // than by the viewed PlayerID.
            global::System.Action action = () =>
            {
                CloseView();
                mWorldService.ReconnoitrePlayer(mCityPlace.PlayerID);
            };

            var data = new Dictionary<string, object>();
            data["cityPlace"] = mCityPlace;

            // Takes the first cost demand of the reconnoitre action so the confirm text can show
            // its expected amount and the cost model's name.
            DemandResult demand = mItemService.TryToDoAction(LocalAction.WORLD_PLAYER_RECONNOITRE_NORMAL, mCityPlace.Model, data).GetFirstCostDemandResult();

            ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("WORLD_RECONNOITRE_TIP").Formatx(demand.ExpectValue, demand.Model.Name), action);
        }

        public void Attack()
        {
            // While the own place is protected, attacking needs an extra confirmation before the
            // troop screen opens.
            if (mWorldService.IsProtectingByMyPlace)
            {
                ViewFacade.OpenNormalConfirmBox(
                    CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_ATTACK_TIP"),
                    OpenTroopForWorld
                );
            }
            else
            {
                OpenTroopForWorld();
            }
        }

        void OpenTroopForWorld()
        {
            // Only when the rob action's first cost is satisfied does the view close and the troop
            // screen open; otherwise the view stays and an energy purchase is started.
            var demand = mItemService.TryToDoAction(LocalAction.WORLD_CITY_ROB_BATTLE_START, mCityPlace.Model).GetFirstCostDemandResult();

            if (demand.Satisfied)
            {
                CloseView();
                ViewFacade.OpenTroop(
                    TroopTarget.CreateTroopTargetForCityRob(
                        mCityPlace,
                        mWorldService.MyPosition,
                        CommonExtensions.GetLan("TROOP_ATTACK_TARGET_DESC").Formatx(mCityPlace.Name, mCityPlace.Position.Col, mCityPlace.Position.Row)
                        )
                );
            }
            else
            {
                mResService.BuyResource(ResourcesType.ENERGY, 1, false);
            }
        }

        public void Station()
        {
            // Same cost check as attack but for the station action; both build the target
            // description from the same text key with name, column and row.
            var demand = mItemService.TryToDoAction(LocalAction.WORLD_CITY_STATION_SEND_NORMAL, mCityPlace.Model).GetFirstCostDemandResult();

            if (demand.Satisfied)
            {
                CloseView();
                ViewFacade.OpenTroop(
                    TroopTarget.CreateTroopTargetForCityStation(
                        mCityPlace,
                        mWorldService.MyPosition,
                        CommonExtensions.GetLan("TROOP_ATTACK_TARGET_DESC").Formatx(mCityPlace.Name, mCityPlace.Position.Col, mCityPlace.Position.Row)

                    )
                );
            }
            else
            {
                mResService.BuyResource(ResourcesType.ENERGY, 1, false);
            }
        }

        public void EnterCity()
        {
            CloseView();
            // Closes before switching the world state to the main city.
            mWorldService.ChangeaWorldState(WorldState.MAIN_CITY);
        }
    }
}
