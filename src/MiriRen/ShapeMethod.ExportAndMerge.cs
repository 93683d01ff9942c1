/*
 * Simplifies, transfers, merges and exports PowerPoint shapes and slides through the add-in's
 * Application. The node simplifier redraws a freeform with a freeform builder and fuses runs of
 * nearly collinear line segments. It then copies formatting and animation from the source, a
 * handoff SetNonProperties repeats for position, name and z-order. Slide export swaps visible text
 * shapes for PNG pictures before exporting, and the long-image routine exports each slide that way
 * and merges the files into one JPEG. Shape merging writes every node list as DrawingML path
 * commands into a placeholder rectangle's XML, swaps that XML into the clipboard package and
 * pastes it back as one shape.
 */
using Ionic.Zip;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using MiriRen._02BLL;
using MiriRen.Properties;
using Office = Microsoft.Office;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using PpShape = Microsoft.Office.Interop.PowerPoint.Shape;
using PpSlide = Microsoft.Office.Interop.PowerPoint.Slide;

namespace MiriRen
{
    public static partial class ShapeMethod
    {
        /// <summary>
        /// 删除不必要的节点
        /// </summary>
        /// <param name="shape"></param>
        /// <returns>返回删除不必要节点后的新形状</returns>
        #region 删除不必要的节点
        public static PpShape DeleteNodesOnSameStraightLine(PpShape shape,
            double accuracy,
            bool distanceOption = false,
            double distance2 = 10,
            double accuracy2 = 10,
            string angleOption = "corner")
        {
            PpShape newShape = null;
            // Anything other than an autoshape or freeform returns null. An autoshape is converted
            // to a freeform in place, so the source itself changes.
            if (shape.Type != MsoShapeType.msoAutoShape && shape.Type != MsoShapeType.msoFreeform)
                return newShape;
            if (shape.Type == MsoShapeType.msoAutoShape)
                shape.ConvertToFreeform(true, false);

            int iNodeCount = shape.Nodes.Count;
            var app = Globals.ThisAddIn.Application;
            // The builder starts at the first node's point and is created on the slide the active
            // window shows, which need not be the source shape's slide.
            var slide = (PpSlide)(app.ActiveWindow.View.Slide);
            var x = (float)shape.Nodes[1].Points[1, 1];
            var y = (float)shape.Nodes[1].Points[1, 2];
            var fb = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, x, y);
            float x1 = 0;
            float x2 = 0;
            float y1 = 0;
            float y2 = 0;
            float x3 = 0;
            float y3 = 0;
            float x4 = 0;
            float y4 = 0;
            double a = 0;
            double a2 = 0;
            double a3 = 0;
            int index2 = 0;
            // Each pass handles the segment ending at node i+1. A curve consumes three nodes (two
            // control points and an end point), hence the i += 2 on top of the loop's increment.
            for (int i = 1; i < iNodeCount; i++)
            {
                if (shape.Nodes[i + 1].SegmentType == Office.Core.MsoSegmentType.msoSegmentLine)
                {
                    // a is the angle of the first segment of a run. Later candidates are compared
                    // with this first angle, not the running one, so drift cannot build up beyond
                    // accuracy.
                    LinePoint(shape, i, ref x1, ref y1, ref x2, ref y2);
                    a = YHMath.Angle(x1, y1, x2, y2);
                    index2 = i + 1;
                    if (index2 < iNodeCount)
                    {
                        // Example with accuracy 5 and segment angles 0, 3 and 8: the 3° segment is
                        // merged (a2 = 3), but the 8° one is not, so the first two segments become
                        // one line.
                        while (shape.Nodes[index2 + 1].SegmentType == Office.Core.MsoSegmentType.msoSegmentLine)
                        {
                            LinePoint(shape, index2, ref x3, ref y3, ref x4, ref y4);
                            a2 = Math.Abs(YHMath.Angle(x3, y3, x4, y4) - a);
                            // Folds the difference into 0–180, so angles of 359 and 1 give 2, not
                            // 358.
                            if (a2 > 180)
                                a2 = 360 - a2;
                            // a3 compares the first angle with the chord from the run's start to
                            // the candidate end, unless angleOption is "corner", where a2 is used.
                            // a3 is not folded.
                            a3 = Math.Abs(a - YHMath.Angle(x1, y1, x4, y4));
                            if (angleOption == "corner")
                                a3 = a2;
                            // A segment is absorbed if it turns less than accuracy. With
                            // distanceOption set, it is also absorbed if the run's chord is
                            // shorter than distance2 and a3 is under accuracy2.
                            if (a2 < accuracy
                                || (distanceOption
                                    && YHMath.Distance(x1, y1, x4, y4) < distance2
                                    && a3 < accuracy2))
                            {
                                // Absorbing a segment moves the pending end point and advances i
                                // so the outer loop resumes after the run. Reaching the last node
                                // ends the look-ahead.
                                x2 = x4;
                                y2 = y4;
                                i = index2;
                                index2 += 1;
                                if (index2 == iNodeCount)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // One line node is emitted for the whole run, ending at its last absorbed
                    // point.
                    fb.AddNodes(Office.Core.MsoSegmentType.msoSegmentLine,
                        Office.Core.MsoEditingType.msoEditingCorner,
                        x2,
                        y2);
                }
                else if (shape.Nodes[i + 1].SegmentType == Office.Core.MsoSegmentType.msoSegmentCurve)
                {
                    // Of the four points filled here, only the control points and the end point go
                    // to the builder, because the builder is already at the previous end point.
                    Bezier.CurverPoint(shape,
                        i,
                        ref x1,
                        ref y1,
                        ref x2,
                        ref y2,
                        ref x3,
                        ref y3,
                        ref x4,
                        ref y4);

                    fb.AddNodes(Office.Core.MsoSegmentType.msoSegmentCurve,
                        Office.Core.MsoEditingType.msoEditingCorner,
                        x2,
                        y2,
                        x3,
                        y3,
                        x4,
                        y4);
                    i += 2;
                }
            }

            // PickUp/Apply copies the source's formatting. The source stays on the slide for the
            // caller.
            newShape = fb.ConvertToShape();
            shape.PickUp();
            newShape.Apply();

            // After applying the animations, each new effect i is moved right after the source's
            // effect i, from the last index down. This pairs the effects by index, so both lists
            // must be in matching order.
            if (Judge.IsShpHasEff(shape))//如果源图形有动画
            {
                //把源图形的动画附加给新图形
                shape.PickupAnimation();
                newShape.ApplyAnimation();
                var effs1 = MyMethod.GetShapeEffects(shape);
                var effs2 = MyMethod.GetShapeEffects(newShape);
                for (int i = effs2.Count - 1; i >= 0; i--)
                {
                    effs2[i].MoveAfter(effs1[i]);
                }
            }

            return newShape;
        }
        #endregion

        /// <summary>
        /// 为相关属性赋值
        /// </summary>
        #region 为相关属性赋值
        /// <summary>
        /// 为非色彩等属性赋值
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="srcShape"></param>
        /// <param name="EnsamePosition"></param>
        public static void SetNonProperties(this PpShape shape,
            PpShape srcShape,
            bool EnsamePosition = true)
        {
            // Position is copied only when requested; size is never copied.
            if (EnsamePosition)
            {
                shape.Left = srcShape.Left;
                shape.Top = srcShape.Top;
            }
            shape.Name = srcShape.Name;
            // Sends the shape back one layer at a time. Example: shape at 10, source at 5. After
            // five steps the shape takes 5 and the source moves to 6, so the shape ends directly
            // beneath it. A shape already below the source does not move.
            while (shape.ZOrderPosition > srcShape.ZOrderPosition)
            {
                shape.ZOrder(MsoZOrderCmd.msoSendBackward);
            }
            //复制动画
            if (Judge.IsShpHasEff(srcShape))//如果源图形有动画
            {
                //把源图形的动画附加给新图形
                srcShape.PickupAnimation();
                // The copied effects are moved into place after the matching source effects, as in
                // the node simplifier.
                shape.ApplyAnimation();
                var effs1 = MyMethod.GetShapeEffects(srcShape);
                var effs2 = MyMethod.GetShapeEffects(shape);
                for (int i = effs2.Count - 1; i >= 0; i--)
                {
                    effs2[i].MoveAfter(effs1[i]);
                }
            }
        }
        #endregion
        
        /// <summary>
        /// 幻灯片导出为长图
        /// </summary>
        /// <param name="pre"></param>
        /// <param name="slides">需要导出为长图的幻灯片</param>
        /// <returns>返回长图绝对路径</returns>
        #region 幻灯片导出为长图
        public static string ExportLongPictureBySlides(Presentation pre,
            List<Slide> slides)
        {
            string longPicturePath;
            string prename = pre.Name;
            // Only the last dot is cut, so "a.b.pptx" becomes "a.b". A name without a dot is kept
            // whole.
            int dotIndex = prename.LastIndexOf('.');
            if (dotIndex != -1)
            {
                prename = prename.Substring(0, dotIndex);
            }
            var dt = DateTime.Now;
            var longTime = dt.ToString("yyyy-MM-dd HH-mm-ss");
            // Each run gets a timestamped folder under the LongImage cache. Two runs within the
            // same second produce the same name.
            var longDir = MyAssembly.GetFolder.GetCacheSubFolder("LongImage");
            var tempFolder = Path.Combine(longDir, prename + " 长图 " + longTime);
            var c = slides.Count;
            var width = Settings.Default.longImageWidth;
            Directory.CreateDirectory(tempFolder);
            string[] slideImagePaths = new string[c];
            var numbers = MyMethod.GetOrderNum(c);

            for (int i = 0; i < c; i++)
            {
                slideImagePaths[i] = Path.Combine(tempFolder, numbers[i] + ".jpg");
                // This is the ExportSlide extension below, so text shapes on each listed slide are
                // replaced by pictures. Zero scale values keep the default size.
                slides[i].ExportSlide(slideImagePaths[i], ".jpg", 0, 0);
            }

            // The slide images are deleted only after Merge returns. The folder is removed last
            // because a non-recursive Directory.Delete needs it empty.
            var image = JoinImages.Merge(slideImagePaths, width);
            foreach (var item in slideImagePaths)
            {
                File.Delete(item);
            }
            Directory.Delete(tempFolder);

            // The result sits directly in the LongImage folder, named like the temporary folder
            // plus .jpg. This full path is returned.
            string name = $"{prename } 长图 {longTime}.jpg";
            longPicturePath = Path.Combine(longDir, name);
            image.Save(longPicturePath, ImageFormat.Jpeg);
            image.Dispose();
            return longPicturePath;
        }
        #endregion

        /// <summary>
        /// 幻灯片导出为图片
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="filename"></param>
        /// <param name="filter"></param>
        /// <param name="ScaleWidth"></param>
        /// <param name="ScaleHeight"></param>
        #region 幻灯片导出为图片
        public static string ExportSlide(this Slide slide,
            string filename = "",
            string filter = ".png",
            int ScaleWidth = 0,
            int ScaleHeight = 0)
        {
            // The GUID fallback has no folder or extension, so a relative path in the working
            // directory is used.
            if (filename == "")
                filename = Guid.NewGuid().ToString();
            var app = Globals.ThisAddIn.Application;
            // Going to the slide is needed because the export below works through the active
            // window's selection.
            app.ActiveWindow.View.GotoSlide(slide.SlideIndex);
            List<Shape> shapes = new List<Shape>();
            List<Shape> shapes1 = new List<Shape>();
            List<Shape> shapes2 = new List<Shape>();

            // Collects visible shapes with a text frame. A group is added once, as a whole, if any
            // of its items has a visible text frame.
            foreach (PpShape shape in slide.Shapes)
            {
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    foreach (PpShape shape1 in shape.GroupItems)
                    {
                        if (shape1.HasTextFrame == MsoTriState.msoTrue)
                        {
                            if (shape1.Visible == MsoTriState.msoTrue)
                            {
                                shapes.Add(shape);
                                break;
                            }
                        }
                    }
                }
                else if (shape.HasTextFrame == MsoTriState.msoTrue)
                {
                    if (shape.Visible == MsoTriState.msoTrue)
                        shapes.Add(shape);
                }
            }

            shapes2 = new List<Shape>();
            for (int i = 0; i < shapes.Count; i++)
            {
                var shape = shapes[i];
                // Adds an invisible frame three times the shape's size, centred on it. Exporting
                // it together with the shape lets the picture be placed at the frame's bounds.
                // Example: a 100×20 shape at (50,40) gets a 300×60 frame at (−50,20).
                var shape1 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle,
                    shape.Left - shape.Width,
                    shape.Top - shape.Height,
                    shape.Width * 3,
                    shape.Height * 3);
                shape1.Fill.Visible = MsoTriState.msoFalse;
                shape1.Line.Visible = MsoTriState.msoFalse;
                shapes2.Add(shape1);
                // Select(msoTrue) replaces the selection and Select(msoFalse) adds to it, so only
                // these two shapes are exported.
                shape.Select(MsoTriState.msoTrue);
                shape1.Select(MsoTriState.msoFalse);
                var name = Guid.NewGuid().ToString();
                app.ActiveWindow.Selection.ShapeRange.Export(name,
                    PpShapeFormat.ppShapeFormatPNG);
                // The PNG is embedded, not linked, stretched to the frame, and its temporary file
                // is then deleted.
                var shape2 = slide.Shapes.AddPicture(name,
                    MsoTriState.msoFalse,
                    MsoTriState.msoTrue,
                    shape1.Left,
                    shape1.Top,
                    shape1.Width,
                    shape1.Height);
                File.Delete(name);
            }

            // Frames and original text shapes are removed. The pictures stay on the slide after
            // the export.
            for (int i = shapes.Count - 1; i >= 0; i--)
            {
                shapes2[i].Delete();
                shapes[i].Delete();
            }

            slide.Export(filename, filter, ScaleWidth, ScaleHeight);

            return filename;
        }
        #endregion
        
        /// <summary>
        /// 合并形状
        /// </summary>
        #region 合并形状
        /// <summary>
        /// 使用Open XML合并形状
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="shapes"></param>
        /// <param name="deleteSource"></param>
        /// <returns></returns>
        public static PpShape MergeShapesByXml(Slide slide,
            List<PpShape> shapes,
            bool deleteSource = false)
        {
            // Returns null on PowerPoint versions below 15 without touching the shapes.
            if (MyAssembly.PowerPointVersion() < 15)//低版本暂不支持
                return null;

            List<List<MelviniaShapeNode>> nodesList = new List<List<MelviniaShapeNode>>();
            PpShape resultShape = null;

            foreach (var shape in shapes)
            {
                // Skipped shapes contribute no nodes but are still used for formatting and
                // deletion below.
                if (shape.Type != MsoShapeType.msoLine
                    && shape.Type != MsoShapeType.msoAutoShape
                    && shape.Type != MsoShapeType.msoFreeform)
                {
                    continue;
                }

                List<MelviniaShapeNode> nodes = null;
                if (shape.Type == MsoShapeType.msoAutoShape
                    && shape.AutoShapeType == MsoAutoShapeType.msoShapeArc)
                    nodes = GetShapePathFromMsoArc(shape).Nodes;
                else
                    nodes = PpXml.GetMelviniaShapeNodes(shape);
                nodesList.Add(nodes);
            }

            if (nodesList.Count != 0)
            {
                // 使用方法1
                resultShape = ShapeMethod.MergeShapesByXml(slide, nodesList);
            }

            if (resultShape == null)
                return null;

            // Formatting comes from the first listed shape, whatever its type.
            shapes[0].PickUp();
            resultShape.Apply();

            if (deleteSource)
            {
                // Deletion covers every listed shape, including the skipped ones.
                for (int i = shapes.Count - 1; i >= 0; i--)
                {
                    shapes[i].Delete();
                }
            }

            return resultShape;
        }

        /// <summary>
        /// 方法1：由各形状的节点列表生成合并后的自定义形状
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="nodesList"></param>
        /// <returns></returns>
        public static PpShape MergeShapesByXml(Slide slide,
            List<List<MelviniaShapeNode>> nodesList)
        {

            //合并所有节点且去掉控制码
            List<MelviniaShapeNode> temp = new List<MelviniaShapeNode>();
            // Control points are excluded, so the bounding box is measured from anchor nodes only.
            nodesList.ForEach(nodes =>
            {
                nodes.ForEach(n =>
                {
                    if (n.MelviniaSegmentType != MelviniaSegmentType.Control)
                        temp.Add(n);
                });
            });

            //确定坐标范围
            float x1 = temp.Select(n => n.X).Min();
            float y1 = temp.Select(n => n.Y).Min();
            float x2 = temp.Select(n => n.X).Max();
            float y2 = temp.Select(n => n.Y).Max();
            // Min and Max throw InvalidOperationException on an empty sequence, so at least one
            // non-control node is required.
            float w = x2 - x1;
            float h = y2 - y1;
            //构建新形状
            PpShape shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, 100f, 100f);

            // The lookups below take element [0] of gdLst, cxnLst and path, which throws if the
            // edited geometry lacks any of them.
            shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine,
                Office.Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
            shape.Nodes.Delete(2);
            // Converts the box size to EMU: 914400 per inch over 72 points gives 12700 per point,
            // matching the node conversion. Example: w = 144 gives 1828800.
            int cx = (int)(w / 72 * 914400);
            int cy = (int)(h / 72 * 914400);
            XDocument xDocument1 = PpXml.GetShapeXDocument(shape, true);

            //清空各类节点
            xDocument1.Descendants().Where(n => n.Name.LocalName == "gdLst").ToList()[0].Elements().Remove();
            xDocument1.Descendants().Where(n => n.Name.LocalName == "cxnLst").ToList()[0].Elements().Remove();
            XElement xElement4 = xDocument1.Descendants().Where(n => n.Name.LocalName == "sp").ToList()[0];//形状内容元素sp
            XElement xElement5 = xElement4.Descendants().Where(n => n.Name.LocalName == "nvSpPr").ToList()[0];//sp下一级nvSpPr元素
            XElement xElement6 = xElement5.Descendants().Where(n => n.Name.LocalName == "cNvPr").ToList()[0];//nvSpPr下一级cNvPr元素
            // Renames the shape by swapping the rectangle label for the custom-shape label.
            xElement6.Attribute("name").SetValue(xElement6.Attribute("name").Value.Replace("矩形", "自定义形状"));
            XElement xElement8 = xDocument1.Descendants().Where(n => n.Name.LocalName == "path").ToList()[0];//路径元素
            //清空路径中的原有节点
            xElement8.Elements().Remove();
            //扩充边界
            xElement4.Descendants().Where(n => n.Name.LocalName == "ext").ToList().ForEach(n =>
            {
                // Every ext under sp gets the new size, so the extent matches the path.
                foreach (var attr in n.Attributes())
                {
                    if (attr.Name == "cx")
                        attr.Value = cx.ToString();
                    else if (attr.Name == "cy")
                        attr.Value = cy.ToString();
                }
            });

            // Path width and height equal the extent, so one path unit is one EMU.
            xElement8.Attributes().Where(n => n.Name.LocalName == "w").ToList()[0].Value = cx.ToString();
            xElement8.Attributes().Where(n => n.Name.LocalName == "h").ToList()[0].Value = cy.ToString();
            var ns = PpXml.XNamespaceA;//这个命名空间很关键，必须先获得DrawingML命名空间，如果用LINQ创建元素该元素将自带该命名空间
            var x = "";
            var y = "";

            //生成形状内容节点
            foreach (var nodes in nodesList)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    var node = nodes[i];
                    // Coordinates become EMU offsets from the box's top-left. Example: X = 110
                    // with x1 = 100 gives 127000; fractions are truncated.
                    x = ((int)(12700 * (node.X - x1))).ToString();
                    y = ((int)(12700 * (node.Y - y1))).ToString();
                    switch (node.MelviniaSegmentType)
                    {
                        case MelviniaSegmentType.MoveTo:
                            XElement xElement11 = new XElement(ns + "moveTo");
                            XElement xElement12 = new XElement(ns + "pt");
                            xElement12.Add(new XAttribute("x", x));
                            xElement12.Add(new XAttribute("y", y));
                            xElement11.Add(xElement12);
                            xElement8.Add(xElement11);
                            break;
                        // Eed and Close nodes both draw a straight line to their point.
                        case MelviniaSegmentType.Line:
                        case MelviniaSegmentType.Eed:
                        case MelviniaSegmentType.Close:
                            XElement xElement13 = new XElement(ns + "lnTo");
                            XElement xElement14 = new XElement(ns + "pt");
                            xElement14.Add(new XAttribute("x", x));
                            xElement14.Add(new XAttribute("y", y));
                            xElement13.Add(xElement14);
                            xElement8.Add(xElement13);
                            break;
                        // A Control node and the next two nodes form one cubicBezTo, so it must be
                        // followed by at least two nodes. i moves past them.
                        case MelviniaSegmentType.Control:
                            XElement xElement0 = new XElement(ns + "cubicBezTo");
                            XElement xElement1 = new XElement(ns + "pt");
                            xElement1.Add(new XAttribute("x", x));
                            xElement1.Add(new XAttribute("y", y));
                            xElement0.Add(xElement1);
                            i++;
                            x = ((int)(12700 * (nodes[i].X - x1))).ToString();
                            y = ((int)(12700 * (nodes[i].Y - y1))).ToString();
                            XElement xElement2 = new XElement(ns + "pt");
                            xElement2.Add(new XAttribute("x", x));
                            xElement2.Add(new XAttribute("y", y));
                            xElement0.Add(xElement2);
                            i++;
                            x = ((int)(12700 * (nodes[i].X - x1))).ToString();
                            y = ((int)(12700 * (nodes[i].Y - y1))).ToString();
                            XElement xElement3 = new XElement(ns + "pt");
                            xElement3.Add(new XAttribute("x", x));
                            xElement3.Add(new XAttribute("y", y));
                            xElement0.Add(xElement3);
                            xElement8.Add(xElement0);
                            break;
                        // CurveCorner and unknown types emit nothing.
                        case MelviniaSegmentType.CurveCorner:
                            break;
                        default:
                            break;
                    }

                    // After a curve, nodes[i] is the curve's end node. A Close node appends close
                    // after its segment.
                    if (nodes[i].MelviniaSegmentType == MelviniaSegmentType.Close)
                    {
                        XElement xElement15 = new XElement(ns + "close");
                        xElement8.Add(xElement15);
                    }
                }
            }

            //复制新图形到剪切板
            shape.Copy();
            //获取Openxml剪切板数据
            MemoryStream myStream = Clipboard.GetData(PpXml.ShapeClipboardFormat) as MemoryStream;
            //当一个流作为参数被使用之后，需要重置它的Position为零
            MemoryStream xmlstream = new MemoryStream();
            // Copy put this rectangle's OpenXML package on the clipboard. The edited XML is
            // rewound so UpdateEntry reads it from the start.
            xDocument1.Save(xmlstream);
            xmlstream.Flush();
            xmlstream.Seek(0, SeekOrigin.Begin);
            //获取Openxml包文件
            ZipFile package = ZipFile.Read(myStream);
            //提取封装包中的内部文件
            ZipEntry entry = package[PpXml.ShapeFilename];
            //修改封装包中的内部文件
            package.UpdateEntry(PpXml.ShapeFilename, xmlstream);
            //创建一个新的流
            MemoryStream newStream = new MemoryStream();
            //保存，用新的流保存，必须为保存后数据的备份存储在新的一个流中，原有的流值不会改变
            package.Save(newStream);//新生成的流写入进剪切版中
            // The rebuilt package replaces the clipboard data under the same format, overwriting
            // what the user had copied.
            Clipboard.SetData(PpXml.ShapeClipboardFormat, newStream);//新生成的剪切流重新进行赋值

            //释放临时资源
            myStream.Dispose();
            xmlstream.Dispose();
            newStream.Dispose();

            shape.Delete();
            // The paste creates the merged shape from the edited package.
            shape = slide.Shapes.Paste()[1];
            // Placing it at the box's top-left restores the original positions, because path
            // coordinates were relative to x1, y1.
            shape.Left = x1;
            shape.Top = y1;
            return shape;
        }

        /// <summary>
        /// 方法2：由路径列表合并形状
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="pathes"></param>
        /// <returns></returns>
        public static PpShape MergeShapesByPath(Slide slide,
            List<MelviniaShapePath> pathes)
        {

            List<List<MelviniaShapeNode>> nodesLst = new List<List<MelviniaShapeNode>>();
            // Each path's node list is passed as one list to the node-list overload.
            pathes.ForEach((path) =>
            {
                nodesLst.Add(path.Nodes);
            });
            return ShapeMethod.MergeShapesByXml(slide, nodesLst);
        }
        #endregion
    }
}
