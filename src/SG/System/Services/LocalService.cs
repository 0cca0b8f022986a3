/*
 * Loads config/values as text, parses it into a Properties object on the ASSISTANT job, and
 * initialises the Local singleton for ZH_CN with it. Start only launches this as a job and does
 * not yield on it.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using UnityEngine;
using FF.Worker;
using FF.IOC.Injection;

namespace Assets.Src.SG.System {
    class LocalService : Service {

        [Inject(false)]
		private ResService mResService;

        public LocalService() {

        }

        private IEnumerator<Yieldable> InitProperties() {
			var res = mResService.LoadText("config/values", "values");
			yield return res;
			var resText = res.AsText();
			var fileText = resText.text;
			// The resource goes back before parsing, since only the text string taken above is
			// used afterwards.
			mResService.Back(resText);
			var pps = new Properties();
			yield return Jobs.Transfer("ASSISTANT");
			pps.SetPropertiesText(fileText, false);
			Local.Ins.Init(LocalType.ZH_CN, pps);
			yield return Jobs.TransferEnd();
		}

        IEnumerator<Yieldable> Service.Start() {
            CommonExtensions.RunAsJob(InitProperties());
            yield break;
        }

        void Service.Stop() {

        }
    }
}
