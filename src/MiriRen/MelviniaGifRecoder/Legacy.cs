/*
 * Shows a fixed dialog holding a list of bitmap frames. The frames come either from an existing
 * GIF file or from the current PowerPoint selection, exported one per shape, and the user can
 * preview them, delete them and set their timing. The private constructor picks the source, fills
 * _frames, then numbers the list items to match, and the list's selection drives the preview.
 * Saving encodes the frames with one shared delay into a new file in the Gif cache folder and
 * inserts that file centered on the current slide. The form owns every bitmap in _frames and
 * disposes them on close, when the optional ribbon control is also re-enabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using MelviniaGifRecoder.Encoding;
using MelviniaGifRecoder.Util;
using Microsoft.Office.Tools.Ribbon;
using MiriRen;
using MiriRen._02BLL;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MelviniaGifRecoder
{
    /// <summary>
    /// Gif编辑器：打开ArgumentUtil.FileName的Gif的各帧（录制时或没有文件时取所选对象，每个对象一帧），
    /// 可删除帧、改延迟，保存为Gif（缓存文件夹Gif下）并作为图片插入当前幻灯片。
    /// </summary>
    public class Legacy : Form
    {
        private readonly PowerPoint.Application _app;
        private readonly RibbonControl _control;
        /// <summary>
        /// Owned frames. Index i here matches list item i and is what the preview shows, so every
        /// removal must keep the two lists aligned.
        /// </summary>
        private readonly List<Bitmap> _frames = new List<Bitmap>();
        private readonly ListBox lstFrames = new ListBox();
        private readonly PictureBox picPreview = new PictureBox();
        private readonly NumericUpDown numDelay = new NumericUpDown();
        private readonly CheckBox chkLoop = new CheckBox();
        private readonly Button btnDelete = new Button();
        private readonly Button btnSave = new Button();

        /// <summary>
        /// 编辑ArgumentUtil.FileName的Gif；没有文件时录制所选对象。
        /// </summary>
        public Legacy() : this(Globals.ThisAddIn.Application, null, ArgumentUtil.FileName)
        {
        }

        /// <summary>
        /// Gif录制：所选对象各为一帧。打开期间按钮不可用。
        /// </summary>
        public Legacy(PowerPoint.Application app, RibbonControl control) : this(app, control, null)
        {
        }

        /// <summary>
        /// Both public constructors lead here. A null control means nothing is disabled or
        /// re-enabled. A null, empty or nonexistent file path falls through to recording the
        /// selection.
        /// </summary>
        private Legacy(PowerPoint.Application app, RibbonControl control, string file)
        {
            _app = app;
            _control = control;
            // The control stays disabled while the form is open and is turned back on in the
            // FormClosed handler below.
            if (_control != null) _control.Enabled = false;
            BuildForm();
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                Text = "Gif编辑器 - " + Path.GetFileName(file);
                LoadGif(file);
            }
            else
            {
                Text = "Gif录制";
                RecordSelection();
            }
            // List items are plain sequential labels built after loading. With zero frames the
            // list stays empty, nothing is selected and the preview stays blank.
            for (int i = 0; i < _frames.Count; i++) lstFrames.Items.Add("帧 " + (i + 1));
            if (_frames.Count > 0) lstFrames.SelectedIndex = 0;
            FormClosed += (s, e) =>
            {
                if (_control != null) _control.Enabled = true;
                // The preview is cleared before the bitmaps are disposed, so the PictureBox no
                // longer references a disposed image.
                picPreview.Image = null;
                _frames.ForEach(b => b.Dispose());
            };
        }

        private void BuildForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 300);

            lstFrames.Name = "lstFrames";
            lstFrames.Bounds = new Rectangle(10, 10, 100, 250);
            // The preview shows the frame bitmap itself, not a copy, and SelectedIndex is -1 when
            // nothing is selected.
            lstFrames.SelectedIndexChanged += (s, e) =>
                picPreview.Image = lstFrames.SelectedIndex >= 0 ? _frames[lstFrames.SelectedIndex] : null;
            picPreview.Bounds = new Rectangle(120, 10, 290, 220);
            picPreview.SizeMode = PictureBoxSizeMode.Zoom;
            picPreview.BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(new Label { Text = "延迟(毫秒)", AutoSize = true, Location = new Point(120, 242) });
            numDelay.Name = "numDelay";
            // The delay range is 10 to 10000 ms in 10 ms steps, and LoadGif clamps a file's delay
            // into this range.
            numDelay.Minimum = 10;
            numDelay.Maximum = 10000;
            numDelay.Increment = 10;
            numDelay.Value = 200;
            numDelay.Bounds = new Rectangle(190, 238, 70, 21);
            chkLoop.Name = "chkLoop";
            chkLoop.Text = "循环播放";
            chkLoop.Checked = true;
            chkLoop.Bounds = new Rectangle(275, 238, 90, 21);
            btnDelete.Name = "btnDelete";
            btnDelete.Text = "删除帧";
            btnDelete.Bounds = new Rectangle(10, 268, 100, 26);
            btnDelete.Click += btnDelete_Click;
            btnSave.Name = "btnSave";
            btnSave.Text = "保存并插入";
            btnSave.Bounds = new Rectangle(310, 268, 100, 26);
            btnSave.Click += btnSave_Click;
            Controls.AddRange(new Control[] { lstFrames, picPreview, numDelay, chkLoop, btnDelete, btnSave });
            AcceptButton = btnSave;
        }

        /// <summary>
        /// 读出Gif的各帧和第一帧的延迟。
        /// </summary>
        private void LoadGif(string file)
        {
            // Image.FromStream needs its stream for the image's whole life, so both stay open
            // until every frame has been copied out.
            using (Stream stream = File.OpenRead(file))
            using (Image gif = Image.FromStream(stream))
            {
                // Frames are walked along the image's first frame dimension, which for a GIF is
                // the time dimension, so count is the number of animation frames.
                FrameDimension dimension = new FrameDimension(gif.FrameDimensionsList[0]);
                int count = gif.GetFrameCount(dimension);
                for (int i = 0; i < count; i++)
                {
                    gif.SelectActiveFrame(dimension, i);
                    // new Bitmap copies the currently active frame, so the copies outlive the
                    // disposal of gif and stream.
                    _frames.Add(new Bitmap(gif));
                }
                // PropertyTagFrameDelay（0x5100）：每帧4字节，单位1/100秒。
                if (Array.IndexOf(gif.PropertyIdList, 0x5100) >= 0)
                {
                    // Only the first four bytes are read, which is the first frame's delay.
                    // Hundredths become milliseconds, so 5 becomes 50 ms, and a stored 0 is raised
                    // to the 10 ms minimum.
                    int delay = BitConverter.ToInt32(gif.GetPropertyItem(0x5100).Value, 0) * 10;
                    numDelay.Value = Math.Max(numDelay.Minimum, Math.Min(numDelay.Maximum, delay));
                }
            }
        }

        /// <summary>
        /// 所选对象（组合内选中时为子对象）依次导出为PNG，作为各帧。
        /// </summary>
        private void RecordSelection()
        {
            PowerPoint.Selection selection = _app.ActiveWindow.Selection;
            // A selection that is not shapes leaves _frames empty, so the form opens without
            // frames and saving shows a message instead.
            if (selection.Type != PowerPoint.PpSelectionType.ppSelectionShapes) return;
            // When shapes inside a group are selected, those child shapes become the frames
            // instead of the whole group.
            PowerPoint.ShapeRange shapeRange = selection.HasChildShapeRange ? selection.ChildShapeRange : selection.ShapeRange;
            foreach (PowerPoint.Shape shape in shapeRange)
            {
                // A fresh GUID name per shape keeps exports from colliding in the shared temp
                // folder.
                string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
                shape.Export(png, PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                // Image.FromFile keeps the file locked until disposed, so the bitmap is copied and
                // the image disposed before the temporary PNG is deleted.
                using (Image image = Image.FromFile(png))
                {
                    _frames.Add(new Bitmap(image));
                }
                File.Delete(png);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = lstFrames.SelectedIndex;
            if (index < 0) return;
            // Detach the preview before disposing the bitmap it may be showing.
            picPreview.Image = null;
            _frames[index].Dispose();
            _frames.RemoveAt(index);
            // Labels are only the numbers 1..n, so dropping the last label keeps them consistent
            // with the shortened frame list while the later frames shift up one slot.
            lstFrames.Items.RemoveAt(lstFrames.Items.Count - 1);
            // Selects the frame that moved into the deleted slot, or the new last frame when the
            // last one was deleted. For example, deleting index 2 of 3 frames selects index 1.
            if (_frames.Count > 0) lstFrames.SelectedIndex = Math.Min(index, _frames.Count - 1);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The list is empty when recording found no shapes or every frame was deleted.
            if (_frames.Count == 0)
            {
                MessageBox.Show("没有可保存的帧，请先选择对象");
                return;
            }

            // The name comes from the current date-time string, so each save writes a new file in
            // the Gif cache folder.
            string file = Path.Combine(MyAssembly.GetFolder.GetCacheSubFolder("Gif"), MyMethod.GetDateTimeString() + ".gif");
            AnimatedGifEncoder encoder = new AnimatedGifEncoder();
            encoder.Start(file);
            // One delay from the numeric box is applied to every frame. Loading only reads the
            // first frame's delay.
            encoder.SetDelay((int)numDelay.Value);
            //-1:不循环，0：总是循环
            encoder.SetRepeat(chkLoop.Checked ? 0 : -1);
            // 画布取第一帧的大小，其余帧居中。
            int width = _frames[0].Width, height = _frames[0].Height;
            foreach (Bitmap frame in _frames)
            {
                // The offsets center each frame on the first frame's size. A 200-wide canvas and a
                // 160-wide frame give x = (200 - 160) / 2 = 20.
                encoder.AddFrame(frame, (width - frame.Width) / 2, (height - frame.Height) / 2);
            }
            encoder.Finish();

            PowerPoint.Slide slide = _app.ActiveWindow.View.Slide;
            // The picture is embedded, not linked (LinkToFile false, SaveWithDocument true), and
            // is then centered. A 960 pt wide slide and a 400 pt wide picture give Left = 280.
            PowerPoint.Shape picture = slide.Shapes.AddPicture(file, Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, 0, 0);
            picture.Left = (_app.ActivePresentation.PageSetup.SlideWidth - picture.Width) / 2;
            picture.Top = (_app.ActivePresentation.PageSetup.SlideHeight - picture.Height) / 2;
            // Closing runs the FormClosed handler, which re-enables the control and disposes the
            // frames after the file has been written.
            Close();
        }
    }
}
