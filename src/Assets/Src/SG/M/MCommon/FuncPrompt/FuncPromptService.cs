/*
 * Gathers numeric prompt values by FuncPromptType from registered providers, with a per-type
 * ignore set that mutes GetValue but not GetRawValue. The constructor publishes the instance
 * through Ins. Start creates the provider map and ignore set, and Stop clears and drops them, so
 * registering providers and editing ignores need Start to have run. Helper methods read resource,
 * goods, mission and rank state from the injected services.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using FF;
using FF.Common;
using FF.Common.Stream;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MCommon.FuncPrompt {
class FuncPromptService : Service {
    [Inject(false)]
    ResourcesService mResService;
    [Inject(false)]
    MissionService mMissionService;
    [Inject(false)]
    RankService mRankService;
    [Inject(false)]
    PackagesService mPackagesService;

    IDictionary<FuncPromptType, FuncPromptProvider> mProviderMap;
    HashSet<FuncPromptType> mIgnores;

    static FuncPromptService ins;
    public FuncPromptService() {
        ins = this;
    }

    public static FuncPromptService Ins {
        get {
            return ins;
        }
    }

    public void RegisterProvider(FuncPromptProvider provider, FuncPromptType type) {
        // Wraps the single type in an array, so the same first-wins rule applies.
        RegisterProvider(provider, Stream<FuncPromptType>.Of(type).ToArray());
    }

    public void RegisterProvider(FuncPromptProvider provider, params FuncPromptType[] typeList) {
        typeList.Stream().ForEach(type => {
            // Only the first provider registered for a type is kept; later ones for that type are
            // skipped without error.
            if (!mProviderMap.ContainsKey(type)) {
                mProviderMap.Add(type, provider);
            }
        });
    }

    /// <summary>
    /// Returns 0 when no provider exists or the type is ignored; for example, a provider giving 3
    /// for an ignored type yields 0 here but 3 from GetRawValue.
    /// </summary>
    public int GetValue(FuncPromptType type) {
        if (mProviderMap.ContainsKey(type)&&!IsIgnore(type)) {
            return mProviderMap[type].GetFuncPromptValue(type);
        }
        return 0;
    }

    /// <summary>
    /// Ignored or unregistered types add 0, and an empty list gives 0.
    /// </summary>
    public int GetValue(params FuncPromptType[] typeList) {
        int amount = 0;
        if(typeList.Length>0) {
            for(int i=0; i < typeList.Length; i++) {
                amount += GetValue(typeList[i]);
            }
        }
        return amount;
    }

    public int GetRawValue(FuncPromptType type) {
        if (mProviderMap.ContainsKey(type)) {
            return mProviderMap[type].GetFuncPromptValue(type);
        }
        return 0;
    }

    public int GetResValue(ResourcesType type) {
        // Convert.ToInt32 throws OverflowException when the count falls outside the int range.
        return Convert.ToInt32(mResService.GetResourceNum(type));
    }

    public int GetGoodsValue(int goodsItemID) {
        return Convert.ToInt32(mPackagesService.GetGoodsNum(goodsItemID));
    }

    public int GetMissionCount(SGMissionType type, MissionState state) {
        var list = mMissionService.GetMissionList(type);
        int count = 0;
        // Counts only the entries of the given mission type whose IsFinished is set.
        for(int i=0;i<list.Count;i++) {
            if (list[i].IsFinished) {
                count++;
            }
        }
        return count;
    }

    public bool CanGainActivityRankReward(SGRankType type) {
        return mRankService.CanGainPeriodRankReward(type);
    }

    public bool IsIgnore(FuncPromptType type) {
        // With no set, before Start or after Stop, every type counts as ignored, so GetValue
        // returns 0.
        if(mIgnores.IsNull()) {
            return true;
        }
        return mIgnores.Contains(type);
    }

    public void AddIgnore(FuncPromptType type) {
        mIgnores.Add(type);
    }

    public void RemoveIgnore(FuncPromptType type) {
        mIgnores.Remove(type);
    }

    IEnumerator<FF.Worker.Yieldable> Service.Start() {
        mProviderMap = new Dictionary<FuncPromptType, FuncPromptProvider>();
        mIgnores = new HashSet<FuncPromptType>();
        yield break;
    }

    /// <summary>
    /// Afterwards IsIgnore treats every type as ignored until Start runs again.
    /// </summary>
    void Service.Stop() {
        mProviderMap.Clear();
        mProviderMap = null;
        mIgnores.Clear();
        mIgnores = null;
    }
}
}
