/*
 * Builds and runs one battle playback at a time from a BattleReportDTO. CreateBattle turns the
 * report into a Battlefield of troops, battlers, skills with their effects, and buffs. It wraps
 * that in a PlaybackContext and BattleCommander, then queues the report's motions. The only state
 * is the current commander: InBattle means it exists, StartBattle requires it, and StopBattle
 * clears it. Calls must go CreateBattle, then StartBattle, then StopBattle before another
 * CreateBattle. Reports pushed by the server, and those fetched by PlayReport, are both handed to
 * the view facade's OpenBattle.
 */
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.Playback;
using Assets.Src.SG.M.MBattle.Motion;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.M.MNpc;

namespace Assets.Src.SG.M.MBattle
{
  /// <summary>
  /// 战斗服务
  /// </summary>
  internal class BattleService : BasicService
  {
    [Inject(false)]
    ItemService mItemService;

    [Inject(false)]
    NpcService mNpcService;

    [Inject(false)]
    SGViewFacade mViewFacade;

    [Inject(false)]
    BattleRemoteService mBattleRS;

    /// <summary>
    /// Non-null exactly while a battle exists; both InBattle and CurrBattlefield are derived from
    /// it.
    /// </summary>
    private BattleCommander mCurrCommander;

    /// <summary>
    /// 当前战斗背景
    /// </summary>
    public Battlefield CurrBattlefield
    {
      get
      {
        if (InBattle)
        {
          // The battlefield is reached through the commander's context, so it returns null once
          // StopBattle has cleared the commander.
          return mCurrCommander.Context.Battlefield;
        }
        else 
        {
          return null; 
        }
      }
    }

    /// <summary>
    /// 是否在战斗中
    /// </summary>
    public Boolean InBattle
    {
      get
      {
        return mCurrCommander.IsNotNull();
      }
    }

    public void CreateBattle(BattleReportDTO reportDTO)
    {
      // Only one battle may exist, so a second CreateBattle without StopBattle throws.
      if (InBattle)
      {
        throw new Exception("已经创建了一场战斗!!");
      }
      // The commander is assigned only after the battlefield is fully built. If any lookup throws
      // midway, InBattle stays false.
      Battlefield bf = new Battlefield();
      // Attack troops are added before defend troops. Each CreateTroop also creates and adds that
      // troop's battlers.
      CreateTroop(bf, reportDTO.attackTroops);
      CreateTroop(bf, reportDTO.defendTroops);

      // Each skill ID is resolved to a SkillModel. Its effects are put on the battlefield (Peek)
      // before the skill itself is added.
      reportDTO.skills.Stream<Int32>()
        .Map<SkillModel>(i=>mItemService.GetItemModel<SkillModel>(i))
        .Peek(i=>i.Effects.Stream().ForEach(i2=>bf.PutEffect(i2)))
        .ForEach(i => bf.AddSkill(i));

      reportDTO.buffs
        .Stream()
        .Map<BuffModel>(i=>mItemService.GetItemModel<BuffModel>(i))
        .ForEach(i => bf.AddBuff(i));

      mCurrCommander = new BattleCommander(new PlaybackContext(bf));

      // Motions are converted from DTOs and queued in report order, which is the order the
      // commander receives them.
      reportDTO.motions.Stream().Map<BattleMotion>(i => BattleMotionImpl.ForDTO(i))
        .ForEach(i => mCurrCommander.AddMotion(i));
    }

    /// <summary>
    /// 开始战斗。
    /// </summary>
    public void StartBattle()
    {
      if (InBattle)
      {
        mCurrCommander.Start();
      }
      else
      {
        throw new Exception("请先创建战斗!!");
      }
    }

    /// <summary>
    /// 停止战斗
    /// </summary>
    public void StopBattle()
    {
      if (InBattle)
      {
        // Stop comes first, then the reference is cleared so InBattle turns false. The method does
        // nothing when no battle exists.
        mCurrCommander.Stop();
        mCurrCommander = null;
      }
    }

    protected override IEnumerator<Yieldable> Start()
    {
      // A pushed report opens the battle view with the flag false; PlayReport passes true for the
      // same call.
      ListenPush<BattleReportDTO>(BattleReportDTO._DTOID_, dto => mViewFacade.OpenBattle(dto, false));
      yield break;
    }

    /// <summary>
    /// On service stop, any running battle is stopped and cleared.
    /// </summary>
    protected override void Stop()
    {
      if (InBattle)
      {
        StopBattle();
      }
    }

    private void CreateTroop(Battlefield battlefield, BattleTroopsDTO dto)
    {
      var bt= Assets.Src.SG.M.MBattle.Domain.BattleTroop.Create();
      bt.Camp=(Server.Enum.Camp)dto.camp;
      var itemModel=mItemService.GetItemModel<Assets.Src.Core.Framework.Domain.BasicItemModel>(dto.itemID);
      string name=String.Empty;
      // Player troops use the DTO name directly. NPC troops get their name from NpcService using
      // the name, symbol and item ID. Any other item type leaves the name empty.
      if(itemModel.ItemType==Server.Enum.SGItemType.PLAYER_TROOPS||itemModel.ItemType==Server.Enum.SGItemType.PLAYER_TROOPS_OWNER)
      {
        name=dto.name;
      }
      else if(itemModel.ItemType==Server.Enum.SGItemType.NPC_TROOPS)
      {
        name=mNpcService.GetName(dto.name,dto.symbol,dto.itemID);
      }
      bt.Name=name;
      bt.Level=(int)dto.level;
      // Each battler DTO is created and added to the battlefield while its ID is collected, so the
      // troop's BattlerIDs matches the battlers it added, in DTO order.
      bt.BattlerIDs=dto.battlers.Stream().Peek(i=>this.CreateBattler(battlefield,i)).Map<int>(i=>i.id).ToList();
      // Create returns the inner interface so the setters can be used. Outer hands the battlefield
      // the BattleTroop with its read-only view.
      battlefield.AddTroop(bt.Outer);
    }

    private void CreateBattler(Battlefield battlefield, BattlerDTO dto)
    {
      var bt=Domain.Battler.Create();
      bt.ID=dto.id;
      bt.ItemID=dto.itemID;
      bt.Level=dto.level;
      bt.HP=dto.HP;
      bt.MaxHP=dto.maxHP;
      bt.MP=dto.MP;
      bt.Star=dto.star;
      bt.UnitMaxHP=dto.unitMaxHP;
      // The fighter model is looked up by the same item ID as the battler.
      bt.FighterModel=mItemService.GetItemModel<FighterModel>(dto.itemID);
      battlefield.AddBattler(bt.Outer);
    }
    /// <summary>
    /// 播放战报
    /// </summary>
    /// <param name="reportID"></param>
    public void PlayReport(String reportID)
    {
      // Starts the fetch as a background job and returns before the report arrives.
      DoPlayReport(reportID).RunAsJob();
    }

    IEnumerator<Yieldable> DoPlayReport(String reportID)
    {
      var result = mBattleRS.Report(reportID);
      // Waits for the remote call. If it fails, nothing is opened.
      yield return result;
      if (result.Succeed)
      {
        mViewFacade.OpenBattle(result.Response.GetBody<BattleReportDTO>(),true);
      }
    }

  }
}
