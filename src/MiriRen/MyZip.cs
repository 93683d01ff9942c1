/*
 * Extracts every entry of an already opened DotNetZip archive into a folder, silently replacing
 * files that already exist.
 */
using Ionic.Zip;

namespace MiriRen
{
    /// <summary>
    /// 压缩包工具。
    /// </summary>
    static class MyZip
    {
        /// <summary>
        /// 把压缩包的全部文件解压到folder，已有文件被覆盖。
        /// </summary>
        public static void UnzipFile(ZipFile zip, string folder)
        {
            zip.ExtractAll(folder, ExtractExistingFileAction.OverwriteSilently);
        }
    }
}
