/*
 * Ribbon handlers that act on the shapes selected in the active PowerPoint window and add their
 * results to the slide in view. They export shapes to an SVG file, rebuild an SVG icon as editable
 * shapes, run an intersect or subtract merge of one shape against several others, draw a path
 * through shape centres, and number the nodes of freeform paths. The icon rebuild runs from the
 * button handler to EneditableSvg, which reads the icon from the clipboard, then to
 * GetShapesFromXDocument, which creates one shape per supported element through SvgHelper. Several
 * handlers depend on selection order, because the last selected shape plays a special role.
 * MarkNodes adds each group of markers it creates to the shared markList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Ionic.Zip;
using MiriRen._02BLL;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.PowerPoint;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;
using TextBox = System.Windows.Forms.TextBox;

namespace MiriRen
{
    public partial class MiriRenRibbon
    {
        #region 客座功能

        private void btnExportSVG_Click(object sender, RibbonControlEventArgs e)
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择矢量形状后使用此功能");
                return;
            }
            List<Shape> shapes = new List<Shape>();
            foreach (Shape shape in sel.ShapeRange)
            {
                // Only groups, autoshapes, freeforms and lines are kept; any other selected shape
                // is silently left out of the export.
                if (shape.Type == MsoShapeType.msoGroup || shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform || shape.Type == MsoShapeType.msoLine)
                {
                    shapes.Add(shape);
                }
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog.Filter = "SVG文件|*.svg|所有文件|*.*";
            // The default file name comes from the current time, formatted by the ToStr extension
            // with "-" as its argument.
            saveFileDialog.FileName = DateTime.Now.ToStr("-");
            saveFileDialog.Title = "请选择要保存的SVG文件名称";
            // Cancelling the dialog returns before anything is written.
            if (saveFileDialog.ShowDialog() != DialogResult.OK )
                return;

            string file = saveFileDialog.FileName;

            SvgHelper.ExportSVG(shapes, file);
            MessageBox.Show("完成");
        }

        private void btnEnditableSvg_Click(object sender, RibbonControlEventArgs e)
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择通过 PowerPoint2016 导入的自带图标");
                return;
            }

            string cache = MyAssembly.GetFolder.ImageCache();
            Slide slide = app.ActiveWindow.View.Slide;
            // A separate list is kept so that originals can be removed from it when they fail, and
            // deleted from the slide only after every conversion has finished.
            List<Shape> list = sel.ShapeRange.ToList(1, 0);
            List<Shape> resultList = new List<Shape>();

            for (int i = 0; i < list.Count; i++)
            {
                Shape origin = list[i];

                Shape eneditable = EneditableSvg(origin, slide);
                if (eneditable == null)
                {
                    // The i-- keeps the loop on the item that moved into this slot. A shape that
                    // yields no SVG stays on the slide, because the final loop deletes only shapes
                    // still in the list.
                    list.RemoveAt(i--);
                    continue;
                }
                resultList.Add(eneditable);
                // With the aspect ratio locked, setting only Width below also rescales Height in
                // proportion.
                eneditable.LockAspectRatio = MsoTriState.msoTrue;

                //以下方法是通过导出归一化处理(透明坐标)最后短边等于500的图像对比后对齐矢量的方法，但有一些差异
                origin.Width = (int)(origin.Width + 0.5f);
                // A GUID name keeps the temporary PNG from colliding with other files in the image
                // cache.
                string picPath = Guid.NewGuid().ToString() + ".png";
                picPath = Path.Combine(cache, picPath);
                origin.Export(picPath, PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
                //导出透明坐标
                using (Bitmap b = (Bitmap)Image.FromFile(picPath))
                {
                    // The margins are pixel counts for each side, measured on the exported bitmap
                    // with 128 passed as the threshold. They locate the visible icon inside its
                    // box.
                    BitmapMargin bm = YHImageUtility.GetBitmapMargin(b, 128, true, true, true, true);
                    // The 1f forces float arithmetic so pixel ratios are not truncated. Example:
                    // an origin 100 pt wide, exported 200 px wide with a left margin of 20 px,
                    // gives an offset of 100*20/200 = 10 pt.
                    eneditable.Left = origin.Left + origin.Width * 1f * bm.Left / b.Width;
                    eneditable.Top = origin.Top + origin.Height * 1f * bm.Top / b.Height;
                    // With the same example and a right margin of 30 px, the width becomes
                    // 100*(200-20-30)/200 = 75 pt. Height follows through the locked aspect ratio.
                    eneditable.Width = origin.Width * 1f * (b.Width - bm.Left - bm.Right) / b.Width;
                }

                // The delete comes after the using block, because the bitmap loaded by
                // Image.FromFile keeps the file open until it is disposed.
                File.Delete(picPath);
            }

            // Originals are deleted only after every copy has been placed, since each alignment
            // above reads the original's position and size.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                list[i].Delete();
            }
        }

        /// <summary>
        /// Gets the SVG that PowerPoint places inside its shape clipboard package, which is a zip,
        /// and rebuilds its elements on the slide. Returns null when the package has no .svg entry
        /// or no element converts, the single shape when one converts, and a group when several do.
        /// </summary>
        private Shape EneditableSvg(Shape shape, Slide slide)
        {
            Shape result = null;

            shape.Copy();
            // Because the clipboard is cleared between the two copies, the data read below comes
            // from the second Copy.
            Clipboard.Clear();
            shape.Copy();

            using (var clipMemory = Clipboard.GetData(PpXml.ShapeClipboardFormat) as MemoryStream)
            {
                clipMemory.Seek(0, SeekOrigin.Begin);
                var zipFile = ZipFile.Read(clipMemory);
                ZipEntry svg = null;
                int i = 0;
                for (i = 0; i < zipFile.Count; i++)
                {
                    if (Path.GetExtension(zipFile[i].FileName).ToLower() == ".svg")
                    {
                        svg = zipFile[i];
                        break;
                    }
                }
                // The loop ends with i equal to Count only when break never ran, meaning no entry
                // has a .svg extension.
                if (i == zipFile.Count)
                    return null;

                using (MemoryStream memory = new MemoryStream())
                {
                    svg.Extract(memory);
                    memory.Seek(0, SeekOrigin.Begin);
                    byte[] bytes = new byte[memory.Length];
                    memory.Read(bytes, 0, (int)memory.Length);

                    // The text is decoded here only to test whether an XML declaration is already
                    // present.
                    string text = Encoding.UTF8.GetString(bytes);

                    using (Stream stream2 = new MemoryStream())
                    {
                        // Prepending a declaration when the text lacks one makes the stream given
                        // to XmlReader always begin with one.
                        if (!text.StartsWith("<?xml"))
                        {
                            byte[] bytes2 = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\"?>" + Environment.NewLine);
                            stream2.Write(bytes2, 0, bytes2.Length);
                        }
                        // The memory stream was read to its end above, so it is rewound before its
                        // bytes are copied after the possible declaration.
                        memory.Seek(0, SeekOrigin.Begin);

                        memory.CopyTo(stream2);
                        byte[] bytes3 = new byte[stream2.Length];
                        stream2.Seek(0, SeekOrigin.Begin);
                        stream2.Read(bytes3, 0, bytes3.Length);
                        text = Encoding.UTF8.GetString(bytes3);

                        // stream2 is rewound after being read. Otherwise XmlReader would start at
                        // the end and find no content.
                        stream2.Seek(0, SeekOrigin.Begin);

                        XDocument doc;
                        // With DTDs ignored and no resolver, a DOCTYPE in the icon is skipped and
                        // nothing external is loaded while parsing.
                        XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                        using (XmlReader reader = XmlReader.Create(stream2, settings))
                        {
                            doc = XDocument.Load(reader);
                        }
                        List<Shape> list = GetShapesFromXDocument(slide, doc);
                        if (list.Count == 1)
                            result = list[0];
                        else if (list.Count > 1)
                            result = list.Group();
                    } //end using stream
                }
            } //end using zipMemory

            return result;
        }

        /// <summary>
        /// Converts in two passes. The first takes every g element at any depth in document order
        /// and converts its supported direct children, grouping them when two or more result. The
        /// second converts every remaining non-g descendant. list2 records each element already
        /// handled, so no element is converted twice. On an exception the error is shown and the
        /// shapes built so far are returned.
        /// </summary>
        private List<Shape> GetShapesFromXDocument(Slide slide, XDocument doc)
        {
            List<Shape> result = new List<Shape>();
            try
            {
                #region 按 Group 处理，确保对象顺序不被打乱
                // Matching on LocalName ignores the SVG namespace, which every element of a normal
                // SVG file carries.
                var list = doc.Descendants().Where(ele => ele.Name.LocalName == "g");
                List<XElement> list2 = new List<XElement>();
                if (list.Count() > 0)
                {
                    var listNotGroup = list.ToList();

                    foreach (XElement ele in listNotGroup)
                    {
                        List<Shape> shapeList = new List<Shape>();
                        var elements = ele.Elements().ToList();
                        foreach (XElement element in elements)
                        {
                            if (!list2.Contains(element) && SvgHelper.IsSuportedSvgElement(element))
                            {
                                Shape s = SvgHelper.SvgElement2Shape(slide, element);
                                if (s != null)
                                {
                                    s.Name = PpXml.GetShapeName(s).Replace("任意多边形: 形状", "任意多边形");
                                    shapeList.Add(s);
                                }
                                // The element is recorded even when conversion returned null, so
                                // the second pass does not retry it.
                                list2.Add(element);
                            }
                        }

                        // Example: a g with three convertible paths gives one group, while a g
                        // with one path adds that shape alone, since grouping needs at least two
                        // shapes.
                        if (shapeList.Count >= 2)
                        {
                            result.Add(shapeList.Group());
                        }
                        else
                        {
                            result.AddRange(shapeList);
                        }
                    }
                }
                #endregion

                #region 处理 Group 外的对象
                // This pass also reaches elements nested deeper than the direct children of a g,
                // along with the root svg element, each filtered by IsSuportedSvgElement.
                var list3 = doc.Descendants().Where(ele => ele.Name.LocalName != "g").ToList();
                foreach (XElement ele in list3)
                {
                    if (!list2.Contains(ele) && SvgHelper.IsSuportedSvgElement(ele))
                    {
                        Shape s = SvgHelper.SvgElement2Shape(slide, ele);
                        if (s == null)
                            continue;
                        s.Name = PpXml.GetShapeName(s).Replace("任意多边形: 形状", "任意多边形");
                        result.Add(s);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                ex.ShowError();
            }
            return result;
        }

        #endregion

        #region 布尔运算
        /// <summary>
        /// For each target a new duplicate of shape is made, so shape itself is never consumed. The
        /// duplicate is moved back to the original's position before merging. The target is
        /// selected first with msoTrue, replacing the selection, and is also passed as the primary
        /// shape. The duplicate is added with msoFalse.
        /// </summary>
        private void Merge(List<Shape> shapes, Shape shape, MsoMergeCmd cmd)
        {
            for (int i = 0; i < shapes.Count; i++)
            {
                Shape s = shape.Duplicate()[1];
                s.Left = shape.Left;
                s.Top = shape.Top;
                shapes[i].Select(MsoTriState.msoTrue);
                s.Select(MsoTriState.msoFalse);
                app.ActiveWindow.Selection.ShapeRange.MergeShapes(cmd, shapes[i]);
            }
        }

        private void btnMerge_Click(object sender, RibbonControlEventArgs e)
        {
            int version = MyAssembly.PowerPointVersion();
            // Version 15 is the one the message names as PowerPoint 2013. Earlier versions are
            // refused before any shape is touched.
            if (version < 15)
            {
                MessageBox.Show("此功能要求在 PowerPoint 2013 或 以上版本中使用");
                return;
            }
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes || sel.ShapeRange.Count < 2)
            {
                MessageBox.Show("请选择多个形状，前 N-1 个形状作为经典布尔运算中的第一个形状");
                return;
            }

            ShapeRange s = sel.ShapeRange;
            List<Shape> list = new List<Shape>();
            // ShapeRange is 1-based, so this keeps every selected shape except the last, filtered
            // to autoshapes, freeforms and pictures.
            for (int i = 1; i < s.Count; i++)
            {
                if (s[i].Type == MsoShapeType.msoAutoShape || s[i].Type == MsoShapeType.msoFreeform || s[i].Type == MsoShapeType.msoPicture)
                {
                    list.Add(s[i]);
                }
            }
            Shape shape = s[s.Count];
            // If the last selected shape is not an allowed type, the last kept target takes its
            // place. Example: with a rectangle, an ellipse and then a group selected, the ellipse
            // is merged against the rectangle alone.
            if (!(shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform || shape.Type == MsoShapeType.msoPicture))
            {
                if (list.Count == 0)
                {
                    MessageBox.Show("请选择多个形状，前 N-1 个形状作为经典布尔运算中的第一个形状");
                    return;
                }
                shape = list[list.Count - 1];
                list.RemoveAt(list.Count - 1);
            }
            var ctrl = sender as RibbonButton;

            MsoMergeCmd cmd = MsoMergeCmd.msoMergeIntersect;
            // The operation follows the clicked button's label. Any label other than the two
            // listed keeps intersect.
            switch (ctrl.Label)
            {
                case "相交":
                    cmd = MsoMergeCmd.msoMergeIntersect;
                    break;
                case "减除":
                    cmd = MsoMergeCmd.msoMergeSubtract;
                    break;
            }

            try
            {
                Merge(list, shape, cmd);
                MessageBox.Show("完成");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n\n" + ex.StackTrace);
            }
        }
        #endregion

        private void btnAddConnectLine_Click(object sender, RibbonControlEventArgs e)
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.ShapeRange.Count <= 0)
                return;
            // Centres come from Left/Top plus half of Width/Height. The path visits the shapes in
            // selection order, starting from the first selected shape.
            float centerX = sel.ShapeRange[1].Left + sel.ShapeRange[1].Width / 2;
            float centerY = sel.ShapeRange[1].Top + sel.ShapeRange[1].Height / 2;

            Slide slide = app.ActiveWindow.View.Slide;
            var builder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, centerX, centerY);
            for (int i = 2; i <= sel.ShapeRange.Count; i++)
            {
                centerX = sel.ShapeRange[i].Left + sel.ShapeRange[i].Width / 2;
                centerY = sel.ShapeRange[i].Top + sel.ShapeRange[i].Height / 2;
                builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, centerX, centerY);
            }
            Shape s = builder.ConvertToShape();
            // With the fill hidden, only the connecting line is visible.
            s.Fill.Visible = MsoTriState.msoFalse;
            s.Select();
        }
        /// <summary>
        /// 通过多个形状的中心点来创建形状，
        /// 若线条不经过形状中心点则前一对象的中线指向后一对象的中心，
        /// 若线条经过形状中心点，则前一对象的中线指向对象的下一个与最近中心点重合的节点，在其与后一个对象的中心之间创建线段
        /// </summary>
        private void btnCreatShapeByCenters_Click(object sender, RibbonControlEventArgs e)
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请至少选择 3 个对象，要求最后一个为矢量");
                return;
            }

            List<Shape> shapes = new List<Shape>();
            sel.ShapeRange.Foreach(s => shapes.Add(s), 1, sel.ShapeRange.Count - 1);

            Shape shape = sel.ShapeRange[sel.ShapeRange.Count];
            if (shapes.Count == 0 || (shape.Type != MsoShapeType.msoAutoShape && shape.Type != MsoShapeType.msoFreeform))
            {
                MessageBox.Show("请至少选择 3 个对象，要求最后一个为矢量");
                return;
            }


            // A single selected group is replaced by its members, appended first, and then the
            // group at index 0 is removed, so the members serve as the points.
            if (shapes.Count == 1 && shapes[0].Type == MsoShapeType.msoGroup)
            {
                foreach (Shape item in shapes[0].GroupItems)
                {
                    shapes.Add(item);
                }
                shapes.RemoveAt(0);
            }

            if (shapes.Count < 2)
            {
                MessageBox.Show("请至少选择 3 个对象，要求最后一个为矢量");
                return;
            }
            if (shape.Type == MsoShapeType.msoAutoShape)
            {
                // Inserting and then deleting a node leaves the outline as it was but puts it into
                // editable-node form, so its nodes can be read below.
                shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                shape.Nodes.Delete(2);
            }
            try
            {
                List<MelviniaShapeNode> melviniaNodes = PpXml.GetMelviniaShapeNodes(shape);

                float x = shapes[0].Left + shapes[0].Width / 2;
                float y = shapes[0].Top + shapes[0].Height / 2;
                // When the first centre matches a node, the path starts exactly at that node and
                // the first shape is moved so its centre sits on it.
                int index = MelviniaShapeNode.IndexOf(melviniaNodes, new PointF(x, y), 1, true);
                if (index >= 0)
                {
                    x = melviniaNodes[index].X;
                    y = melviniaNodes[index].Y;
                    shapes[0].Left = x - shapes[0].Width / 2;
                    shapes[0].Top = y - shapes[0].Height / 2;
                }
                Slide s = app.ActiveWindow.View.Slide;
                var builder = s.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, x, y);
                for (int i = 1; i < shapes.Count; i++)
                {
                    // shapes[i - 1] was re-centred in the previous step when it matched a node, so
                    // this centre is the snapped position.
                    x = shapes[i - 1].Left + shapes[i - 1].Width / 2;
                    y = shapes[i - 1].Top + shapes[i - 1].Height / 2;
                    index = MelviniaShapeNode.IndexOf(melviniaNodes, new PointF(x, y), 1, true);

                    float x1 = shapes[i].Left + shapes[i].Width / 2;
                    float y1 = shapes[i].Top + shapes[i].Height / 2;
                    int index1 = MelviniaShapeNode.IndexOf(melviniaNodes, new PointF(x1, y1), 1, false);


                    // If either centre has no matching node, a straight segment goes to the
                    // unsnapped centre of the current shape.
                    if (index < 0)
                    {
                        builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, x1, y1);
                        continue;
                    }
                    if (index1 < 0)
                    {
                        builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, x1, y1);
                        continue;
                    }

                    x1 = melviniaNodes[index1].X;
                    y1 = melviniaNodes[index1].Y;
                    shapes[i].Left = x1 - shapes[i].Width / 2;
                    shapes[i].Top = y1 - shapes[i].Height / 2;

                    // A gap of 3 between indices means two nodes lie between the ends, and they
                    // are used as Bézier control points. Example: index 4 and index1 7 take nodes
                    // 5 and 6 as controls and end at node 7. Any other gap draws a straight line.
                    if (index1 - index == 3)//包含 2 个控制点
                    {
                        float x2 = melviniaNodes[index1 - 2].X;
                        float y2 = melviniaNodes[index1 - 2].Y;
                        float x3 = melviniaNodes[index1 - 1].X;
                        float y3 = melviniaNodes[index1 - 1].Y;

                        builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner,    
                                                   x2, y2, x3, y3, x1, y1);
                    }
                    else//不包含 2 个控制点
                    {
                        builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
                                                    x1, y1);
                    }
                }
                Shape s1 = builder.ConvertToShape();


                // PickUp and Apply copy the reference shape's formatting onto the new path.
                shape.PickUp();
                s1.Apply();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// For each selected freeform, including autoshapes converted by the node trick, places a
        /// 10x10 oval numbered from 1 on each node, in node order. It then groups the ovals, names
        /// the group after the shape and adds it to markList. When markControlNodes is false, nodes
        /// after a curve segment are skipped.
        /// </summary>
        private void MarkNodes(bool markControlNodes)
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择矢量形状");
                return;
            }
            List<Shape> shapes = new List<Shape>();
            foreach (Shape shape in sel.ShapeRange)
            {
                if (shape.Type == MsoShapeType.msoAutoShape)
                {
                    shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    shape.Nodes.Delete(2);
                }
                if (shape.Type == MsoShapeType.msoFreeform)
                    shapes.Add(shape);
            }
            if (shapes.Count == 0)
            {
                MessageBox.Show("请选择矢量形状");
                return;
            }
            Slide slide = app.ActiveWindow.View.Slide;

            foreach (Shape shape in shapes)
            {
                List<Shape> marks = new List<Shape>();

                int index = 0;
                for (int i = 1; i <= shape.Nodes.Count; i++)
                {
                    // The first row of the node's Points array holds its x and y in slide
                    // coordinates, and they are used to centre the marker.
                    float markX = shape.Nodes[i].Points.GetValue(1, 1);
                    float markY = shape.Nodes[i].Points.GetValue(1, 2);
                    Shape s = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 0, 0, 10, 10);
                    s.TextFrame.TextRange.Text = (++index).ToString();

                    s.NoMargin();

                    int white = MyConvert.GetRGB(255, 255, 255);
                    s.TextFrame.TextRange.Font.Size = 6f;
                    s.TextFrame.TextRange.Font.Name = "Arial";
                    s.TextFrame.TextRange.Font.Color.RGB = white;
                    s.Line.ForeColor.RGB = white;
                    s.Line.Weight = 0.5f;
                    s.Left = markX - s.Width / 2;
                    s.Top = markY - s.Height / 2;
                    marks.Add(s);
                    // If the next node begins a curve, i += 2 together with the loop's i++ jumps
                    // three nodes. Example: nodes 1, 2, 3, 4 with node 2 marked as curve give
                    // markers on 1 and 4 only. Because index counts separately, these markers are
                    // labelled 1 and 2.
                    if (!markControlNodes)
                        if (i < shape.Nodes.Count)
                            if (shape.Nodes[i + 1].SegmentType == MsoSegmentType.msoSegmentCurve)
                                i += 2;
                }
                // The first marker replaces the selection and the rest are added to it, so Group
                // acts on exactly this shape's markers.
                marks[0].Select(MsoTriState.msoTrue);
                for (int i = 1; i < marks.Count; i++)
                {
                    marks[i].Select(MsoTriState.msoFalse);
                }
                Shape shape1 = app.ActiveWindow.Selection.ShapeRange.Group();
                shape1.Name = shape.Name + "的定点标记";
                markList.Add(shape1);
            }
        }
    } // end class
}
