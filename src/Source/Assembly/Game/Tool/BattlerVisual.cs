/*
 * Drives one battler's on-screen reactions. BindData subscribes to the view data's skill and buff
 * signals, and each handler runs a coroutine job that animates, shows effects or updates HP, then
 * calls Over on the info. OnAdded must supply the BattlePanel before any handler that needs it
 * runs. When this battler uses a skill, it queues a HurtSeed on each target's visual; the later
 * hurt handling pops that seed in FIFO order to stagger hit timing. Sprite sheets switch between
 * ready, attack and hurt, and the non-looping states go back to ready.
 */
using System.Collections.Generic;
using Assets.Src.SG;
using Assets.Src.SG.M;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.Domain.Info;
using Assets.Src.SG.M.MBattle.View;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.Server.Enum;
using DG.Tweening;
using FF.Event;
using FF.Event.Observable;
using FF.Unity.Visula;
using FF.Worker;
using UnityEngine;
using UnityEngine.SceneManagement;

class BattlerVisual : MonoBehaviour {

    /// <summary>
    /// Avatar figures that are hidden from the end of the list as HP falls; see UpdateHP.
    /// </summary>
    [SerializeField]
    private List<Avatar> avatars;

    [SerializeField]
    private FFUISpriteAnime anime;

    [SerializeField]
    private int readFrameRate = 10;
    [SerializeField]
    private FFSpriteSheet readySS;

    [SerializeField]
    private int attackFrameRate = 10;
    [SerializeField]
    private FFSpriteSheet attackSS;

    [SerializeField]
    private int hurtFrameRate = 10;
    [SerializeField]
    private FFSpriteSheet hurtSS;


    private BattlerViewData mViewData;
    private BattlePanel mBattlePanel;

    /// <summary>
    /// Hit-order records pushed by attackers in DoUseSkill and popped by DoSkillHurt. Each hurt
    /// event needs an earlier pushed seed, since Dequeue on an empty Queue throws
    /// InvalidOperationException.
    /// </summary>
    private Queue<HurtSeed> mSeedQueue = new Queue<HurtSeed>();

    /// <summary>
    /// A hit's place within one skill use. TotalTimes is the 1-based index in the targets list.
    /// TargetTimes counts target switches so far, starting at 1. SelfTimes counts consecutive hits
    /// on the same target, starting at 1.
    /// </summary>
    private struct HurtSeed {
        private int mBattlerID;
        private int mTotalTimes;
        private int mTargetTimes;
        private int mSelfTimes;

        public HurtSeed(int battlerID, int totalTimes, int targetTimes, int selfTimes) {
            mBattlerID = battlerID;
            mTotalTimes = totalTimes;
            mTargetTimes = targetTimes;
            mSelfTimes = selfTimes;
        }

        public int BattlerID {
            get { return mBattlerID; }
        }

        public int TotalTimes {
            get { return mTotalTimes; }
        }

        public int TargetTimes {
            get { return mTargetTimes; }
        }

        public int SelfTimes {
            get { return mSelfTimes; }
        }
    }

    public int BattlerID {
        get { return (int) mViewData.BattlerID; }
    }

    public BattlerViewData ViewData {
        get { return mViewData; }
    }

    /// <summary>
    /// BattlerID, UpdateHP and the skill handlers read mViewData, so this must run before any of
    /// them.
    /// </summary>
    public void BindData(BattlerViewData vd) {
        mViewData = vd;

        mViewData.UseSkill.OnTrigger.AddHandler(OnUseSkill);
        mViewData.WillUseSkill.OnTrigger.AddHandler(OnWillUseSkill);
        mViewData.SkillHurt.OnTrigger.AddHandler(OnSkillHurt);
        mViewData.SkillCure.OnTrigger.AddHandler(OnSkillCure);
        mViewData.BuffHurt.OnTrigger.AddHandler(OnBuffHurt);
    }

    private void AddHurtSeed(HurtSeed seed) {
        mSeedQueue.Enqueue(seed);
    }

    private HurtSeed PopHurtSeed() {
        return mSeedQueue.Dequeue();
    }

    public void OnAdded(BattlePanel battlePanel) {
        mBattlePanel = battlePanel;
    }

    private void OnWillUseSkill(ObsSignal<WillUseSkillInfo> signal, WillUseSkillInfo info) {
        DoWillUseSkill(info).RunAsJob();
    }

    private void OnUseSkill(ObsSignal<UseSkillInfo> signal, UseSkillInfo info) {
        DoUseSkill(info).RunAsJob();
    }

    private void OnSkillHurt(ObsSignal<SkillHurtInfo> signal, SkillHurtInfo info) {
        DoSkillHurt(info).RunAsJob();
    }

    private void OnSkillCure(ObsSignal<SkillCureInfo> signal, SkillCureInfo info) {
        DoSkillCure(info).RunAsJob();
    }

    private void OnBuffHurt(ObsSignal<BuffHurtInfo> signal, BuffHurtInfo info) {
        DoBuffHurt(info).RunAsJob();
    }

    /// <summary>
    /// Returns early when no sprite animator is assigned. Stop runs first so the new sheet, loop
    /// flag and frame rate apply to a fresh play.
    /// </summary>
    private void ChangeState(AvatarState state) {
        if (!anime) { return; }

        anime.Stop();
        if (state == AvatarState.READY) {

            anime.SpriteSheet = readySS;
            anime.Loop = true;
            anime.FrameRate = readFrameRate;
            anime.Play();
        } else if (state == AvatarState.ATTACK) {

            anime.SpriteSheet = attackSS;
            anime.Loop = false;
            anime.FrameRate = attackFrameRate;
            // A non-looping attack goes back to READY when its round ends, and the hurt branch
            // below does the same.
            anime.OnRoundEnd.AddHandler(() => {
                ChangeState(AvatarState.READY);
            }, 0, true);
            anime.Play();
        } else if (state == AvatarState.HURT) {

            anime.SpriteSheet = hurtSS;
            anime.Loop = false;
            anime.FrameRate = hurtFrameRate;
            anime.OnRoundEnd.AddHandler(() => {
                ChangeState(AvatarState.READY);
            }, 0, true);
            anime.Play();
        }
    }

    private IEnumerator<Yieldable> DoWillUseSkill(WillUseSkillInfo info) {
        // Shows the notice only for skills flagged to show one, passing whether this battler is in
        // the DEFEND camp, and waits for it before Over.
        if (info.Skill.IsShowNotice) {
            yield return mBattlePanel.ShowNotice(info.Skill.ItemID, mViewData.Camp.Value == Camp.DEFEND);
        }

        yield return null;
        info.Over();
    }

    private IEnumerator<Yieldable> DoUseSkill(UseSkillInfo info) {
        ChangeState(AvatarState.ATTACK);

        SkillModel skill = info.Skill;
        if (skill.Effects.IsNotBlank()) {


            List<BattleEffect> effects = new List<BattleEffect>();
            Yieldable allYield = null;

            // Skill.Interval is in milliseconds, so 300 becomes 0.3 s; a value of zero or less
            // leaves no stagger between targets.
            float interval = 0.0f;
            if (skill.Interval > 0) {
                interval = skill.Interval / 1000.0f;
            }

            HurtSeed? hurtSeed = null;
            for (int i = 0; i < info.Targets.Count; i++) {
                Battler target = info.Targets[i];
                BattlerVisual targetVisual = GetBattlerVisual(target.ID);

                // Trace for targets A, A, B: i=0 gives (A,1,1,1); at i=1 the battler is the same,
                // so SelfTimes rises to give (A,2,1,2); at i=2 the target switches, so TargetTimes
                // rises and SelfTimes resets to give (B,3,2,1).
                if (hurtSeed.IsNull()) {
                    hurtSeed = new HurtSeed(target.ID, i + 1, 1, 1);
                } else {
                    HurtSeed seed = hurtSeed.Value;
                    if (seed.BattlerID != target.ID) {
                        hurtSeed = new HurtSeed(target.ID, i + 1, hurtSeed.Value.TargetTimes + 1, 1);
                    } else {
                        hurtSeed = new HurtSeed(target.ID, i + 1, hurtSeed.Value.TargetTimes, hurtSeed.Value.SelfTimes + 1);
                    }
                }

                // Pushed on the target's own visual so its DoSkillHurt pops the seeds in this same
                // order.
                targetVisual.AddHurtSeed(hurtSeed.Value);


                BEParam beParam = CreateBEParam(info.Releaser, target);

                foreach (BattleEffectModel effectModel in skill.Effects) {
                    // A limit of -1 means no limit. Otherwise an effect is skipped once the
                    // overall hit index exceeds TotalTimes; for example, TotalTimes 2 plays only
                    // for the first two entries of the targets list.
                    if (effectModel.TotalTimes != -1) {
                        HurtSeed seed = hurtSeed.Value;
                        if (seed.TotalTimes > effectModel.TotalTimes) {
                            continue;
                        }
                    }
                    // The effect's TargetTimes is compared with the seed's SelfTimes, so it caps
                    // consecutive hits on one target: with limit 1, the second hit on A in the
                    // trace above gets no effect.
                    if (effectModel.TargetTimes != -1) {
                        HurtSeed seed = hurtSeed.Value;
                        if (seed.SelfTimes > effectModel.TargetTimes) {
                            continue;
                        }
                    }

                    BattleEffect effect = mBattlePanel.EffectPanel.ShowEffect(effectModel.Name);
                    effects.Add(effect);
                    // Effect Delay is in milliseconds, plus one interval for each target switch:
                    // Delay 200, interval 0.3 s and TargetTimes 2 give 0.2 + 0.3 = 0.5 s.
                    float delay = effectModel.Delay / 1000.0f + interval*(hurtSeed.Value.TargetTimes-1);
                    Yieldable play = effect.Play(beParam, delay);
                    // Folds every play into one nested WaitAll; it stays null when no effect
                    // passed the filters.
                    allYield = !allYield.IsNull() ? Jobs.WaitAll(play, allYield) : play;
                }
            }

            yield return allYield;

            // Runs only after every started effect has played. The filter uses Unity's bool
            // conversion to skip effects whose objects are already destroyed.
            effects
                .Stream()
                .Filter(i => i)
                .ForEach(i => {
                    Destroy(i.gameObject);
                });
        }

        // One more step is yielded before Over, whether or not any effect ran.
        yield return null;
        info.Over();
    }

    private IEnumerator<Yieldable> DoSkillHurt(SkillHurtInfo info) {
        BattlerVisual targetVisual = GetBattlerVisual(info.Battler.ID);
        // Pops the seed the attacker queued for this hit, so hurt signals must arrive in the same
        // order as the skill's targets.
        HurtSeed hurtSeed = targetVisual.PopHurtSeed();

        SkillModel skill = info.Skill;
        // The delay adds up HitDelay, one interval per target switch and 0.16 s per repeated hit
        // on this target: HitDelay 100 ms, Interval 300 ms, TargetTimes 2 and SelfTimes 2 give 0.1
        // + 0.3 + 0.16 = 0.56 s.
        float delay = info.Skill.HitDelay / 1000.0f;
        if (skill.Interval > 0) {
            delay += skill.Interval / 1000.0f * (hurtSeed.TargetTimes - 1);
        }

        delay += 0.16f*(hurtSeed.SelfTimes-1);

        yield return Jobs.WaitSecond(delay);

        // Only HIT, CRIT and CRACK play the hurt animation; other hit types still update HP and
        // show floating text.
        if (info.HitType.IsIn(HitType.HIT, HitType.CRIT, HitType.CRACK)) {
            ChangeState(AvatarState.HURT);
        }
        UpdateHP();
        FloatText(BattleFloatTextType.HIT, info);
        info.Over();
	}

	private IEnumerator<Yieldable> DoSkillCure(SkillCureInfo info) {
        // Cures and buff damage apply at once, with no delay and no animation change.
        UpdateHP();
        FloatText(BattleFloatTextType.CURE, info);
        info.Over();
        yield break;
	}

	private IEnumerator<Yieldable> DoBuffHurt(BuffHurtInfo info) {
        UpdateHP();
        info.Over();
        yield break;
	}

	//########## Tools ##########
	private void UpdateHP() {
		// The blood bar gets HP clamped to 0.1..1, so it never shows empty. The avatars use the
		// unclamped value: 5 avatars at 0.45 HP show ceil(2.25) = 3, hiding indices 3 and 4, and 0
		// HP hides them all.
		if (avatars.IsNotBlank()) {
            mViewData.BloodData.Update(Mathf.Clamp(mViewData.NormalizedHP,0.1f,1.0f),string.Empty);

			int aCount = avatars.Count;
			float normalizedHP = mViewData.NormalizedHP.Value;
			int shouldShowNum = Mathf.CeilToInt(aCount*normalizedHP);

			for (int i = 0; i < aCount; i++) {
				avatars[i].Vanished = i >= shouldShowNum;
			}
		}
	}

	private void FloatText(BattleFloatTextType floatType, BattleActionInfo info) {
		// For float types other than HIT and CURE these defaults stay: battler 0, HitType.HIT and
		// a number of 0.
		int battlerID = 0;
		HitType hitType = HitType.HIT;
		int floatNum = 0;

		if (floatType == BattleFloatTextType.HIT) {
			// These casts throw InvalidCastException if the info does not match the float type.
			SkillHurtInfo hurtInfo =(SkillHurtInfo)info;

			battlerID = hurtInfo.Battler.ID;
			hitType = hurtInfo.HitType;
			floatNum = hurtInfo.Harm;

        } else if(floatType == BattleFloatTextType.CURE) {
			SkillCureInfo cureInfo = (SkillCureInfo)info;

			battlerID = cureInfo.Battler.ID;
			floatNum = cureInfo.Cure;
        }

		mBattlePanel.FloatTextPanel.DoShowFloatText(floatType, floatNum, GetPointLocalPos(battlerID), hitType).RunAsJob();
	}

	private Vector2 GetPointPos(Camp camp, FormIndex index) {
		return mBattlePanel.BattlerPanel.GetPoint (camp, index).GetPointPos ();
	}

	private Vector3 GetPointLocalPos(int battlerID) {
		return mBattlePanel.BattlerPanel.GetPoint (battlerID).GetPointLocalPos ();
	}

	private BattlerVisual GetBattlerVisual(int battlerID) {
		return mBattlePanel.BattlerPanel.GetPoint (battlerID).Battler;
	}

	/// <summary>
	/// Stores the releaser's and target's own slot positions, plus the INDEX_0_1 and INDEX_1_1 slot
	/// positions of each one's camp, for effects to read. The param's camp is the releaser's.
	/// </summary>
	private BEParam CreateBEParam(Battler releaser, Battler target) {
        Camp rCamp = releaser.Camp;
        FormIndex rIndex = releaser.Index;
        Camp tCamp = target.Camp;
        FormIndex tIndex = target.Index;

		BEParam param = new BEParam(rCamp);
		param.SetValue(BEParamValueKey.SKILL_R_POS, GetPointPos (rCamp, rIndex));
		param.SetValue(BEParamValueKey.SKILL_R_FC_POS, GetPointPos (rCamp, FormIndex.INDEX_0_1));
		param.SetValue(BEParamValueKey.SKILL_R_BC_POS, GetPointPos (rCamp, FormIndex.INDEX_1_1));

		param.SetValue(BEParamValueKey.SKILL_T_POS, GetPointPos (tCamp, tIndex));
		param.SetValue(BEParamValueKey.SKILL_T_FC_POS, GetPointPos (tCamp, FormIndex.INDEX_0_1));
		param.SetValue(BEParamValueKey.SKILL_T_BC_POS, GetPointPos (tCamp, FormIndex.INDEX_1_1));

		return param;
	}
}
