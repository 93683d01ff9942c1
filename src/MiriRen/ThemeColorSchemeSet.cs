/*
 * Lets the user edit the twelve colours of the active presentation's slide-master theme and save
 * them. The constructor reads each scheme slot into a colour button, where button i stands for
 * scheme index i + 1, and then picks a file name. Save checks the name, writes the button colours
 * back into the master's theme scheme, saves the scheme as an .xml file in the theme colours
 * folder and closes the form. The ribbon button that opened the form stays disabled until the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using MiriRen._02BLL;

namespace MiriRen
{
    /// <summary>
    /// 主题色设置：编辑当前演示文稿主题的12个颜色，保存时写回主题并存为Theme Colors文件夹中的主题颜色文件。
    /// </summary>
    public class ThemeColorSchemeSet : DraggableForm
    {
        private readonly RibbonButton _button;
        private readonly ThemeColorScheme _scheme;
        internal readonly List<Button> slotColors = new List<Button>();
        internal TextBox txtName;
        internal Button btnSave;

        public ThemeColorSchemeSet(RibbonButton button)
        {
            _button = button;
            button.Enabled = false;
            _scheme = Globals.ThisAddIn.Application.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
            // This must run before the loop below, because the loop indexes the twelve buttons
            // that InitializeComponent adds to slotColors.
            InitializeComponent();
            for (int i = 0; i < 12; i++)
            {
                // The scheme's packed RGB value is split into three components, which are used as
                // red, green and blue.
                int[] c = MyConvert.GetR_G_B(_scheme.Colors((MsoThemeColorSchemeIndex)(i + 1)).RGB);
                slotColors[i].BackColor = Color.FromArgb(c[0], c[1], c[2]);
            }
            // When the current colours were saved before, the same file is offered again.
            string saved = MyMethod.GetCustomThemeColorSchemeName(_scheme);
            txtName.Text = saved != string.Empty ? Path.GetFileNameWithoutExtension(saved) : "MiriRen主题色-" + DateTime.Now.ToString("yyyyMMdd-HHmmss");
            FormClosed += (s, e) => _button.Enabled = true;
        }

        /// <summary>Office读取自定义主题颜色的文件夹。</summary>
        private static string ThemeColorsFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "Microsoft", "Templates", "Document Themes", "Theme Colors");
            }
        }

        private void InitializeComponent()
        {
            Text = "主题色设置";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(250, 400);

            for (int i = 0; i < 12; i++)
            {
                int y = 10 + i * 27;
                Controls.Add(new Label { Text = ThemeColorTable.SlotNames[i], Location = new System.Drawing.Point(10, y + 4), AutoSize = true });
                var colorButton = new Button { Location = new System.Drawing.Point(160, y), Size = new Size(80, 23), FlatStyle = FlatStyle.Flat };
                colorButton.Click += (s, e) =>
                {
                    using (var dlg = new ColorDialog { Color = colorButton.BackColor, FullOpen = true })
                    {
                        if (dlg.ShowDialog(this) == DialogResult.OK) colorButton.BackColor = dlg.Color;
                    }
                };
                Controls.Add(colorButton);
                slotColors.Add(colorButton);
            }
            Controls.Add(new Label { Text = "名称", Location = new System.Drawing.Point(10, 340), AutoSize = true });
            txtName = new TextBox { Location = new System.Drawing.Point(50, 336), Width = 190 };
            Controls.Add(txtName);
            btnSave = new Button { Text = "保存", Location = new System.Drawing.Point(160, 368), Width = 80 };
            btnSave.Click += (s, e) => Save();
            Controls.Add(btnSave);
        }

        private void Save()
        {
            string name = txtName.Text.Trim();
            // Names that are empty after trimming, or that contain any character from
            // Path.GetInvalidFileNameChars, are rejected, because the name becomes the file name
            // below.
            if (name == string.Empty || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("请输入有效的主题色名称");
                return;
            }
            for (int i = 0; i < 12; i++)
            {
                Color c = slotColors[i].BackColor;
                _scheme.Colors((MsoThemeColorSchemeIndex)(i + 1)).RGB = MyConvert.GetRGB(c.R, c.G, c.B);
            }
            // CreateDirectory returns without error when the folder already exists, so it is
            // called on every save.
            Directory.CreateDirectory(ThemeColorsFolder);
            _scheme.Save(Path.Combine(ThemeColorsFolder, name + ".xml"));
            Close();
        }
    }
}
