/*
 * Turns a picture selected in PowerPoint into a halftone grid of dots. Each grid cell is sampled
 * for brightness, and darker cells get larger dots. The dialog collects the settings and runs
 * DoWork on a background thread. DotGridMethod exports the picture to a PNG, samples one pixel per
 * cell through GetBright, and builds the dots. It either duplicates a template shape once per dot,
 * or gathers node lists from GetCircleNodes, GetShapeNodes or CloneList, merges them into one
 * shape and can write them out as SVG through GetSvgPath. The template and the sampling settings
 * live in fields that DoWork sets before DotGridMethod reads them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using Microsoft.Office.Tools.Ribbon;
using System.Diagnostics;
using System.Xml.Linq;
using System.Collections.Concurrent;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace MiriRen
{
    public partial class DotGrid : MiriRen.DraggableForm
    {
        Microsoft.Office.Interop.PowerPoint.Application app1;
        Shape selPicture = null;
        Shape dotShapeOrigin = null;
        Shape dotShape = null;
        Image image = null;
        Bitmap bitmap = null;

        /// <summary>
        /// Pixel colour of the cell most recently sampled. GetBright writes it through its ref
        /// parameter, and callers check its alpha.
        /// </summary>
        Color c = Color.White;
        /// <summary>
        /// Running count of sampled cells, used as the progress bar value. DoWork resets it to 0
        /// before each run.
        /// </summary>
        int totalIndex = 0;
        float dotDiameter;
        float dotRadius;
        float minRatio;
        float maxRatio;
        float minBright;
        float maxBright;
        /// <summary>
        /// Grid size in cells. The rows times the columns set the progress bar maximum.
        /// </summary>
        int pRowsCount, pColumnsCount;
        /// <summary>
        /// Slide positions of every merged dot. Their minimums place the merged shape.
        /// </summary>
        List<float> lefts = null;
        List<float> tops = null;
        RibbonControl _button;

        /// <summary>
        /// The ribbon control is disabled while the dialog is open. Only the non-stop branch of
        /// btnExit_Click enables it again.
        /// </summary>
        public DotGrid(Microsoft.Office.Tools.Ribbon.RibbonControl button, Microsoft.Office.Interop.PowerPoint.Application app)
        {
            InitializeComponent();
            app1 = app;
            _button = button;   //记录点击的对象
            button.Enabled = false;
            lbCount.Text = "";
        }

       

        /// <summary>
        /// Right-clicking the label resets the shape choice to the circle text. DoWork branches on
        /// this text, so a picked custom shape stays in dotShapeOrigin but goes unused.
        /// </summary>
        private void lbShape_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                lbShapeName.Text="圆形";
            }
        }

        /// <summary>
        /// Background thread that runs DoWork. btnExit_Click aborts it when the user asks to stop.
        /// </summary>
        Thread _doworkThread = null;
        //使用形状
        private void lbShapeName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any shape selection of at most two shapes passes this check, and only the first
            // shape in the range is used.
            var selection = app1.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes || selection.ShapeRange.Count > 2)
            {
                MessageBox.Show("请选择一个矢量形状");
                return;
            }

            var myshape = selection.ShapeRange[1];
            if (myshape.Type != MsoShapeType.msoAutoShape && myshape.Type != MsoShapeType.msoFreeform)
            {
                MessageBox.Show("请选择一个矢量形状");
                return;
            }
            // An AutoShape is converted in place through ConvertToFreeform, so the shape on the
            // slide changes. GetShapeNodes later reads its Nodes.
            if (myshape.Type == MsoShapeType.msoAutoShape)
            {
                myshape.ConvertToFreeform(true, false);
            }
          
            dotShapeOrigin = myshape;
            lbShapeName.Text = dotShapeOrigin.Name;
        }

        /// <summary>
        /// These two handlers keep min brightness ≤ max brightness by moving each control's bound
        /// to the other's value.
        /// </summary>
        private void numMaxBright_ValueChanged(object sender, EventArgs e)
        {
            numMinBright.Maximum = numMaxBright.Value;
        }

        private void numMinBright_ValueChanged(object sender, EventArgs e)
        {
            numMaxBright.Minimum = numMinBright.Value;
        }

        /// <summary>
        /// Takes the HSL brightness of the picked colour (0 to 1) and clamps it to the control's
        /// current Minimum. NumericUpDown throws if Value falls outside its range.
        /// </summary>
        private void picMaxBright_BackColorChanged(object sender, EventArgs e)
        {
            var brightness =(decimal)picMaxBright.BackColor.GetBrightness();
            numMaxBright.Value = brightness<numMaxBright.Minimum?numMaxBright.Minimum:brightness;
         
        }

        /// <summary>
        /// Same as above for the lower limit, clamped down to the current Maximum.
        /// </summary>
        private void picMinBright_BackColorChanged(object sender, EventArgs e)
        {
            var brightness = (decimal)picMinBright.BackColor.GetBrightness();
            numMinBright.Value = brightness > numMinBright.Maximum ? numMinBright.Maximum : brightness;
        }

        /// <summary>
        /// Independent mode creates separate shapes and never builds the merged node lists that
        /// ExportSvg needs, so SVG export is turned off.
        /// </summary>
        private void cbIndependent_CheckedChanged(object sender, EventArgs e)
        {
            if (cbIndependent.Checked)
            {
                cbExportAsSvg.Checked = false;
                cbExportAsSvg.Enabled = false;
            }
            else
                cbExportAsSvg.Enabled = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var selection = app1.ActiveWindow.Selection;
            // Exactly one shape must be selected. DoWork reads the same selection again on the
            // worker thread, so it must not change before the thread starts.
            if (selection.Type != PpSelectionType.ppSelectionShapes || selection.ShapeRange.Count>1)
            {
                MessageBox.Show("请选择一个图片类型的对象");
                return;
            }
            var shape = selection.ShapeRange[1];
            if (shape == dotShapeOrigin && MessageBox.Show("所选图片与点阵形状相同，是否继续？", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            btnOK.Enabled = false;
            // The exit button doubles as a stop button while the worker runs. btnExit_Click tells
            // the two modes apart by this text.
            btnExit.Text = "停止";
       
            _doworkThread = new Thread(new ThreadStart(DoWork));
            _doworkThread.IsBackground = true;
            _doworkThread.Start();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Stopping aborts the worker and resets the progress bar and the OK button. The window
            // stays open.
            if (btnExit.Text == "停止")
            {
                if (_doworkThread != null)
                {
                    _doworkThread.Abort();
                    Invoke(new Action(() => barProgress.Value = 0));
                    Invoke(new Action(() => btnOK.Enabled = true));
                    btnExit.Text = "退出";

                }
            }
            else
            {
                _button.Enabled = true;
                this.Close();
            }
        }

        /// <summary>
        /// Runs on the worker thread, so every change to a control goes through Invoke. The numeric
        /// settings are copied into fields once, so GetBright and DotGridMethod share one snapshot
        /// for the whole run.
        /// </summary>
        private void DoWork()
        {
            var selection = app1.ActiveWindow.Selection;
            selPicture = selection.ShapeRange[1];

            dotDiameter = (float)numDiameter.Value;
            dotRadius = dotDiameter / 2;

            totalIndex = 0;
            minRatio = (float)numMinRatio.Value;
            maxRatio = (float)numMaxRatio.Value;
            minBright= (float)numMinBright.Value;
            maxBright = (float)numMaxBright.Value;

            try
            {
            Slide slide = app1.ActiveWindow.View.Slide;
            // Builds the template shape for the dots, one dotDiameter across. Aspect ratio is
            // locked at the end, so later changes to Width also scale Height.
            if (lbShapeName.Text == "圆形")
            {
                dotShape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 0, 0, dotDiameter, dotDiameter);
                dotShape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                dotShape.Nodes.Delete(2);
                dotShape.LockAspectRatio = MsoTriState.msoTrue;
                dotShape.Left = selPicture.Left;
                dotShape.Top = selPicture.Top;
            }
            else
            {
                dotShapeOrigin.Copy();
                dotShape = slide.Shapes.Paste()[1];
                // The pasted copy is moved to the slide origin. Its node coordinates then become
                // offsets that GetShapeNodes can shift by left/top.
                dotShape.Left =0;
                dotShape.Top = 0;
                // Aspect ratio is unlocked first, so the shape can be forced into a square box of
                // dotDiameter before being locked again.
                dotShape.LockAspectRatio = MsoTriState.msoFalse;
                dotShape.Width = dotDiameter;
                dotShape.Height = dotDiameter;
                dotShape.LockAspectRatio = MsoTriState.msoTrue;
             
            }
                int dotCount = 0;
                Invoke(new Action(()=>lbCount.Text = "已生成的点的数量："));
                var sw = new Stopwatch();
                sw.Start();
                DotGridMethod(selPicture, ref dotCount, cbExportAsSvg.Checked);
                sw.Stop();
                // The elapsed time is shown in whole seconds, truncated. For example, 2999 ms is
                // shown as 2s.
                Invoke(new Action(() => lbCount.Text = $"已生成的点的数量：{dotCount},用时：{(int)(sw.ElapsedMilliseconds / 1000)}s"));

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n\n" + ex.StackTrace);
            }
            finally
            {
                // The template is always removed, even after an error, so only the generated dots
                // stay on the slide.
                if (dotShape != null)
                {
                    dotShape.Delete();
                    dotShape = null;
                }
                Invoke(new Action(()=>btnOK.Enabled = true));
                Invoke(new Action(()=>btnExit.Text = "退出"));
             
            }
        }

        /// <summary>
        /// The bitmap is resized to the shape's width and height in points, so one pixel matches
        /// one point. Grid coordinates can then be added directly to selPicture.Left and Top.
        /// </summary>
        void DotGridMethod(Shape selPicture, ref int dotCount, bool exportAsSvg)
        {
            // The file name comes from the current file time, which keeps exports in the cache
            // folder apart.
            var imgFile = Path.Combine(MyAssembly.GetFolder.ImageCache(), DateTime.Now.ToFileTime() + ".png");

            selPicture.Export(imgFile, PpShapeFormat.ppShapeFormatPNG, 0, 0);
            image = Image.FromFile(imgFile, false);

            bitmap = new Bitmap(image, (int)selPicture.Width, (int)selPicture.Height);


            int w = bitmap.Width;
            int h = bitmap.Height;

            //总共中行和列
            pRowsCount = (int)(h / dotDiameter + 0.5);
            pColumnsCount = (int)(w / dotDiameter + 0.5);

            List<List<MelviniaShapeNode>> nodes = new List<List<MelviniaShapeNode>>();

            int totalCount = pRowsCount * pColumnsCount;
            Invoke(new Action(() => barProgress.Maximum = totalCount));
            //共用变量
            float cx = 0, cy = 0, myBright = 0, ratio = 0;
             lefts = new List<float>();
             tops = new List<float>();

            // Independent mode duplicates the template once per dot. The other modes collect node
            // lists and merge them into one shape.
            if (cbIndependent.Checked)
            {
                for (int j = 0; j < pRowsCount; j++)  //行   y方向
                {
                    for (int i = 0; i < pColumnsCount; i++) //列   x方向
                    {
                        myBright = GetBright(j, i, ref cx, ref cy, ref c);
                        // Cells whose pixel is almost transparent (alpha below 10) or at least as
                        // bright as maxBright get no dot.
                        if (c.A < 10 || myBright >= maxBright)
                            continue;
                        //每一个点都生成一个形状
                        var dot = dotShape.Duplicate()[1];
                        dot.Line.Visible = MsoTriState.msoFalse;
                        // This maps brightness linearly so that minBright gives maxRatio and
                        // maxBright gives minRatio. For example, with ratios 0.1 to 1, brightness
                        // 0 to 1 and a pixel at 0.5, the result is -0.9 × 0.5 + 1 = 0.55, so a 5
                        // pt dot becomes 2.75 pt wide.
                        ratio = (minRatio - maxRatio) / (maxBright - minBright) * (myBright - minBright) + maxRatio;
                        dot.Width = ratio * dotDiameter;
                        // Subtracting half the width centres the dot on the cell centre. Height
                        // follows Width through the locked aspect ratio, so Width/2 also serves
                        // for Top.
                        dot.Left = cx - dot.Width / 2 + selPicture.Left;
                        dot.Top = cy - dot.Width / 2 + selPicture.Top;
                        dotCount++;


                    }
                }
            }
            else
            {
                if (lbShapeName.Text == "圆形")
                {
                    
                    for (int j = 0; j < pRowsCount; j++)  //行   y方向
                    {
                        for (int i = 0; i < pColumnsCount; i++) //列   x方向
                        {
                            myBright = GetBright(j, i, ref cx, ref cy, ref c);
                            if (c.A < 10 || myBright >= maxBright)
                                continue;
                            ratio = (minRatio - maxRatio) / (maxBright - minBright) * (myBright - minBright) + maxRatio;
                            // Circles are generated directly from the centre and the scaled
                            // radius, with no need to read the template's nodes.
                            nodes.Add(GetCircleNodes(cx, cy, ratio * dotRadius));
                           
                            lefts.Add(selPicture.Left + cx - ratio * dotRadius);
                            tops.Add(selPicture.Top + cy - ratio * dotRadius);
                                
                            dotCount++;

                        }
                    }

                  
                }
                else
                {
                    // Brightness is rounded to two decimals, so at most 101 distinct keys occur.
                    // Each key's nodes are computed only once, from the template, at the first
                    // cell where it appears.
                    Dictionary<float, List<MelviniaShapeNode>> dots = new Dictionary<float, List<MelviniaShapeNode>>(); //记录形状的数据
                    List<float> myBrights = new List<float>();  //记录亮度，用于查索引

                    List<int> myRows = new List<int>(); //记录已生成图形的行
                    List<int> myCols = new List<int>(); //记录已生成图形的列
                  
                    //遍历图片的列和行
                    for (int j = 0; j < pRowsCount; j++)  //行   y方向
                    {
                        for (int i = 0; i < pColumnsCount; i++) //列   x方向
                        {
                            myBright = GetBright(j, i, ref cx, ref cy, ref c);
                            if (c.A < 10 || myBright>=maxBright)
                                continue;
                            // On first sight of a brightness, the template is resized, and its
                            // nodes are read at that cell's position. The cell's row and column
                            // are stored at the same index as the brightness.
                            if (!dots.Keys.Contains(myBright))
                            {
                                ratio = (minRatio - maxRatio) / (maxBright - minBright) * (myBright - minBright) + maxRatio;  //亮度差乘以比例，将亮度映射为缩放的比例
                                dotShape.Width = ratio * dotDiameter;
                                float left = cx - dotShape.Width / 2 + selPicture.Left;
                                float top = cy - dotShape.Width / 2 + selPicture.Top;
                                myBrights.Add(myBright);
                                myRows.Add(j);
                                myCols.Add(i);
                             
                                dots.Add(myBright, GetShapeNodes(left, top));
                            }
                            int k = myBrights.IndexOf(myBright);
                          
                            // Cells are exactly dotDiameter apart, so the grid distance from the
                            // cell where the nodes were first built gives the translation. For
                            // example, 3 columns right with d = 5 gives offsetx = 15.
                            float offsetx = (i-myCols[k]) * dotDiameter;
                            float offsety = (j-myRows[k])*dotDiameter;
                            nodes.Add(CloneList(dots[myBright], offsetx, offsety));

                            // This uses dotShape.Width as it stands, that is, the width set for
                            // the most recent new brightness.
                            lefts.Add(cx-dotShape.Width/2+selPicture.Left);
                            tops.Add(cy-dotShape.Width/2+selPicture.Top);
                           
                            dotCount++;
                        }

                    }
                }
                Slide slide = app1.ActiveWindow.View.Slide;
                Shape newShape=null;
                // The merge runs on the UI thread through Invoke. The result is then moved to the
                // smallest recorded left and top. Min throws InvalidOperationException when lefts
                // is empty, that is, when no cell produced a dot.
                Invoke(new Action(()=> { newShape = ShapeMethod.MergeShapesByXml(slide, nodes); }));
                newShape.Left = lefts.Min();
                newShape.Top = tops.Min();
                newShape.Line.Visible = MsoTriState.msoFalse;
                if (exportAsSvg)
                    ExportSvg(newShape, nodes);
            }

            // Image.FromFile holds the file open until disposed, so both images are disposed
            // before the cache file is deleted.
            image.Dispose();
            bitmap.Dispose();
            File.Delete(imgFile);
        }

        /// <summary>
        /// Advances the progress, computes the centre of cell (row j, column i) and returns its
        /// brightness. The brightness is rounded to two decimals and raised to at least minBright.
        /// </summary>
        float GetBright(int j,int i, ref float cx, ref float cy, ref Color c)
        {
            totalIndex++;
            Invoke(new Action(()=> 
            {
                barProgress.Value = totalIndex;
                barLbRowIndex.Text = $"行:{j + 1}/{pRowsCount}";
            }));
            // Centres fall at r + d·i. With cols = round(w/d), the last centre is at most w, so
            // only an exact hit on the edge can leave the bitmap. For example, w = 7 and d = 2
            // give 4 columns, and the last centre is 7, which becomes 6.
            cx =  dotRadius + dotDiameter * i;
            cy =dotRadius + dotDiameter * j;
            //某些情况下，坐标在最右侧和最下方会越界
            if (cx == bitmap.Width)  cx -= 1;
            if (cy == bitmap.Height)  cy -= 1;
            c = bitmap.GetPixel((int)cx, (int)cy);
            float brightness = (float)Math.Round(c.GetBrightness(), 2);
            brightness = brightness < minBright ? minBright : brightness;
            return brightness;
        }

     
        /// <summary>
        /// Returns new nodes with the same segment types, shifted by the offsets, so the cached
        /// list is never changed.
        /// </summary>
        public List<MelviniaShapeNode> CloneList(List<MelviniaShapeNode> oList, float offsetx, float offsety)
        {
            List<MelviniaShapeNode> nList = new List<MelviniaShapeNode>();

            oList.ForEach(n => nList.Add(new MelviniaShapeNode(n.MelviniaSegmentType, n.X + offsetx, n.Y + offsety)));

            return nList;

        }

        /// <summary>
        /// Converts the current template's nodes into node records shifted by left/top. It reads
        /// dotShape's present size, so the caller sets Width first.
        /// </summary>
        public List<MelviniaShapeNode> GetShapeNodes(float left, float top)
        {
            List<MelviniaShapeNode> nodes = new List<MelviniaShapeNode>();
            float x2 = 0, y2 = 0, c1x = 0, c1y = 0,c2x=0,c2y=0, cx = 0, cy = 0;
     

            //入口点
            cx = left + dotShape.Nodes[1].Points[1, 1];  //入口点坐标
            cy = top + dotShape.Nodes[1].Points[1, 2];
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.MoveTo, cx, cy));

            //其他节点
            for (int i = 2; i < dotShape.Nodes.Count; i++)
            {
                if (dotShape.Nodes[i].SegmentType == MsoSegmentType.msoSegmentLine)  //直线段
                {
                    //取坐标
                    cx = left + dotShape.Nodes[i].Points[1, 1];
                    cy = top + dotShape.Nodes[i].Points[1, 2];
                    nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Line, cx, cy));
                }
                else  //曲线段，计算出bezier曲线的坐标
                {
                    // For a curve segment, Bezier.CurverPoint fills in the start, both control
                    // points and the end from segment i-1. Only the two controls and the end are
                    // added here.
                    Bezier.CurverPoint(dotShape, i - 1, ref cx, ref cy, ref c1x, ref c1y, ref c2x, ref c2y, ref x2, ref y2);
                 
                    cx = left + cx;
                    c1x = left + c1x;
                    c2x = left + c2x;
                    x2= left + x2;

                    cy = top + cy;
                    c1y = top + c1y;
                    c2y = top + c2y;
                    y2 = top + y2;

                    nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, c1x, c1y));
                    nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, c2x, c2y));
                    nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.CurveCorner, x2, y2));
                    // Curve segments take three nodes in the template (two controls and an end).
                    // Together with the loop's ++, this lands on the next segment's first node.
                    i += 2;   //处理完了，跳过控制点、终点
                }
            }
            return nodes;
        }

        /// <summary>
        /// 计算圆形各节点
        /// </summary>
        public List<MelviniaShapeNode> GetCircleNodes(float centerX, float centerY, float radius)
        {
            List<MelviniaShapeNode> nodes = new List<MelviniaShapeNode>();
            float cx = 0, cy = centerY;
            // k is how far each control point sits from its arc's end point along the tangent. For
            // example, radius 10 gives k = 5.52.
            float k = radius * 0.552f;
            cx = centerX - radius;
            // The path starts at the leftmost point and runs through top, right and bottom in four
            // cubic segments. Each segment is two Control nodes followed by an end node.
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.MoveTo, cx, cy));
           
            cy = centerY - k;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, cx, cy));
            cx = centerX - k;
            cy = centerY - radius;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, cx, cy));
            cx = centerX;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.CurveCorner, cx, cy));
            cx = centerX + k;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, cx, cy));
            cx = centerX + radius;
            cy = centerY - k;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, cx, cy));
            cy = centerY;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.CurveCorner, cx, cy));
            cy = centerY + k;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, cx, cy));
            cx = centerX + k;
            cy = centerY + radius;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, cx, cy));
            cx = centerX;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.CurveCorner, cx, cy));
            cx = centerX -k;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, cx, cy));
            cx = centerX - radius;
            cy = centerY + k;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, cx, cy));
            cx = centerX - radius;
            cy = centerY;
            // The fourth segment ends back at the start point, tagged Close, so GetSvgPath closes
            // the figure with Z.
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Close, cx, cy));

            return nodes;
        }

        void ExportSvg(Shape newShape, List<List<MelviniaShapeNode>> nodes)
        {
           
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", null));
            XNamespace xn = @"http://www.w3.org/2000/svg";
            XElement root = new XElement(xn + "svg");
            // The SVG canvas is twice the merged shape's size. The path coordinates themselves are
            // the slide positions stored in the nodes.
            root.Add(new XAttribute("width", ((int)(newShape.Width*2)).ToString()));
            root.Add(new XAttribute("height", ((int)(newShape.Height*2)).ToString()));
            root.Add(new XAttribute("version", "1.1"));

            xdoc.Add(root);

            foreach (var nodelist in nodes)
            {
                // Each node list becomes its own path with a fixed fill and no stroke.
                XElement xpath = new XElement(xn + "path");
                xpath.Add(new XAttribute("fill", "#5993C9"));
                xpath.Add(new XAttribute("stroke", "none"));
                xpath.Add(new XAttribute("d", "M"));  
                root.Add(xpath);
                //path里面包含的多个闭合图形
                string dPath = GetSvgPath(nodelist);
       
                xpath.Attribute("d").Value = dPath;
            }

            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog1.Filter = "SVG文件|*.svg|所有文件|*.*";//保存文件的类型 
            saveFileDialog1.FileName = newShape.Name;
                saveFileDialog1.Title = "请选择要保存的SVG文件名称";
            // The save dialog runs on the UI thread through Invoke, because this method runs on
            // the worker thread. If the user cancels, nothing is written.
            Invoke(new Action(()=> 
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    xdoc.Save(saveFileDialog1.FileName);
                    MessageBox.Show("保存成功");
                }
               
            }));
        }

        /// <summary>
        /// Builds an SVG path data string in which every coordinate is shifted by +10 on both axes.
        /// MoveTo becomes M, Line and Eed become L, and Close becomes L followed by Z.
        /// </summary>
        private string GetSvgPath(List<MelviniaShapeNode> pathNodes)
        {
            StringBuilder sb = new StringBuilder();
            double cx = 0, cy = 0, c1x = 0, c1y = 0, c2x = 0, c2y = 0, x2 = 0, y2 = 0;
            for (int i = 0; i < pathNodes.Count; i++)
            {
                switch (pathNodes[i].MelviniaSegmentType)
                {
                    case MelviniaSegmentType.MoveTo:
                        sb.AppendFormat("M {0} {1} ", pathNodes[i].X+10, pathNodes[i].Y+10);
                        break;

                    case MelviniaSegmentType.Line:
                    case MelviniaSegmentType.Eed:
                        sb.AppendFormat("L {0} {1} ", pathNodes[i].X+10, pathNodes[i].Y+10);
                        break;
                    case MelviniaSegmentType.Close:

                        sb.AppendFormat("L {0} {1} Z ", pathNodes[i].X+10, pathNodes[i].Y+10);
                        break;
                    // A Control node starts a cubic segment. It and the next two nodes are read as
                    // control 1, control 2 and end point. i advances so that the loop's ++ moves
                    // past all three.
                    case MelviniaSegmentType.Control:
                        c1x = pathNodes[i].X+10;
                        c1y = pathNodes[i].Y + 10;
                        c2x = pathNodes[i + 1].X+10;
                        c2y = pathNodes[i + 1].Y + 10;
                        x2 = pathNodes[i + 2].X+10;
                        y2 = pathNodes[i + 2].Y + 10;
                        sb.AppendFormat("C {0} {1} {2} {3} {4} {5} ", c1x, c1y, c2x, c2y, x2, y2);
                        i += 2;
                        // A curve whose end node is tagged Close, as the last one from
                        // GetCircleNodes is, also closes the figure.
                        if(pathNodes[i].MelviniaSegmentType == MelviniaSegmentType.Close)
                            sb.AppendFormat(" Z");
                        break;
                }
            }
            return sb.ToString();
        }
       
        /// <summary>
        /// 资料释放
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container, which holds the tooltip, before the base
            // form disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
