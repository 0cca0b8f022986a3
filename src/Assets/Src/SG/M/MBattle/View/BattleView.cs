/*
 * Main battle view. DoLoad loads the battlefield prefab and initializes its BattlePanel, then
 * loads the avatar prefab for each battler and the prefab for each effect name in turn, adding
 * each one to the panel. Only after all of them have been added does it bind the panel to the view
 * data and route the SkipButton click to the presenter. The order matters: LoadBattler and
 * LoadEffect call AddBattler and AddEffect on mBattlePanel, so the panel must be loaded and
 * initialized first. Pause and continue hide and show the panel's GameObject.
 */
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.Domain.Info;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.MBattle.View
{
    class BattleView : BasicView<BattlePresenter>
    {
        [Inject(false)]
        private BattleViewData mViewData;

        private BattlePanel mBattlePanel;

        protected override IEnumerator<Yieldable> DoLoad(object[] args)
        {
            ResGhost battlefieldGhost = NewResGhost();

            yield return ResService.LoadPrefab(BattleConst.Path.Battlefield + ResConst.AB_EXTENSION,
                BattleConst.PreFab.Battlefield, battlefieldGhost);

            GameObject battlefield = battlefieldGhost.AsPrefab();
            mBattlePanel = battlefield.GetComponent<BattlePanel>();
            // Init runs before any battler or effect is added, because both loaders below put
            // their results into this panel.
            mBattlePanel.Init();

            // Each battler's load job is yielded before the next is started, so avatars load one
            // at a time in the dictionary's enumeration order.
            using (IEnumerator<BattlerViewData> batter = mViewData.Battlers.Values.GetEnumerator())
            {
                while (batter.MoveNext())
                {
                    yield return LoadBattler(batter.Current, BattleConst.Path.Avatar).RunAsJob();
                }
            }

            using (var effectName = mViewData.EffectNames.GetEnumerator())
            {
                while (effectName.MoveNext())
                {
                    // Effects load the same way, one at a time, after every battler has been
                    // added.
                    yield return LoadEffect(effectName.Current, BattleConst.Path.Effect).RunAsJob();
                }
            }

            // Binding comes last, so the panel gets its data only once every battler and effect
            // has been added.
            mBattlePanel.BindData(mViewData);

            UIEvent.onClick.AddHandler(() => Presenter.SkipBattle())
                .Filter(e => e.ElementName == "SkipButton");
        }

        private IEnumerator<Yieldable> LoadBattler(BattlerViewData battlerVD, string path)
        {
            var battlerGhost = NewResGhost();
            {
                // The path is a template filled with the avatar name and lower-cased to make the
                // bundle name, while the prefab name below keeps the avatar name's original
                // casing.
                string battlerABName = path.Formatx(battlerVD.AvatarName).ToLower();

                yield return ResService.LoadPrefab(
                    battlerABName,
                    (string)battlerVD.AvatarName,
                    battlerGhost,
                    null,
                    false);
            }
            BattlerVisual battlerVisual = battlerGhost.AsPrefab().GetComponent<BattlerVisual>();
            battlerVisual.BindData(battlerVD);
            mBattlePanel.AddBattler(battlerVisual);
        }

        private IEnumerator<Yieldable> LoadEffect(string effectName, string effectPath)
        {
            var effectGhost = NewResGhost();
            {
                // Built the same way as a battler's bundle name: template filled with the effect
                // name, then lower-cased.
                string effectABName = effectPath.Formatx(effectName).ToLower();

                yield return ResService.LoadPrefab(
                    effectABName,
                    effectName,
                    effectGhost,
                    null,
                    false);
            }

            BattleEffect effect = effectGhost.AsPrefab().GetComponent<BattleEffect>();
            // Stored under its name so the panel can look up the effect by that name.
            mBattlePanel.AddEffect(effectName, effect);
        }

        protected override void DoUnload()
        {

        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override void DoPause()
        {
            mBattlePanel.gameObject.SetActive(false);
        }

        protected override void DoContinue()
        {
            mBattlePanel.gameObject.SetActive(true);
        }

    }
}
