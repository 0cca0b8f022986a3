/*
 * Wraps two file operations, writing bytes and unzipping an archive, as iterator jobs started with
 * RunAsJob, so callers get a Yieldable to wait on. Each job yields Jobs.Transfer("ASSISTANT")
 * before touching the disk and Jobs.TransferEnd() after it, so all directory and file work happens
 * between those two yields.
 */
using System.Collections.Generic;
using System.IO;
using Assets.Src.Core.Common;
using FF.Worker;

namespace Assets.Src.SG.System
{
    /// <summary>
    /// 在辅助线程上完成的文件操作
    /// </summary>
    static class FileInfoExtensions
    {
        /// <summary>
        /// 把数据写入文件(目录不存在时创建)
        /// </summary>
        public static Yieldable Write(this FileInfo file, byte[] data)
        {
            return DoWrite(file, data).RunAsJob();
        }

        /// <summary>
        /// 把 zip 文件解压到目录
        /// </summary>
        public static Yieldable UnzipTo(this FileInfo file, DirectoryInfo folder)
        {
            return DoUnzipTo(file, folder).RunAsJob();
        }

        private static IEnumerator<Yieldable> DoWrite(FileInfo file, byte[] data)
        {
            yield return Jobs.Transfer("ASSISTANT");
            // The parent directory is created first because File.WriteAllBytes throws
            // DirectoryNotFoundException when it is missing.
            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }
            File.WriteAllBytes(file.FullName, data);
            yield return Jobs.TransferEnd();
        }

        private static IEnumerator<Yieldable> DoUnzipTo(FileInfo file, DirectoryInfo folder)
        {
            yield return Jobs.Transfer("ASSISTANT");
            if (!folder.Exists)
            {
                folder.Create();
            }
            // The using block closes the archive stream even if extraction throws.
            using (FileStream stream = file.OpenRead())
            {
                IOUtils.UnZipToDir(stream, folder.FullName, true);
            }
            yield return Jobs.TransferEnd();
        }
    }
}
