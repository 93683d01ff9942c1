/*
 * Ribbon click handlers for a PowerPoint add-in, plus a helper that samples a shape's outline into
 * evenly spaced points. GetShapeLineSplitPoint walks the shape's nodes and fills three parallel
 * lists with cumulative distance, point and slope angle, stepping straight segments by about one
 * point of length and cubic curves by a parameter step. The handlers read the active window's
 * selection, switching to the child shape range when shapes inside a group are selected. They then
 * round corners of freeforms, export shapes to PNG frames and join them into a looping GIF, or
 * pass a picture's media file to a GIF editor or the clipboard. Tool windows are shown modelessly,
 * owned by PowerPoint's main window.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using MelviniaGifRecoder.Encoding;
using MelviniaGifRecoder;
using MelviniaGifRecoder.Util;
using Ionic.Zip;
using MiriRen._02BLL;
using MiriRen._01UI;
using MiriRen._01UI.MiriRenPages;

namespace MiriRen
{
    public partial class MiriRenRibbon
    {
        /// <summary>
        /// 取得给定距离上线段的点和角度
        /// </summary>
        /// <param name="shape">待计算的图形</param>
        /// <param name="initialDistance">给定距离</param>
        /// <param name="distanceList">线段距离集合列表</param>
        /// <param name="points">线段点集合列表</param>
        /// <param name="isClose">是否首位连接</param>
        /// <param name="slopDegrees">线段点角度集合列表</param>
        /// <returns>取得的是线段距离集合列表的最后一个值</returns>
        private float GetShapeLineSplitPoint(PowerPoint.Shape shape, float initialDistance, List<float> distanceList, List<PointF> points, bool isClose, List<float> slopDegrees)
        {
            // x1..y4 receive a segment's start, two control points and end; prevX/prevY trail the
            // newest sample by two positions and are used for slope angles.
            float x1 = 0f, y1 = 0f, x2 = 0f, y2 = 0f, x3 = 0f, y3 = 0f, x4 = 0f, y4 = 0f;
            float prevX = 0f, prevY = 0f, xx1 = 0f, yy1 = 0f, xx2 = 0f, yy2 = 0f;
            float stepX = 0f, stepY = 0f;
            float splitDistance = initialDistance;
            float distance = 0f;
            float curDistance = 0f;
            float tmpTotalDistance = 0f;
            float angle = 0f;

            /*第一个点*/
            prevX = xx2 = shape.Nodes[1].Points[1, 1];
            prevY = yy2 = shape.Nodes[1].Points[1, 2];
            distanceList.Add(initialDistance);
            points.Add(new PointF(xx2, yy2));
            slopDegrees.Add((float)YHMath.Degree(shape.Nodes[2].Points[1, 1] - xx2, shape.Nodes[2].Points[1, 2] - yy2));

            // The type at index i + 1 decides how the span that starts at node i is sampled.
            List<MelviniaSegmentType> segmentTypeList = PpXml.MelviniaSegmentTypeList(shape);
            for (int i = 1; i <= shape.Nodes.Count - 1; i += 1)
            {
                // MoveTo spans add no points and no distance.
                if (segmentTypeList[i + 1] == MelviniaSegmentType.MoveTo) continue;
                if (segmentTypeList[i + 1] == MelviniaSegmentType.Line | segmentTypeList[i + 1] == MelviniaSegmentType.Eed | segmentTypeList[i + 1] == MelviniaSegmentType.Close)
                {
                    ShapeMethod.LinePoint(shape, i, ref x1, ref y1, ref x4, ref y4);
                    distance = (float)YHMath.Distance(x1, y1, x4, y4);
                    // Segments that round to zero length are skipped, which also keeps the step
                    // division below from dividing by zero.
                    if ((int)(distance + 0.5) == 0) continue;
                    // The segment is cut into round(distance) equal steps of about one point each.
                    // For example, a length of 10.4 gives 10 steps, so stepX = (x4 - x1) / 10.
                    stepX = (x4 - x1) / (int)(distance + 0.5);
                    stepY = (y4 - y1) / (int)(distance + 0.5);
                    // Both hold the length of one step; curDistance is what each sample adds to
                    // the running total.
                    curDistance = tmpTotalDistance = (float)System.Math.Sqrt(stepX * stepX + stepY * stepY);
                    angle = (float)YHMath.Degree(stepX, stepY);
                    xx1 = x1;
                    yy1 = y1;
                    // Stopping half a step early makes the loop run round(distance) times; for
                    // 10.4 the step is 1.04 and len takes 0, 1.04, … 9.36, ten samples ending at
                    // about x4.
                    for (float len = 0f; len < distance - tmpTotalDistance / 2; len += tmpTotalDistance)
                    {
                        xx2 = xx1 + stepX;
                        yy2 = yy1 + stepY;
                        distanceList.Add(distanceList[distanceList.Count - 1] + curDistance);
                        points.Add(new PointF(xx2, yy2));
                        // The angle runs from the sample two positions back to the new one, so it
                        // reflects the direction across the last two steps rather than one.
                        slopDegrees.Add((float)YHMath.Degree(xx2 - prevX, yy2 - prevY));
                        prevX = xx1;
                        prevY = yy1;
                        xx1 = xx2;
                        yy1 = yy2;
                    }
                }
                else if (segmentTypeList[i + 1] == MelviniaSegmentType.Control)
                {
                    // Fills the curve's start, both control points and end from nodes starting at
                    // i.
                    Bezier.CurverPoint(shape, i, ref x1, ref y1, ref x2, ref y2, ref x3, ref y3, ref x4, ref y4);
                    distance = (float)Bezier.BezierLength(x1, y1, x2, y2, x3, y3, x4, y4);
                    // Here the step is in curve parameter, not length: a curve of length 50.3
                    // gives 1/50 = 0.02, so about 50 samples, each adding its measured chord
                    // length.
                    tmpTotalDistance = 1f / (int)(distance + 0.5);
                    prevX = xx1 = x1;
                    prevY = yy1 = y1;
                    for (float cc = 0f; cc < 1f; cc += tmpTotalDistance)
                    {
                        xx2 = (float)Bezier.Bezier3(x1, x2, x3, x4, cc);
                        yy2 = (float)Bezier.Bezier3(y1, y2, y3, y4, cc);
                        curDistance = (float)YHMath.Distance(xx1, yy1, xx2, yy2);
                        distanceList.Add(distanceList[distanceList.Count - 1] + curDistance);
                        points.Add(new PointF(xx2, yy2));
                        slopDegrees.Add((float)YHMath.Degree(xx2 - prevX, yy2 - prevY));
                        prevX = xx1;
                        prevY = yy1;
                        xx1 = xx2;
                        yy1 = yy2;
                    }
                    // The float parameter loop stops before reaching 1, so the end node is
                    // appended explicitly, with its slope taken along the last control point to
                    // the end.
                    curDistance = (float)YHMath.Distance(xx1, yy1, x4, y4);
                    distanceList.Add(distanceList[distanceList.Count - 1] + curDistance);
                    points.Add(new PointF(x4, y4));
                    slopDegrees.Add((float)YHMath.Degree(x4 - x3, y4 - y3));
                    // Together with the loop's own increment this jumps past the two control nodes
                    // to the curve's end node.
                    i += 2;
                }
            }
            // Total length of the sampled outline including initialDistance.
            return distanceList[distanceList.Count - 1];  //最后一个的值
        }

        private void btnAddRegularPolygon_Click(object sender, RibbonControlEventArgs e)
        {
            RegularPolygon.OnClick();
        }

        private void btnAddCenterCircle_Click(object sender, RibbonControlEventArgs e)
        {
            //新建圆形
            FrmAddCenterCircle fc = new FrmAddCenterCircle(this.app);
            DialogResult result = fc.ShowDialog();
            if (result != DialogResult.OK)
            {
                fc.PreviewShapes.Delete();
            }

            if (!fc.IsDisposed)
                fc.Dispose();
        }

        private void button89_Click(object sender, RibbonControlEventArgs e)
        {
            // With the setting on, a modeless tool window opens near the bottom-right of the
            // primary screen and no rounding is done here.
            if (MyAssembly.AddinSetting.roundCornerShowForm)
            {
                RoundCornerTool frmCorner = null;
                if (frmCorner == null || frmCorner.IsDisposed)
                {
                    frmCorner = new RoundCornerTool((RibbonButton)sender);
                    System.Drawing.Rectangle r = Screen.PrimaryScreen.Bounds;
                    frmCorner.Location = new System.Drawing.Point(r.Width - frmCorner.Width - 30, r.Height - frmCorner.Height - 60);
                    IWin32Window window = MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                    frmCorner.Show(window);
                }

                return;
            }

            // Radius is stored in centimetres and converted to points, the unit shape geometry
            // uses.
            double r1 = MyConvert.CMtoP(MyAssembly.AddinSetting.roundCornerRadiusCM);
            PowerPoint.Selection selection = app.ActiveWindow.Selection;
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;

            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                List<PowerPoint.Shape> freeformList = new List<PowerPoint.Shape>();
                foreach (PowerPoint.Shape shape in selection.ShapeRange)
                {
                    if (shape.Type == Office.MsoShapeType.msoAutoShape)
                    {
                        //自动形状添加一个顶点然后删除
                        shape.Nodes.Insert(1, Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                        shape.Nodes.Delete(2);
                    }
                    // Tested after the node edit above, so an autoshape whose type now reports
                    // freeform is collected as well.
                    if (shape.Type == Office.MsoShapeType.msoFreeform)
                    {
                        freeformList.Add(shape);
                    }
                }

                List<PowerPoint.Shape> pasteShape = new List<PowerPoint.Shape>();
                foreach (PowerPoint.Shape shape in freeformList)
                {
                    // RoundCorner builds a new shape on the slide; PickUp then Apply copy the
                    // original's formatting onto it.
                    PowerPoint.Shape sp = ShapeMethod.RoundCorner(slide, shape, r1);
                    shape.PickUp();
                    sp.Apply();

                    pasteShape.Add(sp);
                }
                // Originals are removed only after every replacement exists.
                freeformList.Delete();
            
            }
                                               
        }

     
        private void btnToGif_Click(object sender, RibbonControlEventArgs e)
        {
            // The GIF goes in a fixed desktop subfolder, named by the current timestamp.
            string filePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\20160302-0000\" + MyMethod.GetDateTimeString() + ".gif";
            string filePathDirectory = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(filePathDirectory))
            {
                Directory.CreateDirectory(filePathDirectory);
            }

            List<string> files = new List<string>();
            PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("请选择对象");
                return;
            }

            PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
            // When shapes inside a group are selected, the frames come from those children.
            if (selection.HasChildShapeRange) shapeRange = selection.ChildShapeRange;

            int num = shapeRange.Count;
            // One ordered name per shape, used as the PNG file names in the loop below.
            string[] name = MyMethod.GetOrderNum(num);
            // Frame PNGs are kept in their own timestamped subfolder next to the GIF.
            string filesDefaultDirectory = filePathDirectory + "\\" + MyMethod.GetDateTimeString() + "\\";
            if (!Directory.Exists(filesDefaultDirectory))
            {
                Directory.CreateDirectory(filesDefaultDirectory);
            }

            for (int i = 0; i < num; i++)
            {
                string file = string.Format(filesDefaultDirectory + name[i] + ".png");
                files.Add(file);
                // Frames are exported in selection order; passing 0 for width and height lets
                // PowerPoint pick the size.
                shapeRange[i + 1].Export(file, PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
            }

            //创建生成 GIF 图片
            AnimatedGifEncoder animatedGif = new AnimatedGifEncoder();
            animatedGif.Start(filePath);
            // 200 ms between frames.
            animatedGif.SetDelay(200);

            //-1:不循环，0：总是循环
            animatedGif.SetRepeat(0);
            List<Image> list = new List<Image>();
            // The canvas size comes from the first shape only, converted from points to pixels at
            // 96 dpi: a 72-point-wide shape gives 96 pixels.
            Bitmap bitmap = new Bitmap((int)(shapeRange[1].Width * 96 / 72), (int)(shapeRange[1].Height * 96 / 72));
            Graphics graphics = Graphics.FromImage(bitmap);
            // The same bitmap is reused for every frame, so each pass repaints it fully before
            // drawing.
            for (int i = 0; i < files.Count; i++)
            {

                Image image = Image.FromFile(files[i]);
                //背景色填充白色，否者中间会有黑点
                graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.White), 0, 0, bitmap.Width, bitmap.Height);
                // Each frame is centred; a frame bigger than the canvas gets a negative offset and
                // is clipped on both sides.
                graphics.DrawImage(image, (bitmap.Width - image.Width) / 2, (bitmap.Height - image.Height) / 2);
                image.Dispose();
                animatedGif.AddFrame(bitmap, 0, 0);
            }
            graphics.Dispose();
            bitmap.Dispose();
            animatedGif.Finish();
            System.Windows.Forms.MessageBox.Show("成功");

            // Opens the output folder so the user can find the GIF.
            System.Diagnostics.Process.Start(filePathDirectory);

        }

     
        #region test
     
        private void button103_Click(object sender, RibbonControlEventArgs e)
        {
            //gif编辑器
            Legacy formLegacy = null;

            if (formLegacy == null || formLegacy.IsDisposed)
            {
                // The editor is given the application and the clicked ribbon control.
                formLegacy = new Legacy(this.app, (RibbonControl)sender);

                IWin32Window window = MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                formLegacy.Show(window);
            }
        }

        private void grpAbout_DialogLauncherClick(object sender, RibbonControlEventArgs e)
        {
            // The settings dialog is modal and disposed when it closes.
            using (MiriRen_ConfigForm frmConfig = new MiriRen_ConfigForm())
            {
                frmConfig.ShowDialog();
            }

        }

        private void btnEditGifFile_Click(object sender, RibbonControlEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "请选择一个Gif文件";
            dialog.Filter = "Gif文件|*.gif";
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Only one GIF can be picked.
            dialog.Multiselect = false; //只能选择一张图片
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is stored in ArgumentUtil.FileName before the editor is created,
                // since the editor is constructed with no arguments.
                ArgumentUtil.FileName = dialog.FileName;
                
                //Gif编辑器
                Legacy formLegacy = new Legacy(); 
                IWin32Window window = MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                formLegacy.Show(window);
            }
        }

        private void btnEditGifShape_Click(object sender, RibbonControlEventArgs e)
        {
            //先判断是否选择了对象，可能是组合图形
            PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("请选择一个图片对象");
                return;
            }

            //ungroup：目前是分组之后的形状
            PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
            // Same group handling as in the GIF export: selected children replace the whole group.
            if (selection.HasChildShapeRange) shapeRange = selection.ChildShapeRange;
            //正常为一个对象
            List<PowerPoint.Shape> lstPictureShape = new List<PowerPoint.Shape>();

            foreach (PowerPoint.Shape s in shapeRange)
            {
                // Only picture shapes qualify; other shapes in the selection are ignored.
                if (s.Type == Office.MsoShapeType.msoPicture)
                {
                    lstPictureShape.Add(s);
                }
            }

            if (lstPictureShape.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("请选择一个图片对象");
                return;
            }

            if (lstPictureShape.Count > 1)
            {
                // The warning does not stop the handler; it goes on with the first picture.
                MessageBox.Show("暂不支持多个对象，目前只支持一个图片对象的操作");
            }

            //循环里调有可能选择了两个图片，只会取第一个
            PowerPoint.Shape selectedShape = lstPictureShape[0];
            // Resolves the picture's underlying media file; if no file exists there, nothing opens
            // and no message is shown.
            string targetFile = PpXml.GetShapeMediaFile(selectedShape);
            if (System.IO.File.Exists(targetFile))
            {
                // Handed to the editor the same way as a file chosen from disk.
                ArgumentUtil.FileName = targetFile;

                //Gif编辑器
                Legacy formLegacy = new Legacy();
                IWin32Window window = MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                formLegacy.Show(window);
            }
        }

        private void btnCopyPicToQQ_Click(object sender, RibbonControlEventArgs e)
        {
            //先判断是否选择了对象，可能是组合图形
            PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.Shape selectedShape = null;
                //ungroup：目前是分组之后的形状
                PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
                if (selection.HasChildShapeRange) shapeRange = selection.ChildShapeRange;
                //正常为一个对象
                foreach (PowerPoint.Shape s in shapeRange)
                {
                    if (s.Type == Office.MsoShapeType.msoPicture)
                    {
                        selectedShape = s;
                        // Stops at the first picture, so later pictures in the selection are
                        // ignored.
                        break;  //每次只复制第一个图片
                    }
                }

                if (selectedShape == null)
                {
                    MessageBox.Show("请选择图片格式的对象");
                    return;
                }

                string targetFile = PpXml.GetShapeMediaFile(selectedShape);
                
                if (System.IO.File.Exists(targetFile))
                {
                    // Copies the GIF file itself to the clipboard so a chat window can paste it.
                    MyMethod.CopyGif(targetFile);
                    System.Windows.Forms.MessageBox.Show("复制成功，可直接在 QQ 等聊天窗口进行粘贴");
                }
            }
            else
            {
                // Reached when the selection is text, slides or nothing rather than shapes.
                MessageBox.Show("请选择图片格式的对象");
            }
        }


        private void btnCircularArray_Click(object sender, RibbonControlEventArgs e)
        {
            CircularArray frmCircular = null;
            if (frmCircular == null || frmCircular.IsDisposed)
            {
                // The form gets the clicked button and is owned by PowerPoint's main window so it
                // stays above it.
                frmCircular = new CircularArray((RibbonButton)sender); ;
                IWin32Window window = MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                frmCircular.Show(window);
            }
        }

        private void button4_Click(object sender, RibbonControlEventArgs e)
        {
            ShapeTween frmShapeTween = null;
            if (frmShapeTween == null || frmShapeTween.IsDisposed)
            {
                // Opened the same way as the circular array tool, owned by PowerPoint's main
                // window.
                frmShapeTween = new ShapeTween((RibbonButton)sender); ;
                IWin32Window window = MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                frmShapeTween.Show(window);
            }
        }

        #endregion
    }
}
