/*
 * Shows a dialog that lists the groups in WxGlobalDB.groupContacts and inserts the chosen group's
 * member avatars onto the current slide as a grid. On click it fetches details for all groups and
 * takes the chosen group's member list and room id. For each member it downloads the avatar into a
 * PNG cache folder unless that file already exists, then adds it as a square picture. A failed
 * member fetch or avatar download stops the run with a message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 微信群成员头像：登录后列出WxGlobalDB.groupContacts里的群，取所选群的成员（WxHelper.Webwx_Batch_GetContact），
    /// 头像（WxHelper.GetImageByUrl）存入缓存文件夹WxPhotos，按行列插入当前幻灯片。
    /// </summary>
    public class FrmWxPhotoGeter : Form
    {
        /// <summary>
        /// Avatars are PhotoSize points square with 5-point gaps, PhotosPerRow to a row.
        /// </summary>
        private const float PhotoSize = 60f;
        private const int PhotosPerRow = 10;

        private readonly RibbonButton _button;
        private readonly ListBox lstGroups = new ListBox();
        private readonly Button btnGet = new Button();

        public FrmWxPhotoGeter(RibbonButton button)
        {
            _button = button;
            _button.Enabled = false;
            FormClosed += (s, e) => _button.Enabled = true;

            Text = "获取微信群成员头像";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            ClientSize = new Size(300, 300);
            lstGroups.Name = "lstGroups";
            lstGroups.Bounds = new Rectangle(10, 10, 280, 250);
            btnGet.Name = "btnGet";
            btnGet.Text = "插入成员头像";
            btnGet.Bounds = new Rectangle(190, 268, 100, 26);
            btnGet.Click += btnGet_Click;
            Controls.Add(lstGroups);
            Controls.Add(btnGet);

            // Items are added in groupContacts order, so a list index is also an index into
            // groupContacts. A null list just leaves the box empty.
            foreach (WxContact group in WxGlobalDB.groupContacts ?? new List<WxContact>())
            {
                lstGroups.Items.Add(group.NickName + " (" + group.MemberCount + "人)");
            }
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            if (lstGroups.SelectedIndex < 0)
            {
                MessageBox.Show("请选择一个群");
                return;
            }
            WxContact group = WxGlobalDB.groupContacts[lstGroups.SelectedIndex];
            List<WxMember> members;
            try
            {
                // 群成员列表要另取：一次取所有群的详细信息。
                List<WxContact> details = WxHelper.Webwx_Batch_GetContact(WxGlobalDB.groupContacts);
                // The chosen group is found by UserName in the batch result; a null result, or no
                // match, leaves members null.
                WxContact detail = details == null ? null : details.Find(c => c.UserName == group.UserName);
                members = detail == null ? null : detail.MemberList;
                // The room id from the detail is copied onto the stored group because the avatar
                // address below is built from it.
                if (members != null) group.EncryChatRoomId = detail.EncryChatRoomId;
            }
            catch (Exception ex)
            {
                MessageBox.Show("获取群成员失败，请检查网络：" + ex.Message);
                return;
            }
            if (members == null || members.Count == 0)
            {
                MessageBox.Show("没有取到群成员");
                return;
            }

            string folder = MyAssembly.GetFolder.GetCacheSubFolder("WxPhotos");
            PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            int count = 0;
            foreach (WxMember member in members)
            {
                // Cache files are named by the member's UserName with leading '@' characters
                // removed, so a later run reuses them.
                string file = Path.Combine(folder, member.UserName.TrimStart('@') + ".png");
                try
                {
                    if (!File.Exists(file))
                    {
                        using (Image image = WxHelper.GetImageByUrl(WxHelper.WxUrl.WebwxGeticon(member.UserName, group.EncryChatRoomId)))
                        {
                            image.Save(file, ImageFormat.Png);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("获取头像失败，请检查网络：" + ex.Message);
                    // One failed avatar ends the whole run, and the pictures already inserted stay
                    // on the slide.
                    return;
                }
                // Grid position comes from the running count: count 13 with 10 per row is column
                // 3, row 1, so left = 10 + 3 × 65 = 205 and top = 10 + 65 = 75.
                float left = 10 + (count % PhotosPerRow) * (PhotoSize + 5);
                float top = 10 + (count / PhotosPerRow) * (PhotoSize + 5);
                PowerPoint.Shape picture = slide.Shapes.AddPicture(file, Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, left, top, PhotoSize, PhotoSize);
                // Each picture is named after the member's DisplayName, or after the NickName when
                // DisplayName is empty.
                picture.Name = string.IsNullOrEmpty(member.DisplayName) ? member.NickName : member.DisplayName;
                count++;
            }
        }
    }
}
