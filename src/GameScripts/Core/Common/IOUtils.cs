/*
 * Provides file-system helpers for copying, moving and counting directory trees, extracting zip
 * streams with SharpZipLib, and reading or writing an AppInfo.txt properties file. The copy and
 * move routines recurse into subdirectories, create destination folders as needed and advance an
 * optional ProgressCounter by one step per file. That step is the same unit CountDirFiles counts,
 * and zip extraction skips entries whose resolved path falls outside the destination directory.
 */
using System;
using System.IO;
using FF.Common;
using ICSharpCode.SharpZipLib.Zip;
using FF.Worker;

namespace Assets.Src.Core.Common
{
	public static class IOUtils
	{
		/// <summary>
		/// 拷贝目录
		/// </summary>
		/// <param name="sourceDirPath">Source dir path.</param>
		/// <param name="destDirPath">Destination dir path.</param>
		/// <param name="overwrite">If set to <c>true</c> overwrite.</param>
		/// <param name="pc">Pc.</param>
		public static void CopyDir (string sourceDirPath, string destDirPath, bool overwrite = true, ProgressCounter pc = null)
		{
			DirectoryInfo root = new DirectoryInfo (sourceDirPath);
			if (!Directory.Exists (destDirPath)) {
				Directory.CreateDirectory (destDirPath);
			}
			FileSystemInfo[] infos = root.GetFileSystemInfos ();
			foreach (var info in infos) {
				string destPath = Path.Combine (destDirPath, info.Name);
				if (info is FileInfo) {
					// With overwrite set, File.Copy replaces existing files. Without it, existing
					// destination files are left as they are but still counted as a step.
					if (overwrite) {
						File.Copy (info.FullName, destPath, overwrite);
					} else {
						if (!File.Exists (destPath)) {
							File.Copy (info.FullName, destPath);
						}
					}
					if (pc != null) {
						pc.NextStep (1);
					}
				} else {
					if(!Directory.Exists(destPath)){
						Directory.CreateDirectory (destPath);
					}
					CopyDir (info.FullName, destPath, overwrite,pc);
				}
			}
		}

		public static void MoveDir (string sourceDirPath, string destDirPath, bool overwrite = true, ProgressCounter pc = null)
		{
			DirectoryInfo root = new DirectoryInfo (sourceDirPath);
			if (!Directory.Exists (destDirPath)) {
				Directory.CreateDirectory (destDirPath);
			}
			FileSystemInfo[] infos = root.GetFileSystemInfos ();
			foreach (var info in infos) {
				string destPath = Path.Combine (destDirPath, info.Name);
				if (info is FileInfo) {
					if (overwrite) {
						if (File.Exists (destPath)) {
							File.Delete (destPath);
						}
						File.Move (info.FullName, destPath);
					} else {
						if (!File.Exists (destPath)) {
							File.Move (info.FullName, destPath);
						}
					}
					if (pc != null) {
						pc.NextStep (1);
					}
				} else {
					if(!Directory.Exists(destPath)){
						Directory.CreateDirectory (destPath);
					}
					MoveDir (info.FullName, destPath, overwrite,pc);
				}
			}
			// Recursively deletes the source once its contents are processed, so files skipped
			// because overwrite was false are removed rather than kept. Nested calls have already
			// deleted their own subdirectories.
			Directory.Delete(sourceDirPath,true);
		}


		/// <summary>
		/// 统计目录下文件数
		/// </summary>
		/// <returns>The dir files.</returns>
		/// <param name="dirPath">Dir path.</param>
		public static int CountDirFiles (string dirPath)
		{
			DirectoryInfo root = new DirectoryInfo (dirPath);
			// A missing directory counts as 0 files rather than throwing.
			if (!Directory.Exists (dirPath)) {
				return 0;
			}
			int count = 0;
			FileSystemInfo[] infos = root.GetFileSystemInfos ();
			foreach (var info in infos) {
				if (info is FileInfo) {
					count++;
				} else {
					count+=CountDirFiles (info.FullName);
				}
			}
			return count;
		}

		/// <summary>
		/// A 2 MB copy buffer shared by all calls to UnZipToDir.
		/// </summary>
		private static readonly byte[] ZIP_BUFFER = new byte[1024 * 1024 * 2];
		/// <summary>
		/// 拷贝Zip文件内容
		/// </summary>
		/// <param name="zipStream">Zip stream.</param>
		/// <param name="destDirPath">Dest dir path.</param>
		public static void UnZipToDir (Stream zipStream, string destDirPath,bool @override=true)
		{
			// This is the normalized absolute destination without a trailing separator, used as
			// the prefix for the containment check; an empty path means the current directory.
			string destRoot = Path.GetFullPath (string.IsNullOrEmpty (destDirPath) ? "." : destDirPath)
				.TrimEnd (Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			using (ZipInputStream zipFileStream = new ZipInputStream(zipStream)) {
				ZipEntry theEntry;
				while ((theEntry = zipFileStream.GetNextEntry()) != null) {
					string destFilePath = Path.Combine (destDirPath, theEntry.Name);
					// Entries such as "../x" that resolve outside the destination are skipped
					// rather than written.
					if (!IsUnderDir (destRoot, destFilePath))
						continue;
					string destDir = Path.GetDirectoryName (destFilePath);
					if (!Directory.Exists (destDir)) {
						Directory.CreateDirectory (destDir + "/");
					}
					// Directory entries have an empty file name, so once their folder exists there
					// is nothing to write.
					if (string.IsNullOrEmpty (Path.GetFileName (theEntry.Name)))
						continue;
					// Without @override, existing files are kept and the entry is skipped.
					if (File.Exists (destFilePath)) {
						if (@override) {
							File.Delete (destFilePath);
						}else{
							continue;
						}
					}
					using (FileStream dstStream = File.Create (destFilePath)) {
						int size;
						while ((size = zipFileStream.Read (ZIP_BUFFER, 0, ZIP_BUFFER.Length))>0) {
							dstStream.Write (ZIP_BUFFER, 0, size);
						}
						dstStream.Flush ();
					}                  
				}
			}
		}

		private static bool IsUnderDir (string rootFullPath, string path)
		{
			string full = Path.GetFullPath (path)
				.TrimEnd (Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			// The separator is appended so that a sibling such as "/data/resX" is not taken as
			// being inside "/data/res".
			return full.Equals (rootFullPath, StringComparison.Ordinal)
				|| full.StartsWith (rootFullPath + Path.DirectorySeparatorChar, StringComparison.Ordinal);
		}

		#region AppInfo file support

		#region AppInfo

		public static Properties LoadAppInfo (string dirPath)
		{
			string appInfoFile = Path.Combine (dirPath,"AppInfo.txt");
			if(File.Exists(appInfoFile))
			{
				// Properties parses the file text, and a missing file yields empty Properties.
				string content=File.ReadAllText(appInfoFile);
				return new Properties(content);
			}else{
				return new Properties();
			}
		}

		public static void UpdateAppInfo (Properties info, string dirPath)
		{
			// Replaces the file with the text form of info.
			string appInfoFile = Path.Combine (dirPath,"AppInfo.txt");
			if (File.Exists (appInfoFile)) {
				File.Delete(appInfoFile);
			}
			File.WriteAllText (appInfoFile,info.ToString ());
		}

		#endregion

		#endregion
	}
}
