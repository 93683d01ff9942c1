using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace MiriRen
{
    /// <summary>
    /// 收藏字体：保存在插件目录下的纯文本文件FavFonts.txt里，每行一个字体名。
    /// </summary>
    class FavFontService
    {
        public static FavFontService Default { get; } = new FavFontService();

        private string FavFontsFile
        {
            get { return Path.Combine(MyAssembly.GetFolder.AssFolder(), "FavFonts.txt"); }
        }

        /// <summary>
        /// 读出收藏的字体名；还没有收藏文件时为空表。
        /// </summary>
        public List<string> GetFavFonts()
        {
            if (!File.Exists(FavFontsFile))
                return new List<string>();
            return File.ReadAllLines(FavFontsFile, Encoding.UTF8)
                .Select(l => l.Trim()).Where(l => l != "").Distinct().ToList();
        }

        /// <summary>
        /// 保存收藏的字体名。
        /// </summary>
        public void SaveFavFonts(List<string> fonts)
        {
            File.WriteAllLines(FavFontsFile, fonts, Encoding.UTF8);
        }
    }
}
