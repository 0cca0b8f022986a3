using System.Collections;
using System.Reflection;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.System;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class WorldTests
    {
        private readonly GameAtHome mGame;

        public WorldTests(GameAtHome game)
        {
            mGame = game;
        }

        // The view data an open view's presenter shows (the presenter's own field of that type).
        internal static T ViewDataOf<T>(GameAtHome game, int viewID)
        {
            BindingFlags all = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
            object node = ((IDictionary)typeof(ViewService).GetField("mViewMap", all).GetValue(game.Views))[viewID];
            object view = node.GetType().GetProperty("Value").GetValue(node);
            FieldInfo presenterField = null;
            for (System.Type t = view.GetType(); presenterField == null && t != null; t = t.BaseType)
            {
                presenterField = t.GetField("mPresenter", all);
            }
            object presenter = presenterField.GetValue(view);
            for (System.Type t = presenter.GetType(); t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(all))
                {
                    if (f.FieldType == typeof(T))
                    {
                        return (T)f.GetValue(presenter);
                    }
                }
            }
            throw new System.InvalidOperationException("no " + typeof(T).Name + " in " + presenter.GetType().Name);
        }

        // Steps until the FLOAT view shows that text, then until it has closed itself (after COMMON_FLOAT_TIME).
        internal static void WaitFloat(GameAtHome game, string text)
        {
            int id = 0;
            SG.Tests.Common.BootedGame.StepUntil(delegate
            {
                return game.Opened.TryGetValue("FLOAT", out id) && game.Views.CheckViewActive(id)
                    && ViewDataOf<Assets.Src.SG.M.MCommon.Float.FloatViewData>(game, id).Desc.Value == text;
            }, "the float " + text);
            SG.Tests.Common.BootedGame.StepUntil(() => !game.Views.CheckViewActive(id), "the float closed");
        }

        [Fact]
        public void TheWorldGoesOverseasAtThePlayersPositionAndBackToTheCity()
        {
            WorldService world = mGame.Get<WorldService>();
            int id = mGame.Get<SGViewFacade>().OpenWorld();
            mGame.WaitEntered("WORLD");
            WorldViewData vd = ViewDataOf<WorldViewData>(mGame, id);

            Assert.True(world.ChangeaWorldState(WorldState.OVERSEAS));
            Assert.False(world.ChangeaWorldState(WorldState.OVERSEAS));
            Engine.Step(30);
            Assert.Equal(WorldState.OVERSEAS, vd.State.Value);
            Assert.Equal(world.MyPosition, vd.Overseas.SelfPos.Value);

            Assert.True(world.ChangeaWorldState(WorldState.MAIN_CITY));
            Engine.Step(5);
            Assert.Equal(WorldState.MAIN_CITY, vd.State.Value);

            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }

        [Fact]
        public void BeRobbedAndCityStationOpenEmptyForAPlayerNobodyAttacks()
        {
            WorldService world = mGame.Get<WorldService>();
            Assert.False(world.HasBeRobbed());
            Assert.False(world.HasBeStation());
            SGViewFacade vf = mGame.Get<SGViewFacade>();
            int robbed = vf.OpenBeRobbed();
            mGame.WaitEntered("BE_ROBBED");
            int station = vf.OpenCityStation();
            mGame.WaitEntered("CITY_STATION");
            mGame.Views.CloseView(station);
            mGame.Views.CloseView(robbed);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(robbed));
            Assert.False(mGame.Views.CheckViewActive(station));
        }
    }
}
