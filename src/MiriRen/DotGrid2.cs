/*
 * Turns the picture selected on the current slide into a grid of dots, each sized from the
 * brightness of the pixel at its cell centre. btnOK_Click checks the selection, then DoWork copies
 * the control values into fields and builds a temporary template dot: a new oval while the shape
 * label still shows its default text, otherwise a pasted copy of the shape picked through the link
 * label. DotGridMethod exports the picture to PNG and samples it through GetBright. It then either
 * duplicates the template once per dot or collects node lists that are merged into one shape and
 * can be written out as SVG. The template is deleted in DoWork's finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;
using System.IO;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using System.Xml.Linq;

namespace MiriRen
{
    public partial class DotGrid2 : Form
    {
        /// <summary>
        /// Application of the running add-in, used for the active window, its selection and its
        /// slide.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Application app1;
        Shape selPicture = null;//被处理的图片
        Shape dotShapeOrigin = null;//用于复制的形状
        Shape dotShape = null;//用于遍历的形状
        Image image = null;
        Bitmap bitmap = null;//要处理的图片
        /// <summary>
        /// Colour of the last sampled pixel, written by GetBright through its ref parameter and
        /// read back to skip nearly transparent cells.
        /// </summary>
        Color c = Color.White;//每个点颜色

        /// <summary>
        /// Counts every cell GetBright visits in one run and drives the progress bar; DoWork resets
        /// it so it cannot pass barProgress.Maximum.
        /// </summary>
        int totalIndex = 0;//总字符串个数

        //点的直径,半径
        float dotDiameter, dotRadius;
        //缩放比例上下限
        float minRatio, maxRatio;
        //亮度上下限
        float minBright, maxBright;
        //点阵的总行数、列数
        int pRowsCount, pColumnsCount;

        //每颗dot的位置
        List<float> lefts = null;
        /// <summary>
        /// Top-left corners of each merged dot's box; their minima place the merged shape.
        /// </summary>
        List<float> tops = null;
        /// <summary>
        /// Ribbon button that opened this form; it stays disabled until the form closes.
        /// </summary>
        RibbonButton button;

        /// <summary>
        /// The button is disabled here and re-enabled in DotGrid2_FormClosing, so only one of these
        /// forms is open from that button at a time.
        /// </summary>
        public DotGrid2(RibbonButton btn)
        {
            InitializeComponent();
            app1 = Globals.ThisAddIn.Application;
            button = btn;
            btn.Enabled = false;
        }
        private void DotGrid2_Load(object sender, EventArgs e)
        {
        }

        #region 界面交互代码
        private void DotGrid2_FormClosing(object sender, FormClosingEventArgs e)
        {
            button.Enabled = true;
        }
        /// <summary>
        /// These two handlers couple the range limits so the minimum brightness can never exceed
        /// the maximum.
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
        /// Takes the HSL brightness of the picked colour and raises it to the current minimum,
        /// since NumericUpDown throws when Value is set outside Minimum..Maximum.
        /// </summary>
        private void picMaxBright_BackColorChanged(object sender, EventArgs e)
        {
            decimal num = (decimal)picMaxBright.BackColor.GetBrightness();
            numMaxBright.Value = num < numMaxBright.Minimum ? numMaxBright.Minimum : num;
        }

        /// <summary>
        /// Same as above, but lowered to the current maximum, because the minimum spinner's Maximum
        /// follows numMaxBright.
        /// </summary>
        private void picMinBright_BackColorChanged(object sender, EventArgs e)
        {
            decimal num = (decimal)picMinBright.BackColor.GetBrightness();
            numMinBright.Value = num > numMinBright.Maximum ? numMinBright.Maximum : num;
        }

        /// <summary>
        /// Accepts exactly one AutoShape or freeform; anything else is rejected before
        /// dotShapeOrigin changes.
        /// </summary>
        private void lbShapeName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Selection selection = app1.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes || selection.ShapeRange.Count > 1)
            {
                MessageBox.Show("请选择一个矢量形状");
                return;
            }
            Shape shape = selection.ShapeRange[1];
            if (shape.Type != MsoShapeType.msoAutoShape && shape.Type != MsoShapeType.msoFreeform)
            {
                MessageBox.Show("请选择一个矢量形状");
                return;
            }
            // Converting to a freeform gives the shape an editable node list, which GetShapeNodes
            // reads later from the pasted copy.
            if (shape.Type == MsoShapeType.msoAutoShape)
            {
                shape.ConvertToFreeform(true, false);
            }
            // Once the label shows this shape's name instead of its default text, DoWork and
            // DotGridMethod take the custom-shape paths.
            dotShapeOrigin = shape;
            lbShapeName.Text = dotShapeOrigin.Name;
        }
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
            Selection selection = app1.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes || selection.ShapeRange.Count > 1)
            {
                MessageBox.Show("请选择一个图片类型的对象");
                return;
            }
            Shape shape = selection.ShapeRange[1];
            // Using the dot shape as the picture is allowed only after the user confirms; the
            // button stays enabled if they cancel.
            if (dotShapeOrigin == shape)
            {
                if (MessageBox.Show("所选图片与点阵形状相同，是否继续？", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;
            }
            btnOK.Enabled = false;
            DoWork();
           
        }
        #endregion

        /// <summary>
        /// Runs one conversion; every setting is read into fields first because GetBright and
        /// DotGridMethod read those fields, not the controls.
        /// </summary>
        private void DoWork()
        {
            Selection selection = app1.ActiveWindow.Selection;
            selPicture = selection.ShapeRange[1];
            //设置属性
            dotDiameter = (float)numDiameter.Value;
            dotRadius = dotDiameter / 2;
            // Reset so the progress count of this run starts from zero.
            totalIndex = 0;
            minRatio = (float)numMinRatio.Value;
            maxRatio = (float)numMaxRatio.Value;
            minBright = (float)numMinBright.Value;
            maxBright = (float)numMaxBright.Value;

            try
            {
            //在相同位置生成点矩阵(在当前页)
            Slide slide = app1.ActiveWindow.View.Slide;
            // The default label text selects a built-in oval of one diameter; any other text means
            // a shape was picked.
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
                
                // The picked shape itself is never resized; a pasted copy is the template that
                // gets resized and later deleted.
                dotShapeOrigin.Copy();
                dotShape = slide.Shapes.Paste()[1];
                dotShape.Left = 0;
                dotShape.Top = 0;
                // Aspect is unlocked so the copy can be forced to a diameter-by-diameter square,
                // then locked again so that later Width changes scale the height with it.
                dotShape.LockAspectRatio = MsoTriState.msoFalse;
                dotShape.Width = dotDiameter;
                dotShape.Height = dotDiameter;
                dotShape.LockAspectRatio = MsoTriState.msoTrue;
            }

                //启动计时
                int dotCount = 0;
                this.Invoke(new Action(() => lbCount.Text = "已生成的点的数量："));
                Stopwatch sw = new Stopwatch();
                sw.Start();
                DotGridMethod(selPicture, ref dotCount, cbExportAsSvg.Checked);//常规
                //计时结束
                sw.Stop();
                // Integer division gives whole seconds, truncated: 2999 ms shows as 2.
                this.Invoke(new Action(() => lbCount.Text = string.Format("已生成的点的数量：{0},用时：{1}s", dotCount, sw.ElapsedMilliseconds / 1000)));
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message+"\n\n\n"+ex.StackTrace);
            }
            finally
            {
                // Runs on success and on error alike, so the temporary template never stays on the
                // slide and the OK button is re-enabled.
                if (dotShape!=null)
                {
                    dotShape.Delete();
                    dotShape = null;
                }
                this.Invoke(new Action(() => btnOK.Enabled = true));
            }
        }


        /// <summary>
        /// Samples the picture on a grid and places dots; dotCount returns the number of dots made
        /// and feeds the final count label.
        /// </summary>
        void DotGridMethod(Shape selPicture, ref int dotCount, bool exportAsSvg)
        {
            //生成一张和图片大小相同的图片
            string fileName = Path.Combine(MyAssembly.GetFolder.ImageCache(), DateTime.Now.ToFileTime() + ".png");

            selPicture.Export(fileName, PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
            image = Image.FromFile(fileName);
            // Resampling to the shape's Width and Height makes one pixel equal one point, so pixel
            // coordinates are slide offsets from the picture's corner.
            bitmap = new Bitmap(image, (int)selPicture.Width, (int)selPicture.Height);

            int wid = bitmap.Width;
            int hei = bitmap.Height;
            //图片行数和列数
            pRowsCount = (int)(hei / dotDiameter + 0.5);
            pColumnsCount = (int)(wid / dotDiameter + 0.5);

            var nodesList = new List<List<MelviniaShapeNode>>();

            // Every cell calls GetBright, skipped or not, so this is also the number of progress
            // steps.
            int totalCount = pRowsCount * pColumnsCount;
            this.Invoke(new Action(() => barProgress.Maximum = totalCount));

            float cx = 0, cy = 0, bright = 0, offsetRatio = 0;

            lefts = new List<float>();
            tops = new List<float>();
            // Independent mode makes one separate shape per dot; the checkbox handler also turns
            // off SVG export, since only the merged branch exports.
            if (cbIndependent.Checked)
            {
                for (int j = 0; j < pRowsCount; j++)
                {
                    for (int i = 0; i < pColumnsCount; i++)
                    {
                        bright = GetBright(j, i, ref cx, ref cy, ref c);
                        if (c.A < 10 || bright >= maxBright) continue;//透明或达到亮度上限不生成

                        // Each dot is a duplicate of the square, aspect-locked template, so
                        // setting Width also sets Height and Width / 2 is the half-height used for
                        // Top.
                        Shape shape = dotShape.Duplicate()[1];
                        //隐藏边框
                        shape.Line.Visible = MsoTriState.msoFalse;

                        //按亮度缩放圆形的直径
                        //根据亮度设置直径     
                        offsetRatio = (minRatio - maxRatio) / (maxBright - minBright) * (bright - minBright) + maxRatio;
                        shape.Width = offsetRatio * dotDiameter;//修改形状宽度

                        shape.Left = cx - shape.Width / 2 + selPicture.Left;
                        shape.Top = cy - shape.Width / 2 + selPicture.Top;
                        dotCount++;
                    }
                }
            }
            else
            {
                if (lbShapeName.Text == "圆形")
                {
                    for (int j = 0; j < pRowsCount; j++)
                    {
                        for (int i = 0; i < pColumnsCount; i++)
                        {
                            bright = GetBright(j, i, ref cx, ref cy, ref c);
                            if (c.A < 10 || bright >= maxBright) continue;//透明或达到亮度上限不生成

                            // Maps brightness linearly from minBright..maxBright onto
                            // maxRatio..minRatio, so darker cells get bigger dots: with brightness
                            // 0..1 and ratios 0.1..1, brightness 0.5 gives -0.9 * 0.5 + 1 = 0.55.
                            // If minBright equals maxBright, every clamped brightness reaches
                            // maxBright and all cells are skipped before this line.
                            offsetRatio = (minRatio - maxRatio) / (maxBright - minBright) * (bright - minBright) + maxRatio;

                            // Circle outlines are computed directly, so no slide shape is read per
                            // dot.
                            nodesList.Add(GetCircleNodes(cx, cy, offsetRatio * dotRadius));
                            lefts.Add(selPicture.Left + cx - offsetRatio * dotRadius);
                            tops.Add(selPicture.Top + cy - offsetRatio * dotRadius);
                            dotCount++;
                        }
                    }
                }
                else
                {

                    // Node lists are cached per brightness, so the template's nodes are read only
                    // once for each distinct value; rounding in GetBright keeps the number of keys
                    // small.
                    Dictionary<float, List<MelviniaShapeNode>> nodesDic = new Dictionary<float, List<MelviniaShapeNode>>();
                    List<float> brightList = new List<float>();
                    List<int> rowIndexList = new List<int>();
                    List<int> columnIndexList = new List<int>();
                    for (int j = 0; j < pRowsCount; j++)
                    {
                        for (int i = 0; i < pColumnsCount; i++)
                        {
                            bright = GetBright(j, i, ref cx, ref cy, ref c);
                            if (c.A < 10 || bright >= maxBright) continue;//透明或达到亮度上限不生成
                            offsetRatio = (minRatio - maxRatio) / (maxBright - minBright) * (bright - minBright) + maxRatio;
                            // The first cell with a given brightness resizes the template and
                            // records its outline at that cell's position, along with that cell's
                            // row and column.
                            if (!nodesDic.Keys.Contains(bright))
                            {
                                // Resizes the shared template so GetShapeNodes reads node points
                                // at this brightness's size. The lefts and tops below use this
                                // cell's own scale.
                                dotShape.Width = offsetRatio * dotDiameter;

                                float left = cx - dotShape.Width / 2 + selPicture.Left;
                                float top = cy - dotShape.Width / 2 + selPicture.Top;
                                brightList.Add(bright);
                                rowIndexList.Add(j);
                                columnIndexList.Add(i);
                                nodesDic.Add(bright, GetShapeNodes(left, top));
                            }
                            // The parallel lists hold the cell where this brightness was first
                            // seen, at the same index in each list.
                            int index = brightList.IndexOf(bright);
                            float offsetX = (i - columnIndexList[index]) * dotDiameter;
                            float offsetY = (j - rowIndexList[index]) * dotDiameter;

                            // Since cell centres sit on whole multiples of dotDiameter, shifting
                            // the cached outline by the difference in column and row moves it onto
                            // this cell: 3 columns further at diameter 5 means 15 points to the
                            // right.
                            nodesList.Add(CloneList(nodesDic[bright], offsetX, offsetY));
                            lefts.Add(cx - offsetRatio * dotDiameter / 2 + selPicture.Left);
                            tops.Add(cy - offsetRatio * dotDiameter / 2 + selPicture.Top);
                            dotCount++;
                        }
                    }
                }

                Slide slide = app1.ActiveWindow.View.Slide;
                Shape newShape = null;//合并后的新形状
                // The merge runs through Invoke, on the form's thread.
                this.Invoke(new Action(() => newShape = ShapeMethod.MergeShapesByXml(slide, nodesList)));
                //位置需要计算
                newShape.Left = lefts.Min();
                newShape.Top = tops.Min();
                //隐藏边框
                newShape.Line.Visible = MsoTriState.msoFalse;
                if (exportAsSvg)
                    ExportSvg(newShape, nodesList);
            }
            // Image.FromFile holds the file open until the image is disposed, so disposal has to
            // come before File.Delete.
            image.Dispose();
            bitmap.Dispose();
            File.Delete(fileName);
        }

        /// <summary>
        /// 得到(i,j)位置上点的新属性
        /// </summary>
        /// <param name="j">行</param>
        /// <param name="i">列</param>
        /// <param name="cx">中心X</param>
        /// <param name="cy">中心Y</param>
        /// <param name="c">颜色</param>
        private float GetBright(int j, int i, ref float cx, ref float cy, ref Color c)
        {
            // The count of cells visited drives the progress bar, and the row label shows the
            // current row, counted from 1.
            totalIndex++;
            this.Invoke(new Action(() =>
            {
                barProgress.Value = totalIndex;
                barLbRowIndex.Text = string.Format("行:{0}/{1}", j + 1, pRowsCount);
            }));
            // Samples at the centre of cell (j, i): with diameter 4, column 2 is sampled at x = 2
            // + 8 = 10.
            cx = dotRadius + dotDiameter * i;
            cy = dotRadius + dotDiameter * j;
            // A centre that lands exactly on the right or bottom edge is pulled back one pixel so
            // GetPixel gets a coordinate inside the bitmap.
            if (cx == bitmap.Width) cx -= 1;
            if (cy == bitmap.Height) cy -= 1;
            c = bitmap.GetPixel((int)cx, (int)cy);
            // Rounding to two decimals leaves at most 101 brightness values, which is what makes
            // them usable as cache keys in DotGridMethod.
            float bright = (float)Math.Round(c.GetBrightness(), 2);
            // Clamping keeps the ratio formula from giving a dot larger than maxRatio for cells
            // darker than the minimum.
            bright = bright < minBright ? minBright : bright;//低于下限，使用下限值。
            return bright;
        }

        /// <summary>
        /// 将已经存在的点deltax,delta形式存储
        /// </summary>
        /// <param name="oList">原始坐标点列表</param>
        /// <param name="offsetx"></param>
        /// <param name="offsety"></param>
        /// <returns></returns>
        public List<MelviniaShapeNode> CloneList(List<MelviniaShapeNode> oList, float offsetx, float offsety)
        {
            List<MelviniaShapeNode> nList = new List<MelviniaShapeNode>();
            // Builds new node objects, so each dot owns its list and later changes do not touch
            // the cached source.
            oList.ForEach(n => nList.Add(new MelviniaShapeNode(n.MelviniaSegmentType, n.X + offsetx, n.Y + offsety)));
            return nList;
        }

        /// <summary>
        /// Reads the current template's node points, which are offsets from the shape's corner, and
        /// adds left and top to them. For a curve segment it takes four points from
        /// Bezier.CurverPoint, keeps the two control points and the end point, and then steps i
        /// past the two node entries that belong to the same curve. The loop stops before the last
        /// node.
        /// </summary>
        public List<MelviniaShapeNode> GetShapeNodes(float left,float top)
        {
            List<MelviniaShapeNode> nodes = new List<MelviniaShapeNode>();
            float x1 = 0, y1 = 0, x2 = 0, y2 = 0, x3 = 0, y3 = 0, x4 = 0, y4 = 0;

            x1 = dotShape.Nodes[1].Points[1, 1] + left;
            y1 = dotShape.Nodes[1].Points[1, 2] + top;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.MoveTo, x1, y1));
            for (int i = 2; i < dotShape.Nodes.Count; i++)
            {
                if (dotShape.Nodes[i].SegmentType == MsoSegmentType.msoSegmentLine)
                {
                    //直线坐标点
                    x1 = dotShape.Nodes[i].Points[1, 1] + left;
                    y1 = dotShape.Nodes[i].Points[1, 2] + top;
                    nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Line, x1, y1));
                }
                else
                {
                    Bezier.CurverPoint(dotShape, i - 1, ref x1, ref y1, ref x2, ref y2, ref x3, ref y3, ref x4, ref y4);
                    x1 += left;
                    x2 += left;
                    x3 += left;
                    x4 += left;
                    y1 += top;
                    y2 += top;
                    y3 += top;
                    y4 += top;

                    nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x2, y2));
                    nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x3, y3));
                    nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.CurveCorner, x4, y4));
                    i += 2;
                }
            }

            return nodes;
        }

        /// <summary>
        /// Approximates a circle with four cubic Bezier quarter arcs, using control points 0.552 ×
        /// radius from each on-axis point. It starts at the left point and goes through the top,
        /// right and bottom points, and the last curve ends with a Close node back at the start.
        /// That gives 13 nodes: radius 10 puts the control points 5.52 from the axis points.
        /// </summary>
        public List<MelviniaShapeNode> GetCircleNodes(float centerX, float centerY, float radius)
        {
            List<MelviniaShapeNode> nodes = new List<MelviniaShapeNode>();
            float x = 0, y = 0,
                ctlP = radius * 0.552f;
            x = centerX - radius;
            y = centerY;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.MoveTo, x, y));

            y = centerY - ctlP;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));
            x = centerX - ctlP;
            y = centerY - radius;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));
            x = centerX;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.CurveCorner, x, y));

            x = centerX + ctlP;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));
            x = centerX + radius;
            y = centerY - ctlP;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));//ctl1
            y = centerY;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.CurveCorner, x, y));

            y = centerY + ctlP;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));//ctl2
            x = centerX + ctlP;
            y = centerY + radius;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));
            x = centerX;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.CurveCorner, x, y));

            x = centerX - ctlP;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));

            x = centerX - radius;
            y = centerY + ctlP;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));//ctl4
            x = centerX - radius;
            y = centerY;
            nodes.Add(new MelviniaShapeNode(MelviniaSegmentType.Close, x, y));
            return nodes;
        }
        /// <summary>
        /// Writes one SVG path per dot, each with a fixed fill and no stroke, and offers a save
        /// dialog on the desktop.
        /// </summary>
        void ExportSvg(Shape newShape, List<List<MelviniaShapeNode>> nodes)
        {
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", null));

            XNamespace ns = "http://www.w3.org/2000/svg";
            XElement root = new XElement(ns + "svg");
            // The canvas is twice the merged shape's size in points, rounded down to whole units.
            root.Add(new XAttribute("width", ((int)(newShape.Width * 2)).ToString()));
            root.Add(new XAttribute("height", ((int)(newShape.Height * 2)).ToString()));
            root.Add(new XAttribute("version", "1.1"));
            xdoc.Add(root);
            foreach (var item in nodes)
            {
                XElement el = new XElement(ns + "path");
                el.Add(new XAttribute("fill", "#5993C9"));
                el.Add(new XAttribute("stroke", "none"));
                // A placeholder d attribute is added first and then overwritten with the path text
                // built by SvgHelper.
                el.Add(new XAttribute("d", "M"));
                root.Add(el);
                string path = SvgHelper.GetSvgPath(item);
                el.Attribute("d").Value = path;
            }

            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog1.Filter = "SVG文件|*.svg|所有文件|*.*";
            saveFileDialog1.FileName = newShape.Name;
            saveFileDialog1.Title = "请选择要保存的SVG文件名称";//文件对话框的标题
            // The dialog runs through Invoke; the file is written only when the user confirms a
            // name.
            this.Invoke(new Action(() =>
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    xdoc.Save(saveFileDialog1.FileName);
                    MessageBox.Show("保存成功");
                }
            }));
        }
    }
}
