/*
 * Fills the group war screen's observable view data from the group war service, and reacts to the
 * view's buttons and to the end of each animation. UpdateInfo is the entry point. It stores the
 * avatar-loading callback, writes the header texts and next-member grids, and rebuilds the round
 * data through UpdateBattle, which triggers the battle animation. It then merges the new records
 * into the kept history and fills the result panel. When an animation ends, NextRound publishes
 * the history and then either asks the service for the next war or sets the end flag. A
 * group-war-changed event runs UpdateInfo again with the stored callback.
 */
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MBattle;
using System.Collections.Generic;
using System;
using Assets.Src.SG.M.MGroupWar.Domain;
using Assets.Src.SG.System;
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
namespace Assets.Src.SG.M.MGroupWar.View
{
    class GroupWarPresenter : Presenter
    {
        [Inject] private GroupWarViewData mViewData;
        [Inject] private GroupWarService mGWS;
        [Inject] private BattleService mBS;
        [Inject] private GroupWarEventGroup mGWEG;
        [Inject] private ItemService mIS;
        /// <summary>
        /// History of fought rounds kept across UpdateInfo calls, newest batch first. It is null
        /// before the first UpdateInfo and after PlayBack or view exit.
        /// </summary>
        private List<GroupWarRecord> records;

        /// <summary>
        /// Set by UpdateInfo and reused by OnGroupWarChanged. UpdateInfo must therefore run once
        /// before the change event fires, or UpdateBattle would call a null callback for any
        /// battler with TotalNum above zero.
        /// </summary>
        private Action<GroupWarBattlerItemViewData, string> mLoadCallback;

        public void UpdateInfo(Action<GroupWarBattlerItemViewData, string> loadCallback)
        {
            // Stored before UpdateBattle runs, because the round lambda calls it once per shown
            // battler.
            mLoadCallback = loadCallback;
            mViewData.AttackText.Value = CommonExtensions.FormatRed(CommonExtensions.GetLan("GROUP_WAR_VIEW_ATTACK_INFO")) + " " + mGWS.RemainAttNum;
            mViewData.DefendText.Value = mGWS.RemainDefNum + " " + mGWS.DefName.FormatColor(UnityEngine.Color.blue);
            mViewData.RoundText.Value = FFExtensions.Formatx(CommonExtensions.GetLan("GROUP_WAR_RESULT_VIEW_ROUND_INFO"), new object[]{mGWS.Round});
            // Both grids show only a head icon per member, over the same frame sprite.
            mViewData.NextAttMembers.RefreshDataList(mGWS.NextAttMembers, (data, item) =>
            {
                data.IconName.Value = item.Head.ToString();
                data.BgName.Value = "touxiangkuang";
            });
            mViewData.NextDefMembers.RefreshDataList(mGWS.NextDefMembers, (data, item) =>
            {
                data.IconName.Value = item.Head.ToString();
                data.BgName.Value = "touxiangkuang";
            });

            // UpdateBattle reads mGWS.WarRecords directly. The round panel therefore shows only
            // the current batch, while the record list shows the whole history.
            UpdateBattle();
            // Creates the list on first use or after it was discarded.
            if (FFExtensions.IsBlank<GroupWarRecord>(records))
            {
                records = new List<GroupWarRecord>();
            }
            // Reverse, append, reverse puts the new batch in front, in reversed order. For
            // example, history [a,b] with new records [c,d] becomes [b,a], then [b,a,c,d], then
            // [d,c,a,b].
            records.Reverse();
            records.AddRange(mGWS.WarRecords);
            records.Reverse();

            UpdateWarResult();
        }

        /// <summary>
        /// Hands the record's report string straight to the battle service to be played.
        /// </summary>
        public void CheckReport(string battleReport)
        {
            mBS.PlayReport(battleReport);
        }

        public void NextRound()
        {
            // The history reaches the record list only here, after a round's animation has ended,
            // so a record appears only after its battle was shown.
            UpdateRecord();
            // Later rounds skip the start effect; OnViewEnter and PlayBack turn it back on.
            mViewData.battle.ShowStartAnime.Value = false;
            if (!mGWS.End)
            {
                // If the service then raises onGroupWarChanged, OnGroupWarChanged runs UpdateInfo
                // for the next round.
                mGWS.CheckNextGroupWar();

            }
            else
            {
                mViewData.End.Value = true;
            }
        }

        /// <summary>
        /// Discards the history and resets both flags so a replay starts like a fresh entry, then
        /// asks the service to replay.
        /// </summary>
        public void PlayBack()
        {
            if (FFExtensions.IsNotBlank<GroupWarRecord>(records))
            {
                records.Clear();
                records = null;
            }

            mViewData.battle.ShowStartAnime.Value = true;
            mViewData.End.Value = false;
            mGWS.PlayBack();
        }

        private void UpdateBattle()
        {
            // Builds one round item per current war record. Each side gets an avatar-load request
            // and a show flag only for battlers whose TotalNum is above zero.
            mViewData.battle.Rounds.RefreshDataList(mGWS.WarRecords, (data, item) =>
            {
                //显示攻防者信息

                data.Attcker.Name.Value = item.Attacker.Member.Name;
                data.Attcker.Avatars.Clear();
                data.Attcker.ShowAvatars.Clear();
                FighterModel model;
                foreach (GroupWarBattlerInfo battlerInfo in item.Attacker.BattlerInfos)
                {
                    // The model is looked up even for battlers that the check below skips.
                    model = mIS.GetItemModel<FighterModel>(battlerInfo.ItemID);
                    if (battlerInfo.TotalNum > 0)
                    {
                        mLoadCallback(data.Attcker, model.AvatarName);
                        // The flag records whether that battler survived;
                        // GroupWarBattlerItem.ShowResult pairs it by index with the loaded
                        // avatars.
                        data.Attcker.ShowAvatars.Add(battlerInfo.RemainNum > 0);
                    }
                }
                // ChangeNums becomes a sprite-name sequence for the floating number. A positive
                // alterNum uses harm digits; a negative one adds a leading cure plus sign and uses
                // cure digits; zero shows nothing. If Format_resource gives "25" for 25, the list
                // is harmNum-2, harmNum-5.
                data.Attcker.ChangeNums.Clear();
                var alterNum = item.Attacker.TotalAlterNum;
                if (alterNum != 0)
                {
                    string prefix = "harmNum-";
                    if (alterNum < 0)
                    {
                        data.Attcker.ChangeNums.Add("cureNum-add");
                        prefix = "cureNum-";
                    }
                    foreach (var c in (alterNum.Format_resource()).ToCharArray())
                    {
                        data.Attcker.ChangeNums.Add(prefix + c);
                    }
                }

                data.Defender.Name.Value = item.Defender.Member.Name;
                data.Defender.Avatars.Clear();
                data.Defender.ShowAvatars.Clear();

                foreach (GroupWarBattlerInfo battlerInfo in item.Defender.BattlerInfos)
                {
                    var model2 = mIS.GetItemModel<FighterModel>(battlerInfo.ItemID);
                    if (battlerInfo.TotalNum > 0)
                    {
                        mLoadCallback(data.Defender, model2.AvatarName);
                        data.Defender.ShowAvatars.Add(battlerInfo.RemainNum > 0);
                    }
                }
                data.Defender.ChangeNums.Clear();
                // Same number rule as for the attacker side.
                alterNum = item.Defender.TotalAlterNum;
                if (alterNum != 0)
                {
                    string prefix = "harmNum-";
                    if (alterNum < 0)
                    {
                        data.Defender.ChangeNums.Add("cureNum-add");
                        prefix = "cureNum-";
                    }
                    foreach (var c in (alterNum.Format_resource()).ToCharArray())
                    {
                        data.Defender.ChangeNums.Add(prefix + c);
                    }
                }
                data.AttackWin.Value = item.AttWin;
            });

            //播报战斗
            mViewData.battle.ShowAnime.Trigger(true);
        }

        private void UpdateWarResult()
        {
            // The result panel is filled only when the service has a war result; otherwise it
            // keeps its previous texts.
            if (FFExtensions.IsNotNull(mGWS.WarResult))
            {
                mViewData.Result.DefenderName.Value = FFExtensions.Formatx(CommonExtensions.GetLan("GROUP_WAR_RESULT_VIEW_DEFEND_INFO"), new object[]{mGWS.DefName});
                // Both join lines share one format key and both loss lines share another; only the
                // numbers and colours differ.
                mViewData.Result.AttackerNum.Value = FFExtensions.Formatx(CommonExtensions.GetLan("GROUP_WAR_RESULT_VIEW_JOIN_INFO"), new object[]{CommonExtensions.FormatGreen(mGWS.WarResult.AttackerNum.ToString())});
                mViewData.Result.AttackerLostNum.Value = FFExtensions.Formatx(CommonExtensions.GetLan("GROUP_WAR_RESULT_VIEW_LOSE_INFO"), new object[]{CommonExtensions.FormatColor(mGWS.WarResult.LostAttNum.ToString(), UnityEngine.Color.yellow)});
                mViewData.Result.DefenderNum.Value = FFExtensions.Formatx(CommonExtensions.GetLan("GROUP_WAR_RESULT_VIEW_JOIN_INFO"), new object[]{CommonExtensions.FormatGreen(mGWS.WarResult.DefendersNum.ToString())});
                mViewData.Result.DefenderLostNum.Value = FFExtensions.Formatx(CommonExtensions.GetLan("GROUP_WAR_RESULT_VIEW_LOSE_INFO"), new object[]{CommonExtensions.FormatColor(mGWS.WarResult.LostDefNum.ToString(), UnityEngine.Color.yellow)});
                mViewData.Result.AttackerWin.Value = mGWS.WarResult.AttackWin;
            }
        }

        private void UpdateRecord()
        {
            mViewData.Records.RefreshDataList(records, (data, item) =>
            {
                // Uses one win format with the winner's name first: attacker then defender on an
                // attacker win, reversed otherwise.
                if (item.AttWin)
                {
                    data.InfoText.Value = FFExtensions.Formatx(CommonExtensions.GetLan("GROUP_WAR_VIEW_WIN_INFO"), new object[]{item.Attacker.Member.Name, item.Defender.Member.Name});
                }
                else
                {
                    data.InfoText.Value = FFExtensions.Formatx(CommonExtensions.GetLan("GROUP_WAR_VIEW_WIN_INFO"), new object[]{item.Defender.Member.Name, item.Attacker.Member.Name});
                }
                // This is the string a CheckBtn click later passes to CheckReport.
                data.BattleReport.Value = item.BattleReport;
            });
        }

        /// <summary>
        /// Every visit starts with the start effect enabled and the end flag cleared.
        /// </summary>
        public override void OnViewEnter(object[] args)
        {
            mViewData.battle.ShowStartAnime.Value = true;
            mViewData.End.Value = false;
        }

        public override void OnViewExit()
        {
            if (FFExtensions.IsNotBlank<GroupWarRecord>(records))
            {
                records.Clear();
                records = null;
            }
        }

        public override void OnViewActivated()
        {
            // Subscribed only while the view is active, so changes made in the background do not
            // rebuild it.
            mGWEG.onGroupWarChanged.AddHandler(new FF.Event.Handler(OnGroupWarChanged));
        }

        public override void OnViewDeactivate()
        {
            mGWEG.onGroupWarChanged.RemoveHandler(new FF.Event.Handler(OnGroupWarChanged));
        }

        void OnGroupWarChanged()
        {
            UpdateInfo(mLoadCallback);
        }
    }
}
