/*
 * Downloads and installs resource update packages before the game continues. Start raises
 * onResUpdateStart, runs DoUpdate as a job, then raises onResUpdateEnd. DoUpdate fetches a table
 * of package names from the CDN and reads the package list saved in PlayerPrefs under a key built
 * from the resource directory. Each saved package newer than the installed resource version is
 * downloaded, written as a zip under the system directory, unzipped into the resource directory
 * and deleted. A ViewService progress counter tracks each package.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Base;
using FF.Common.Stream;
using FF.Worker;
using FF.IOC.Injection;
using UnityEngine;
using UnityEngine.Networking;

namespace Assets.Src.SG.System
{
    class ResUpdateService : BasicService
    {
        private const string INFOS_URL = "{0}/res/{1}/ResInfos.txt?v={2}";

        private const string RES_PACKAGE_URL = "{0}/res/{1}/{2}.zip";

        // 资源 CDN 的地址由设置给出，默认指向本机
        private const string RES_CDN_KEY = "RES_CDN_KEY";

        private const string DEF_RES_CDN = "http://127.0.0.1:18880";

        private const string INFO_KEY = "INFO_{0}";

        [Serializable]
        private class ResPackage
        {
            public int ver;
            public int size;
        }

        [Serializable]
        private class ResInfo
        {
            public ResPackage[] packages;
        }

        [Inject] private GamePlatform mPlatform;
        [Inject] private GameVer gameVer;
        [Inject] private GameResVer mResVer;
        [Inject] private GamePaths mPaths;
        [Inject] private ViewService mViewService;
        [Inject] private SystemEventGroup mSEG;

        private bool mConfirmed;

        public bool Confirmed
        {
            get { return mConfirmed; }
        }

        public void Confirm()
        {
            mConfirmed = true;
        }

        /// <summary>
        /// Read from PlayerPrefs on every access, so a CDN address changed in PlayerPrefs is used
        /// for the next URL built.
        /// </summary>
        private static string ResCdn
        {
            get { return PlayerPrefs.GetString(RES_CDN_KEY, DEF_RES_CDN); }
        }

        protected override IEnumerator<Yieldable> Start()
        {
            mSEG.onResUpdateStart.Trigger(this);
            yield return DoUpdate().RunAsJob();
            mSEG.onResUpdateEnd.Trigger(this);
        }

        private IEnumerator<Yieldable> DoUpdate()
        {
            var url = string.Format(INFOS_URL, ResCdn, mPlatform, gameVer);
            this.Info("资源更新: 请求资源 CDN -> {0}", url);
            var request = UnityWebRequest.Get(url);
            yield return request.SendWebRequest().IsSucceed();
            var info = request.downloadHandler.text;
            // Package names in this table are keyed by version number; literal backslash-n pairs
            // are turned into real line breaks first so each entry sits on its own line.
            var props = new Properties(info.Replace(@"\n", "\n"));
            var redName = string.Format(INFO_KEY, mPaths.ResDir);
            var redInfo = new ResInfo {packages = new ResPackage[0]};
            var redText = PlayerPrefs.GetString(redName, null);
            if (!string.IsNullOrEmpty(redText))
            {
                redInfo = JsonUtility.FromJson<ResInfo>(redText);
            }

            // Keeps only versions above the installed one and installs them oldest first; with
            // installed version 4 and saved versions 6, 3, 5 the loop gets 5 then 6.
            var packages = new Stream<ResPackage>(redInfo.packages)
                .Filter(i => i.ver > mResVer.Ver)
                .Sort((a, b) => a.ver - b.ver);
            foreach (var package in packages)
            {
                yield return mViewService.UpProgress(package.size, out ProgressCounter counter);
                var key = package.ver.ToString();
                var packageName = (string)props[key];
                var packageUrl = string.Format(RES_PACKAGE_URL, ResCdn, mPlatform, packageName);
                var packageArchiveUrl = string.Format("{0}/{1}.zip", mPaths.SystemDir, packageName);
                var packageArchiveFile = new FileInfo(packageArchiveUrl);
                request = UnityWebRequest.Get(packageUrl);
                // Each frame the counter step is set to the bytes downloaded so far, measured
                // against the package size given to UpProgress.
                yield return request.SendWebRequest()
                    .OnFrame(r => counter.SetStep((int) r.downloadedBytes))
                    .OnFrame(r => Verbose.Log("下载完成! {0}", r.downloadedBytes))
                    .IsSucceed();
                var data = request.downloadHandler.data;
                var text = JsonUtility.ToJson(redInfo);
                PlayerPrefs.SetString(redName, text);
                // The archive is written to disk first because UnzipTo is called on the file, and
                // it is removed only after unpacking.
                yield return packageArchiveFile.Write(data);
                var folder = new DirectoryInfo(mPaths.ResDir);
                yield return packageArchiveFile.UnzipTo(folder);
                packageArchiveFile.Delete();
                yield return counter.CountComplete();
            }
        }

        protected override void Stop()
        {
            mConfirmed = false;
        }
    }
}
