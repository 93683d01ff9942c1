/*
 * Builds one shared map from font family name to font file path, so callers can resolve font names
 * to the files that hold them. CreateInstance fills it on first use, or whenever it is still
 * empty, first from the Windows font registry key and then from the .ttf, .ttc and .otf files in
 * the system Fonts folder. A name already in the map is never replaced, so registry entries take
 * precedence over scanned files. Find then only reads the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing.Text;
using Microsoft.Win32;

namespace Melvinia.Libs
{
    public class FontUtility
    {
        private static FontUtility _instance = null;

        public static bool Initializing = false;

        public static FontUtility CreateInstance()
        {
            if (FontUtility._instance == null)
            {
                FontUtility._instance = new FontUtility();
            }
            // The map is filled only when empty, so a scan that added nothing runs again on the
            // next call; a thrown exception is caught and the instance is returned with whatever
            // entries were added before it.
            if (FontUtility._instance.FontsDict.Count == 0)
            {
                try
                {
                    Initializing = true;
                    FontUtility._instance.FontsDict.Clear();
                    FontUtility._instance.GetFontsInRegedit();
                    FontUtility._instance.GetFontsInSystem();
                }
                catch (System.Exception ex)
                {
                    string mess = (ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
            Initializing = false;
            return FontUtility._instance;
        }

        // 获取系统字体文件夹路径
        private string systemFontsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);

        // 获取系统字体文件路径列表
        private List<string> systemFontfiles = null;

        // 字体dictionary
        private Dictionary<string, string> FontsDict = new Dictionary<string, string>();

        private FontUtility()
        {
            systemFontfiles = Directory.GetFiles(this.systemFontsFolder)
                .Where(f =>
                {
                    // Only the last three characters are compared, lowercased, so "font.TTF"
                    // matches "ttf".
                    var fType = f.Substring(f.Length - 3).ToLower();
                    return fType == "ttf" || fType == "ttc" || fType == "otf";
                }).ToList<string>();
        }

        private void GetFontsInRegedit()
        {

            RegistryKey HKLMSubKey = Registry.LocalMachine;

            // 字体存储的注册表项
            RegistryKey fonts = HKLMSubKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts");

            string[] names = fonts.GetValueNames();
            foreach (string name in names)
            {
                string fname = name;
                // 字体查重
                if (fname.LastIndexOf('(') != -1)
                {
                    // The cut counts from the end of the name, not from the '(', so the suffix
                    // length alone decides what is left; a space before the '(' removes one more
                    // character.
                    if (fname.Substring(fname.LastIndexOf('(') - 1, 1) == " ")
                        fname = fname.Substring(0, fname.Length - 11);
                    else
                        fname = fname.Substring(0, fname.Length - 10);
                }
                // Any name containing "Regular" loses its last 8 characters, e.g. "Foo Regular"
                // becomes "Foo".
                if (fname.Contains("Regular"))
                    fname = fname.Substring(0, fname.Length - 8);

                // 字体文件地址
                string fpath = fonts.GetValue(name).ToString();
                // Values holding a drive path are kept as they are; bare file names are joined to
                // the system Fonts folder.
                string fpath1 = fpath.Contains(":\\") ? fpath : Path.Combine(this.systemFontsFolder, fpath);

                // 添加进列表, 如果不存在
                if (!this.FontsDict.Keys.Contains(fname))
                {
                    this.FontsDict.Add(fname, fpath1);
                }
            }
            fonts.Close();
            HKLMSubKey.Close();
        }


        private void GetFontsInSystem()
        {
            PrivateFontCollection pfc = new PrivateFontCollection();
            // Families lists every family loaded into the collection so far, so after each
            // AddFontFile only the new names are mapped to the current file, while names seen
            // earlier keep their first file.
            this.systemFontfiles.ForEach(f =>
            { 
                pfc.AddFontFile(f);
                pfc.Families.Select(f2 => f2.Name).ToList<string>()
                    .Where(f2 => !this.FontsDict.Keys.Contains(f2)).ToList()
                    .ForEach(f2 => this.FontsDict.Add(f2, f));
            });
            pfc.Dispose();
        }

        /// <summary>
        /// Returns one entry per requested name, in the same order, with an empty string for any
        /// name not in the map.
        /// </summary>
        public List<string> Find(List<string> usedFontNames)
        {
            List<string> usedFontFiles = new List<string>();

            foreach (string name in usedFontNames)
            {
                if (this.FontsDict.Keys.Contains(name))
                {
                    usedFontFiles.Add(this.FontsDict[name]);
                }
                else
                {
                    usedFontFiles.Add("");
                }
            }
            return usedFontFiles;
        }
    }
}
