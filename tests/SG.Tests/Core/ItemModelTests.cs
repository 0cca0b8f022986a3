/*
 * Packs two item JSON records back to back in one UTF-8 buffer, with a model list giving each
 * record's byte offset and length. It then reads ExpModel instances through GetModel and checks
 * how GetActionPlan picks a plan by action.
 */
using System.Text;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Base.Domain;
using SG.Tests.Framework;
using UnityEngine;
using Xunit;

namespace SG.Tests.Core
{
    // Item models loaded as ItemService does (model list, then each model's JSON cut from the models file).
    [Collection("Game")]
    public class ItemModelTests
    {
        [Fact]
        public void GetActionPlanChoosesThePlanOfTheAction()
        {
            using (GameBoot boot = new GameBoot())
            {
                CommonModule common = boot.Ioc.NewObject<CommonModule>();
                common.ConfigItemModel();

                string withPlans = "{\"itemID\":1101001,\"alias\":\"EXP_A\",\"name\":\"经验丹\",\"actionPlans\":["
                    + "{\"action\":\"PLAYER_CREATE_NORMAL\",\"demands\":[]},"
                    + "{\"action\":\"LEADER_PROMOTION_NORMAL\",\"demands\":[{\"alias\":\"GOLD\",\"demandType\":\"COST\"}]}]}";
                string withoutPlans = "{\"itemID\":1101002,\"alias\":\"EXP_B\",\"name\":\"空\"}";
                // Offsets and lengths are in bytes, not chars: the first record holds multi-byte
                // UTF-8 characters, so GetByteCount, not the string length, gives where the second
                // record begins.
                byte[] models = Encoding.UTF8.GetBytes(withPlans + withoutPlans);
                int lengthA = Encoding.UTF8.GetByteCount(withPlans);
                string list = "{\"modelInfoList\":["
                    + "{\"itemID\":1101001,\"alias\":\"EXP_A\",\"modelName\":\"ExpModel\",\"offset\":0,\"length\":" + lengthA + "},"
                    + "{\"itemID\":1101002,\"alias\":\"EXP_B\",\"modelName\":\"ExpModel\",\"offset\":" + lengthA + ",\"length\":" + (models.Length - lengthA) + "}]}";
                ItemModelList info = JsonUtility.FromJson<ItemModelList>(list);

                ExpModel a = info.ModelInfoList[0].GetModel<ExpModel>(models, boot.Ioc);
                // A second GetModel on the same list entry returns the same instance, so the
                // parsed model is kept per entry.
                Assert.Same(a, info.ModelInfoList[0].GetModel<ExpModel>(models, boot.Ioc));
                Assert.Equal("经验丹", a.Name);
                ActionPlanModel plan = a.GetActionPlan(LocalAction.LEADER_PROMOTION_NORMAL);
                Assert.Same(a.ActionPlans[1], plan);
                Assert.Equal("GOLD", Assert.Single(plan.Demands).Alias);
                Assert.Same(a.ActionPlans[0], a.GetActionPlan(LocalAction.PLAYER_CREATE_NORMAL));
                // An action with no matching plan gives null rather than some other plan.
                Assert.Null(a.GetActionPlan(LocalAction.EXPLOIT_DECORATE_ONE));

                ExpModel b = info.ModelInfoList[1].GetModel<ExpModel>(models, boot.Ioc);
                Assert.Equal(1101002, b.ItemID);
                // A record without an actionPlans key also gives null, not an exception.
                Assert.Null(b.GetActionPlan(LocalAction.PLAYER_CREATE_NORMAL));
            }
        }
    }
}
