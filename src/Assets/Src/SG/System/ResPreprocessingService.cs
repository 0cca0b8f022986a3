/*
 * When the service starts, it raises onResPreprocessingStart, runs Process as a job, then raises
 * onResPreprocessingEnd. Process loads the stored app info, fills in default versions, ensures the
 * system and res directories exist, and compares the stored client version with the injected
 * GameVer. If they match, it takes the stored resource version. Otherwise it empties the res
 * directory, unzips the bundled package into it, and, only if that succeeded, stores the new
 * client version with resource version 0. Both branches leave GameResVer set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using UnityEngine;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using FF.Common;
using FF.IOC.Injection;
using FF.Worker;
using FF.Worker.Yield;
using YieldableCollection = System.Collections.Generic.IEnumerator<FF.Worker.Yieldable>;

namespace Assets.Src.SG.System
{
    internal class ResPreprocessingService : Service
    {
        public ResPreprocessingService()
        {
        }

        YieldableCollection Service.Start()
        {
            mSEG.onResPreprocessingStart.Trigger(this);
            // 这里必须先让出控制权
            yield return null;
            // 开始预处理
            yield return Process().RunAsJob();
            // 这里必须先让出控制权
            yield return null;
            // 预处理工作完成
            mSEG.onResPreprocessingEnd.Trigger(this);
        }

        void Service.Stop()
        {
        }

        private YieldableCollection Process()
        {
            Properties appInfo = IOUtils.LoadAppInfo(mPaths.SystemDir);

            // 向旧版本兼容
            if (appInfo.Has("GAME_RES_VERSION"))
            {
                // Both branches below set GameResVer again, with the stored value or with 0.
                gameResVer.Ver = (int)appInfo["GAME_RES_VERSION"];
            }

            if (!appInfo.Has("GAME_VERSION"))
            {
                // With these defaults a first run compares against 0.0.0, so it takes the deploy
                // branch unless the built version is itself 0.0.0.
                appInfo.SetString("GAME_VERSION", "0.0.0");
            }
            if (!appInfo.Has("GAME_RES_VERSION"))
            {
                appInfo.SetString("GAME_RES_VERSION", "0");
            }

            // 检查基础目录是否均存在
            if (!Directory.Exists(mPaths.SystemDir))
            {
                Directory.CreateDirectory(mPaths.SystemDir);
            }
            if (!Directory.Exists(mPaths.ResDir))
            {
                Directory.CreateDirectory(mPaths.ResDir);
            }

            var appVersion = GameVer.ForString((string)appInfo["GAME_VERSION"]);

            // 输出版本信息
            this.Info("旧客户端版本: {0}", appVersion);
            this.Info("新客户端版本: {0}", gameVer);

            // 非首次运行
            if (gameVer == appVersion)
            {
                this.Debug("版本无变化");
                // The cast requires the stored resource version to be integer text; the default
                // filled in above is "0".
                gameResVer.Ver = (int)appInfo["GAME_RES_VERSION"];
            }
            else
            {
                this.Debug("版本有变化");
                // 清空Res目录
                yield return DeleteOldRes().RunAsJob();
                // 部署最新的Res
                var w = CommonUtils.StartWatch();
                // The flag is reset here because DeployABPackage reports failure only by setting
                // it.
                mDeployFailed = false;
                yield return DeployABPackage(mPaths.ResPackageFileURL, mPaths.ResDir).RunAsJob();
                w.Stop();
                this.Debug("部署 Res 耗时 {0} 毫秒", w.ElapsedMilliseconds);
                // On failure the app info is not written, so the next run still sees the old
                // version and goes through the deploy again.
                if (!mDeployFailed)
                {
                    // 更新版本信息
                    appInfo["GAME_VERSION"] = gameVer.ToShortString();
                    appInfo["GAME_RES_VERSION"] = "0";
                    IOUtils.UpdateAppInfo(appInfo, mPaths.SystemDir);
                }

                // Set to 0 even when the deploy failed.
                gameResVer.Ver = 0;
            }
        }

        // 从AB包中部署文件
        private YieldableCollection DeployABPackage(string abPackageFilePath, string destDirPath)
        {
            this.Debug("开始部署文件 -> {0}", abPackageFilePath);

            WWW abPackageDataReader = new WWW(abPackageFilePath);
            yield return abPackageDataReader.AsYieldable();

            if (abPackageDataReader.error.IsNotBlank())
            {
                this.Error(abPackageDataReader.error);
                mDeployFailed = true;
            }
            else
            {
                // SingleThreadWorker中的最后一行为
                // 将当前 Worker 进入 [等待挂起 或 轮转挂起]
                // 所以只有先记下要载入的内容
                byte[] abPackageData = abPackageDataReader.bytes;
                // 释放 AB包
                abPackageDataReader.Dispose();
                yield return Jobs.Transfer();
                // 解压文件
                using (MemoryStream stream = new MemoryStream(abPackageData))
                {
                    IOUtils.UnZipToDir(stream, destDirPath, true);
                }
                yield return Jobs.TransferEnd();
                // 清除 ABPackage
                abPackageData = null;
            }
        }

        // 删除旧Res
        private YieldableCollection DeleteOldRes()
        {
            if (Directory.Exists(mPaths.ResDir))
            {
                yield return Jobs.Transfer();
                Directory.Delete(mPaths.ResDir, true);
                Directory.CreateDirectory(mPaths.ResDir);
                yield return Jobs.TransferEnd();
            }
        }

        [Inject(Lazy = false)]
        private GamePaths mPaths;
        [Inject(Lazy = false)]
        private GamePlatform mPlatform;
        [Inject(Lazy = false)]
        private GameVer gameVer;
        [Inject(Lazy = false)]
        private GameResVer gameResVer;
        [Inject(Lazy = false)]
        private SystemEventGroup mSEG;

        private bool mDeployFailed;
    }
}
