/*
 * Routes string-encoded operation commands to the services that carry them out. The list form
 * checks that the first entry is the name of an OperationType value, converts it to that enum and
 * passes the remaining entries on as arguments to the typed overload. The typed overload switches
 * on the type. REPORT parses three arguments and opens a mail through MailService. LINK turns
 * every argument into a string and hands the list to MissionService. Other types do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Assets.Src.Core.Framework;
using FF.Event;
using FF.Event.Observable;

using FF.IOC.Injection;
using FF.Worker;

using Assets.Src.Core.Common;
using FF.IOC;

using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MMail;
using Assets.Src.SG.M.MMission;

namespace Assets.Src.SG.M.MOperation
{

    internal class OperationService : MCommon.Base.BasicService
    {
        #region 直接注入的对象
        #endregion

        #region 非直接注入对象
        /// <summary>
        /// Both services are filled by injection, so DoOperation only works once injection has run.
        /// </summary>
        [Inject(false)]
        private MailService mMailService;
        [Inject(false)]
        private MissionService mMissionService;
        #endregion

        protected override IEnumerator<Yieldable> Start()
        {
            yield break;
        }

        protected override void Stop()
        {
        }

        #region 接口函数

        public void DoOperation(IList<string> paramList)
        {
            // A list that IsBlank reports as blank is ignored. This also guards the paramList[0]
            // read below.
            if (paramList.IsBlank())
            {
                return;
            }

            // The first entry must equal the GetName text of some OperationType value. Unknown
            // names fall through silently and nothing runs.
            var hasType = CommonExtensions.GetValues<OperationType>().Stream().MatchAny(type => CommonExtensions.GetName(type) == paramList[0]);

            if (hasType)
            {
                var type = paramList[0].ToEnum<OperationType>();
                // Drops the operation name and keeps the rest in order. For example,
                // ["REPORT","1","100","200"] gives REPORT with args ["1","100","200"].
                var paramArray = paramList.Stream().Skip(1).ToList().MapToArray((string param) => { return param; });
                DoOperation(type, paramArray);
            }
            
        }

        public void DoOperation(OperationType type, params object[] args)
        {
            switch (type)
            {
                case OperationType.EMPTY:
                    break;
                case OperationType.REPORT:
                    // Expects at least three arguments: a mailbox type as an int, then two longs.
                    // With the example above this calls ReadAndOpenMail(1 as MailBoxType, 100,
                    // 200). Fewer arguments make args[2] throw.
                    mMailService.ReadAndOpenMail(Convert.ToInt32(args[0]).ToEnum<MailBoxType>(), Convert.ToInt64(args[1]), Convert.ToInt64(args[2]));
                    break;
                case OperationType.LINK:
                    // Each argument is converted with Convert.ToString and copied into a new list
                    // before being passed on.
                    mMissionService.DoLinkOperation(new List<string>(args.Stream().Map((i) => { return Convert.ToString(i); }).ToList()));
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
