using System;
using System.IO;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using Xunit;

namespace SG.Tests.Data
{
    [Collection("Game")]
    public class ValuesTests
    {
        // The shipped res.zip, deployed as the game deploys it, gives config/values: it parses as LocalService parses
        // it (a key given twice is an error), and its settings read back typed.
        [Fact]
        public void ShippedValuesLoadAndReadBackTyped()
        {
            string resDir = Path.Combine(Path.GetTempPath(), "sg-values-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (Stream zip = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Data", "StreamingAssets", "res.zip")))
                {
                    IOUtils.UnZipToDir(zip, resDir);
                }
                string text = AssetBundle.LoadFromFile(resDir + "/ab/config/values").LoadAsset<TextAsset>("values").text;
                Properties values = new Properties();
                values.SetPropertiesText(text, false);
                Local.Ins.Init(LocalType.ZH_CN, values);

                Assert.True((float)Local.Ins["COMMON_PING_TIMEOUT"] > 0f);
                Assert.True((int)Local.Ins["COMMON_MAX_RELOGIN_TIMES"] > 0);
                Assert.False(string.IsNullOrEmpty("SELECT_SERVER_TITLE".GetLan()));
                Assert.True(SGDemandType.COST_DEMAND_GE.CanBuy());
            }
            finally
            {
                if (Directory.Exists(resDir))
                {
                    Directory.Delete(resDir, true);
                }
            }
        }
    }
}
