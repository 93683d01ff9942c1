/*
 * Finds a free file name next to a given path.
 */
using System.IO;

namespace MiriRen
{
    /// <summary>
    /// 路径工具。
    /// </summary>
    static class LPath
    {
        /// <summary>
        /// 返回一个还不存在的文件名：file本身，或在文件名后加“(1)”、“(2)”……
        /// </summary>
        public static string GetNoExitsFile(string file)
        {
            string folder = Path.GetDirectoryName(file);
            string name = Path.GetFileNameWithoutExtension(file);
            string ext = Path.GetExtension(file);
            string newFile = file;
            // Counts up from 1 until a name is free: with report.pptx and report(1).pptx present,
            // the result is report(2).pptx. A path whose file doesn't exist is returned unchanged.
            for (int i = 1; File.Exists(newFile); i++)
            {
                newFile = Path.Combine(folder, name + "(" + i + ")" + ext);
            }
            return newFile;
        }
    }
}
