/*
 * Dialog for editing the favourite font list. Installed font families are listed, sorted by name,
 * beside the current favourites from FavFontService. Add copies the selected installed font across
 * unless it is already there, and Remove drops the selected favourite. Save writes the list in its
 * shown order, reloads the ribbon's favourite fonts and closes with OK; Cancel closes without
 * saving.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace MiriRen._01UI
{
    /// <summary>
    /// 收藏字体管理：从已安装字体中添加、删除收藏，保存到FavFontService。
    /// </summary>
    public class FontsFavourite : Form
    {
        private ListBox lstInstalled;
        private ListBox lstFav;

        public FontsFavourite()
        {
            this.Text = "收藏字体";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(440, 330);

            this.Controls.Add(new Label { Text = "已安装字体", AutoSize = true, Location = new Point(10, 10) });
            this.Controls.Add(new Label { Text = "收藏字体", AutoSize = true, Location = new Point(260, 10) });

            lstInstalled = new ListBox { Name = "lstInstalled", Location = new Point(10, 30), Size = new Size(170, 250) };
            // The collection is disposed once the family names have been copied into the list as
            // strings.
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                lstInstalled.Items.AddRange(fonts.Families.Select(f => f.Name).OrderBy(n => n).ToArray());
            }
            lstFav = new ListBox { Name = "lstFav", Location = new Point(260, 30), Size = new Size(170, 250) };
            lstFav.Items.AddRange(FavFontService.Default.GetFavFonts().ToArray());
            this.Controls.Add(lstInstalled);
            this.Controls.Add(lstFav);

            Button btnAdd = new Button { Name = "btnAdd", Text = "添加 >>", Location = new Point(185, 110), Size = new Size(70, 25) };
            btnAdd.Click += (s, e) =>
            {
                string font = lstInstalled.SelectedItem as string;
                // SelectedItem is null when nothing is selected, and the Contains check prevents
                // duplicates.
                if (font != null && !lstFav.Items.Contains(font))
                    lstFav.Items.Add(font);
            };
            Button btnRemove = new Button { Name = "btnRemove", Text = "<< 删除", Location = new Point(185, 145), Size = new Size(70, 25) };
            btnRemove.Click += (s, e) =>
            {
                if (lstFav.SelectedIndex >= 0)
                    lstFav.Items.RemoveAt(lstFav.SelectedIndex);
            };
            Button btnOK = new Button { Name = "btnOK", Text = "保存", Location = new Point(270, 292) };
            btnOK.Click += (s, e) =>
            {
                // The list is saved first and the ribbon is reloaded after that; the order shown
                // in lstFav is the order that gets saved.
                FavFontService.Default.SaveFavFonts(lstFav.Items.Cast<string>().ToList());
                MiriRenRibbon.LoadFavFonts();
                this.DialogResult = DialogResult.OK;
                this.Close();
            };
            // Because its DialogResult is set, clicking it closes a modally shown dialog without
            // running the save code, and setting CancelButton also maps Esc to it.
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(355, 292) };
            this.Controls.AddRange(new Control[] { btnAdd, btnRemove, btnOK, btnCancel });
            this.CancelButton = btnCancel;
        }
    }
}
