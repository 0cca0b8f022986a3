using System;
using System.Collections.Generic;
using System.IO;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Base;
using FF.Common.Stream;
using FF.Worker;
using FF.IOC.Injection;
using AlroZa.Common;
using UnityEngine;
using UnityEngine.Networking;

namespace Assets.Src.SG.System
{
    class ResUpdateService : BasicService
    {
        private const string INFOS_URL = "http://cdns.res.example/res/{0}/ResInfos.txt?v={1}";

        private const string RES_PACKAGE_URL = "http://cdn.res.example/res/{0}/{1}.zip";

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
        [Inject] private GameVer jalbeRixVer;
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

        protected override IEnumerator<Yieldable> Start()
        {
            var url = string.Format(INFOS_URL, mPlatform, jalbeRixVer);
            var request = UnityWebRequest.Get(url);
            yield return request.SendWebRequest().IsSucceed();
            var info = request.downloadHandler.text;
            var props = new Properties(info.ReplaceAll(@"\n", "\n"));
            var redName = string.Format(INFO_KEY, mPaths.MainPath);
            var redInfo = new ResInfo {packages = new ResPackage[0]};
            var redText = PlayerPrefs.GetString(redName, null);
            if (!string.IsNullOrEmpty(redText))
            {
                redInfo = JsonUtility.FromJson<ResInfo>(redText);
            }

            var packages = new Stream<ResPackage>(redInfo.packages)
                .Filter(i => i.ver > mResVer.Ver)
                .Sort((a, b) => a.ver - b.ver);
            foreach (var package in packages)
            {
                yield return mViewService.UpProgress(package.size, out ProgressCounter counter);
                var key = package.ver.ToString();
                var packageName = props.AsString(key);
                var packageUrl = string.Format(RES_PACKAGE_URL, mPlatform, packageName);
                var packageArchiveUrl = string.Format("{0}/{1}.zip", mPaths.DownloadPath, packageName);
                var packageArchiveFile = new FileInfo(packageArchiveUrl);
                request = UnityWebRequest.Get(packageUrl);
                yield return request.SendWebRequest()
                    .OnFrame(r => counter.Counting = (int) r.downloadedBytes)
                    .OnFrame(r => Verbose.Log("下载完成! {0}", r.downloadedBytes))
                    .IsSucceed();
                var data = request.downloadHandler.data;
                var text = JsonUtility.ToJson(redInfo);
                PlayerPrefs.SetString(redName, text);
                yield return packageArchiveFile.Write(data);
                var folder = new DirectoryInfo(mPaths.MainPath);
                yield return packageArchiveFile.UnzipTo(folder);
                yield return packageArchiveFile.Delete();
                yield return counter.CountComplete();
            }
        }

        protected override void Stop()
        {
            mConfirmed = false;
        }
    }
}
