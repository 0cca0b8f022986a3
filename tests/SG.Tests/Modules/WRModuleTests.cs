using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MWarehouseReserve;
using Assets.Src.SG.M.MWarehouseReserve.View;
using Assets.Src.SG.System;
using FF.Common;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class WRModuleTests
    {
        private readonly GameAtHome mGame;

        public WRModuleTests(GameAtHome game)
        {
            mGame = game;
        }

        // the view data of type T that the open view of that id holds
        internal static T ViewDataOf<T>(GameAtHome game, int id)
        {
            BindingFlags all = BindingFlags.NonPublic | BindingFlags.Instance;
            object map = typeof(ViewService).GetField("mViewMap", all).GetValue(game.Views);
            View view = ((IDictionary<int, SimpleLinkNode<View>>)map)[id].Value;
            return (T)view.GetType().GetFields(all).First(f => f.FieldType == typeof(T)).GetValue(view);
        }

        internal static void Close(GameAtHome game, int id)
        {
            if (game.Views.CheckViewActive(id))
            {
                game.Views.CloseView(id);
            }
            BootedGame.StepUntil(() => !game.Views.CheckViewActive(id), "view " + id + " closed");
        }

        // waits until a FLOAT saying desc is shown (floats queued by earlier steps may show first) and returns its id
        internal static int WaitFloat(GameAtHome game, string desc)
        {
            BootedGame.StepUntil(delegate
            {
                int id;
                return game.Opened.TryGetValue("FLOAT", out id) && game.Views.CheckViewActive(id)
                    && (string)ViewDataOf<Assets.Src.SG.M.MCommon.Float.FloatViewData>(game, id).Desc == desc;
            }, "FLOAT " + desc);
            return game.WaitEntered("FLOAT");
        }

        [Fact]
        public void WarehouseEntryOpensTheWarehouseOfTheServersResources()
        {
            Commands.Run("click WarehouseReserveEntry");
            int id = mGame.WaitEntered("WAREHOUSE_RESERVE");
            WRViewData vd = ViewDataOf<WRViewData>(mGame, id);
            // the presenter refreshes the capacities on the ASSISTANT worker first
            BootedGame.StepUntil(() => ((string)vd.Desc).Length > 0, "the warehouse described");
            Assert.Equal("Warehouse reserve desc: 0", (string)vd.Desc);
            // WAREHOUSE_SHOW_RES_LIST=GOLD,IRON,WOOD,FOOD,SILVER, each 10000 of at most 100000 as the server starts them
            IList<Assets.Src.SG.M.MResources.Domain.Resource> list = mGame.Get<WRService>().GetWarehouseResList();
            Assert.Equal(new[] { "元宝", "铁矿", "木材", "粮食", "银两" }, list.Select(r => r.Model.Name).ToArray());
            Assert.All(list, r => Assert.Equal("10000/100000", r.NumberAndMaxNumberStr));
            Close(mGame, id);
        }
    }
}
