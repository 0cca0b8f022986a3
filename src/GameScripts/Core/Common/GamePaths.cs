using System;
using FF.IOC.Injection;

namespace Assets.Src.Core.Common
{
	internal sealed class GamePaths
	{
		[InjectConstructor]
		public GamePaths (UnityValues unityValues, GamePlatform gamePlatform)
		{
            this.mUnityValues = unityValues;
            this.gamePlatform = gamePlatform;
			if (gamePlatform == GamePlatform.W) {
				SystemDir = unityValues.streamingAssetsPath + "/system";
                ResPackageFile = unityValues.streamingAssetsPath + "/res.zip";
				ResDir = unityValues.streamingAssetsPath + "/res";
                // ABDir is built from ResDir in both branches, so it follows ResDir onto the
                // persistent data path on A and I.
                ABDir = ResDir+ "/ab";
			} else if (gamePlatform == GamePlatform.A || gamePlatform == GamePlatform.I) {
				SystemDir = unityValues.persistentDataPath + "/system";
                // The package file is read from streaming assets on every supported platform, for
                // example streamingAssetsPath + "/res.zip".
                ResPackageFile = unityValues.streamingAssetsPath + "/res.zip";
				ResDir = unityValues.persistentDataPath + "/res";
                ABDir = ResDir+ "/ab";
			} else {
				throw new NotSupportedException ("不支持的平台!!");
			}
		}

		private GamePlatform gamePlatform;
		private UnityValues mUnityValues;

		/// <summary>
		/// 系统资源目录
		/// </summary>
		public string SystemDir{ get; private set; }

		/// <summary>
		/// AB资源存放目录
		/// </summary>
		public string ABDir{ get; private set; }

		/// <summary>
		/// 动态资源目录
		/// </summary>
		public string ResDir{ get; private set; }

		/// <summary>
		/// AB资源打包文件
		/// </summary>
		public string ResPackageFile{ get; private set; }


		public string ResPackageFileURL {
			get{
				if (gamePlatform == GamePlatform.W) {
					return "file://" + this.ResPackageFile;
                } else if (gamePlatform ==  GamePlatform.A) {
                    return this.ResPackageFile;
                } else if (gamePlatform ==  GamePlatform.I) {
					return "file://" + this.ResPackageFile;
				}else {
					throw new NotSupportedException ("不支持的平台!!");
				}
			}
		}
		
		public string ABDirURL {
			get{
				if (gamePlatform == GamePlatform.W) {
					return "file://" + this.ABDir;
				} else if (gamePlatform ==  GamePlatform.A) {
					return "file://" + this.ABDir;
				} else if (gamePlatform ==  GamePlatform.I) {
					return "file://" + this.ABDir;
				}else {
					throw new NotSupportedException ("不支持的平台!!");
				}
			}
		}

		//================================Utils Func=====================================================================

		#region Utils

		[InitMethod]
		public void PrintDebug ()
		{
			this.Debug ("GamePaths---------------------------------------");
			this.Debug ("SystemDir :\n {0}", this.SystemDir);
			this.Debug ("ABDir :\n {0}", this.ABDir);
			this.Debug ("ABPackageFile :\n {0}", this.ResPackageFile);
			this.Debug ("ABDirURL :\n {0}", this.ABDirURL);
			this.Debug ("ABPackageFileURL :\n {0}", this.ResPackageFileURL);
			this.Debug ("GodPaths---------------------------------------");
		}
		#endregion
		
	}
}
