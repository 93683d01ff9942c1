/*
 * Converts between PowerPoint vector shapes and SVG markup, in both directions; all members are
 * static and share no state. For import, SvgElement2Shape picks a ConvertToShapeFrom* method by
 * element name, and each one draws a slide shape and then calls SetFillAndLine to copy colours
 * from the element and from the g elements around it. ConvertToShapeFromPath tokenizes the d
 * attribute, builds one freeform per subpath, and merges them when there are several. For export,
 * CreateSvgFile writes one shape through GetFreeformPath, while ExportSVG writes many shapes
 * through AppendToSvgElement and GetSvgPath, shifting coordinates by a shared bounding-box origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using System.Xml.Linq;
using MiriRen._02BLL;

namespace MiriRen
{
    /// <summary>
    /// Static helper with no fields. Import methods need a Slide to draw on and an SVG XElement
    /// whose parent exists, and export methods write an XDocument straight to a file path.
    /// </summary>
    public class SvgHelper
    {
        /// <summary>
        /// 把默认的矢量转换成SVG文件
        /// </summary>
        /// <param name="filename">保存的文件名</param>
        /// <param name="shape"></param>
        public static void CreateSvgFile(string filename, Shape shape)
        {
            // Only lines, autoshapes and freeforms are accepted; any other shape type, such as a
            // picture or a group, throws before a file is created.
            if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoLine
                && shape.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape
                && shape.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)
            {
                throw new Exception("请使用矢量形状");
            }
            else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
            {
            }
            else
            {
                //切换到自由形状，以保留节点信息
                Shape shapeLocal = shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape ? shape.ConvertToFreeform(false) : shape;
                //节点的类型信息
                List<MelviniaSegmentType> nodeTypeList = shape.MelviniaSegmentTypeList();

                // The document holds an XML declaration and a single svg root in the SVG
                // namespace, with one path child.
                XDocument xDoc = new XDocument(
                    new XDeclaration("1.0", "utf-8", null));
                //创建svg元素
                XNamespace ns = "http://www.w3.org/2000/svg";
                XElement svgElement = new XElement(ns + "svg");
                // Width and height are truncated to whole numbers and padded by 20, matching the
                // 10-point margin that GetFreeformPath adds to every node. For example, a shape
                // 100.7 wide gives "120".
                svgElement.Add(new XAttribute("width", ((int)shapeLocal.Width + 20).ToString()));
                svgElement.Add(new XAttribute("height", ((int)shapeLocal.Height + 20).ToString()));
                svgElement.Add(new XAttribute("version", "1.1"));
                xDoc.Add(svgElement);
                //添加路径元素
                XElement pathElement = new XElement(ns + "path");
                // The fill colour is a fixed value rather than the shape's own fill, and the
                // stroke is switched off.
                pathElement.Add(new XAttribute("fill", "#5993C9"));
                pathElement.Add(new XAttribute("stroke", "none"));
                // shapeLocal is already a freeform when it reaches this call, so GetFreeformPath
                // reads its nodes without converting it again.
                string path = GetFreeformPath(shapeLocal);
                pathElement.Add(new XAttribute("d", path));
                svgElement.Add(pathElement);

                // Save overwrites any existing file at filename.
                xDoc.Save(filename);
            }
        }
        #region 创建Svg数据

        /// <summary>
        /// Builds an SVG path d string for one shape, with node coordinates relative to the shape's
        /// top-left corner plus a 10-point margin. Lines become a single M/L pair, and freeforms
        /// are walked node by node using the segment types returned by MelviniaSegmentTypeList.
        /// </summary>
        private static string GetFreeformPath(Shape shape)
        {
            string pathValue = string.Empty;
            // An unsupported shape type yields an empty string, not an exception.
            if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoLine
                && shape.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape
                && shape.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)
            {
                return pathValue;
            }
            else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
            {
                // p holds the start point in row 0 and the end point in row 1, each as x then y.
                // Unlike the freeform branch, these coordinates get no offset or margin.
                float[,] p = ShapeMethod.GetMsoLinePoints(shape);
                float bx = p[0, 0];
                float by = p[0, 1];
                float ex = p[1, 0];
                float ey = p[1, 1];
                pathValue = string.Format("M {0} {1} L {2} {3}", bx, by, ex, ey);
            }
            else
            {
                //切换到自由形状，以保留节点信息
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) shape.ConvertToFreeform(true, false);
                // nodePosition is zero-based, while the Nodes collection is one-based, so node i+1
                // is stored at row i. Points[1,1] and Points[1,2] are the x and y of the node's
                // first point.
                float[,] nodePosition = new float[shape.Nodes.Count, 2];
                for (int i = 0; i < shape.Nodes.Count; i++)
                {
                    // Example: a node at x 150 on a shape whose Left is 100 is stored as 150 - 100
                    // + 10 = 60.
                    nodePosition[i, 0] = (float)shape.Nodes[i + 1].Points[1, 1] - shape.Left + 10;
                    nodePosition[i, 1] = (float)shape.Nodes[i + 1].Points[1, 2] - shape.Top + 10;
                }
                // The segment-type list is indexed with the same one-based i as Nodes, while
                // positions are read from row i-1.
                List<MelviniaSegmentType> nodeTypeList = shape.MelviniaSegmentTypeList();

                double lastX4 = 0, lastY4 = 0, ctrl1X = 0, ctrl1Y = 0, ctrl2Y = 0, ctrl2X = 0, endY = 0, endX = 0;
                for (int i = 1; i <= shape.Nodes.Count; i++)
                {
                    // Each node adds exactly one command, except a Control node, which adds a
                    // whole cubic segment made from three consecutive nodes.
                    if (nodeTypeList[i] == MelviniaSegmentType.MoveTo)
                    {
                        pathValue += string.Format(" M {0} {1}", nodePosition[i - 1, 0], nodePosition[i - 1, 1]);
                    }
                    else if (nodeTypeList[i] == MelviniaSegmentType.Line || nodeTypeList[i] == MelviniaSegmentType.Eed)
                    {
                        pathValue += string.Format(" L {0} {1}", nodePosition[i - 1, 0], nodePosition[i - 1, 1]);
                    }
                    else if (nodeTypeList[i] == MelviniaSegmentType.Close)
                    {
                        // A Close node draws a line to its own position and then ends the subpath
                        // with Z.
                        pathValue += string.Format(" L {0} {1} Z", nodePosition[i - 1, 0], nodePosition[i - 1, 1]);
                    }
                    else if (nodeTypeList[i] == MelviniaSegmentType.Control)//曲线
                    {
                        // The control node's row i-1, the next row i and the row after, i+1,
                        // supply the first control point, the second control point and the end
                        // point.
                        ctrl1X = nodePosition[i - 1, 0];
                        ctrl1Y = nodePosition[i - 1, 1];

                        ctrl2X = nodePosition[i, 0];
                        ctrl2Y = nodePosition[i, 1];

                        endX = nodePosition[i + 1, 0];
                        endY = nodePosition[i + 1, 1];

                        pathValue += string.Format(" C {0} {1} {2} {3} {4} {5}", ctrl1X, ctrl1Y, ctrl2X, ctrl2Y, endX, endY);
                        // The two nodes just consumed are skipped. Example: a Control at i = 4
                        // reads rows 3, 4 and 5, and the loop next visits i = 7.
                        i = i + 2;
                    }
                }
            }
            return pathValue;
        }
        #endregion


        /// <summary>
        /// 检测是否是受支持的SVG元素
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static bool IsSuportedSvgElement(XElement element)
        {
            // The match is case-sensitive and compares only the local name, so the namespace is
            // ignored and "Rect" is rejected. "line" is not in this list, although
            // SvgElement2Shape has a case for it.
            string[] suportedElements = new string[] { "rect", "ellipse", "circle", "path", "polygon", "polyline" };
            string lowerLocalName = element.Name.LocalName;
            if (suportedElements.Contains(lowerLocalName))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 把SVG的节点转换为形状(已经把位置和颜色都填充进去)
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static Shape SvgElement2Shape(Slide slide, XElement element)
        {
            Shape shape = null;
            try
            {
                // The shape is chosen by the element's local name alone, and each converter
                // applies position and colour itself.
                switch (element.Name.LocalName)
                {
                    case "rect":
                        return ConvertToShapeFromRect(slide, element);
                    case "circle":
                        return ConvertToShapeFromCircle(slide, element);
                    case "ellipse":
                        return ConvertToShapeFromEllipse(slide, element);
                    case "line":
                        return ConvertToShapeFromLine(slide, element);
                    case "path":
                        return ConvertToShapeFromPath(slide, element);
                    case "polygon":
                    case "polyline":
                        return ConvertToShapeFromPoly(slide, element);
                    // Any other element, such as g, text or defs, returns null, and no shape is
                    // added to the slide.
                    default:
                        return shape;
                }
            }
            finally
            {
            }
        }

        #region 各种节点

        /// <summary>
        /// 矩形
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static Shape ConvertToShapeFromRect(Slide slide, XElement element)
        {
            Shape shape = null;
            // A rounded rectangle is used only when rx and ry are both present and textually
            // equal, so "5" and "5.0" produce a plain rectangle.
            if (element.Attributes("rx").Count() > 0
                && element.Attributes("ry").Count() > 0
                && element.Attribute("rx").Value == element.Attribute("ry").Value)//圆角矩形
            {
                // The shape is created tiny at the origin, and SetPositionAndSize then moves and
                // resizes it. If x, y, width or height is missing, the starting value for that
                // property stays.
                shape = slide.Shapes.AddShape(
                    Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle, 0, 0, 0.1f, 0.1f);
                SetPositionAndSize(shape, element);
                double rx = Convert.ToDouble(element.Attribute("rx").Value);
                // w2h is the shorter of the two sides, because the corner adjustment is a fraction
                // of that side.
                double w2h = shape.Width > shape.Height ? shape.Height : shape.Width;
                // Example: a 100 by 40 rectangle with rx 10 gets an adjustment of 10 / 40 = 0.25.
                // If rx is equal to or larger than the shorter side, the default rounding of the
                // autoshape is kept.
                if (rx < w2h) shape.Adjustments[1] = (float)(rx / w2h);//设置圆角比例

            }
            else
            {
                // A plain rectangle starts at 1 by 1 at the origin and relies on
                // SetPositionAndSize in the same way.
                shape = slide.Shapes.AddShape(
                    Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0, 0, 1, 1);
                SetPositionAndSize(shape, element);
            }
            // Colours are applied after geometry. Fill, stroke and stroke-width may also come from
            // enclosing g elements.
            SetFillAndLine(shape, element);
            return shape;
        }

        /// <summary>
        /// 正圆
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static Shape ConvertToShapeFromCircle(Slide slide, XElement element)
        {
            Shape shape = null;
            // A missing attribute counts as 0, so a circle without r becomes a zero-size oval at
            // its centre.
            float cx = 0f, cy = 0f, r = 0f;
            if (element.Attributes("cx").Count() > 0)
                cx = MyExtensions.ToFloat(element.Attribute("cx").Value);
            if (element.Attributes("cy").Count() > 0)
                cy = MyExtensions.ToFloat(element.Attribute("cy").Value);
            if (element.Attributes("r").Count() > 0)
                r = MyExtensions.ToFloat(element.Attribute("r").Value);
            // The SVG centre and radius become a bounding box. Example: cx 50, cy 40, r 10 gives
            // left 40, top 30 and a size of 20 by 20.
            shape = slide.Shapes.AddShape(
               Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval,
               cx - r, cy - r, r * 2, r * 2);
            SetFillAndLine(shape, element);

            return shape;
        }
        /// <summary>
        /// 椭圆
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private static Shape ConvertToShapeFromEllipse(Slide slide, XElement element)
        {
            Shape shape = null;
            // Same as the circle case but with separate radii. Any missing attribute counts as 0.
            float cx = 0f, cy = 0f, rx = 0f, ry = 0f;
            if (element.Attributes("cx").Count() > 0)
                cx = MyExtensions.ToFloat(element.Attribute("cx").Value);
            if (element.Attributes("cy").Count() > 0)
                cy = MyExtensions.ToFloat(element.Attribute("cy").Value);
            if (element.Attributes("rx").Count() > 0)
                rx = MyExtensions.ToFloat(element.Attribute("rx").Value);
            if (element.Attributes("ry").Count() > 0)
                ry = MyExtensions.ToFloat(element.Attribute("ry").Value);
            // Example: cx 100, cy 50, rx 30, ry 20 gives left 70, top 30, width 60 and height 40.
            shape = slide.Shapes.AddShape(
               Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval,
               cx - rx, cy - ry, rx * 2, ry * 2);
            SetFillAndLine(shape, element);
            return shape;
        }
        /// <summary>
        /// 线段
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private static Shape ConvertToShapeFromLine(Slide slide, XElement element)
        {
            Shape shape = null;
            // A missing endpoint coordinate counts as 0, so a line with only x2 and y2 starts at
            // the slide origin.
            float x1 = 0f, y1 = 0f, x2 = 0f, y2 = 0f;
            if (element.Attributes("x1").Count() > 0)
                x1 = MyExtensions.ToFloat(element.Attribute("x1").Value);
            if (element.Attributes("y1").Count() > 0)
                y1 = MyExtensions.ToFloat(element.Attribute("y1").Value);
            if (element.Attributes("x2").Count() > 0)
                x2 = MyExtensions.ToFloat(element.Attribute("x2").Value);
            if (element.Attributes("y2").Count() > 0)
                y2 = MyExtensions.ToFloat(element.Attribute("y2").Value);
            // Line endpoints map directly to slide coordinates with no scaling, so one SVG user
            // unit becomes one point.
            shape = slide.Shapes.AddLine(x1, y1, x2, y2);
            SetFillAndLine(shape, element);
            return shape;
        }
        /// <summary>
        /// 多边形
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        private static Shape ConvertToShapeFromPoly(Slide slide, XElement element)
        {
            // The name check here ignores case, unlike IsSuportedSvgElement.
            if (element.Name.LocalName.ToLower() != "polygon" && element.Name.LocalName.ToLower() != "polyline") throw new Exception("传入的不是多边形节点");
            XAttribute pointsAttr = element.Attribute("points");
            if (pointsAttr != null)
            {
                FreeformBuilder FreeformBu = null;
                Shape shape = null;
                float sx = 0f;
                float sY = 0f;
                float x = 0f;
                float y = 0f;

                string points = pointsAttr.Value;
                // Commas and spaces both separate numbers, and empty entries are dropped. Example:
                // "0,0 10,0 10,10" becomes six values.
                string[] vals = points.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                // An odd count of values throws. An empty points attribute has an even count of
                // zero and then fails when vals[0] is read.
                if (vals.Length % 2 != 0) throw new Exception("传入的节点信息不正确");
                sx = MyExtensions.ToFloat(vals[0]);
                sY = MyExtensions.ToFloat(vals[1]);
                // The first pair becomes the builder's starting node, and every later pair is
                // appended as a straight corner segment.
                FreeformBu = slide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingCorner, sx, sY);
                // i is advanced once inside the body and once by the loop, so each pass reads an x
                // and y pair. After the loop, x and y hold the last point.
                for (int i = 2; i < vals.Length; i++)
                {
                    x = MyExtensions.ToFloat(vals[i]);
                    i++;
                    y = MyExtensions.ToFloat(vals[i]);
                    FreeformBu.AddNodes(
                        Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                        Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                        x, y, 0, 0, 0, 0);
                }
                // ConvertToShape places the freeform on the slide. If there is only one pair, x
                // and y are still 0 when the closing test below runs.
                shape = FreeformBu.ConvertToShape();
                //如果是多边形，并且起点和终点坐标很近，就将终点移动到起点位置，方便本地使用
                if (element.Name.LocalName.ToLower() == "polygon"
                    && Math.Abs(sx - x) < 0.5
                    && Math.Abs(sY - y) < 0.5)
                {
                    // Inserting at index Count adds one more straight node after the current last
                    // node, placed at the start point. A polyline, or a polygon whose last point
                    // is 0.5 or more from the start, gets no such node.
                    shape.Nodes.Insert(shape.Nodes.Count,
                        Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                       Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                       sx, sY, 0, 0, 0, 0);
                }
                // Example: for points "0,0 10,0 10,10 0.2,0.1", the last point lies within 0.5 of
                // the start on both axes, so a node at 0,0 is appended.
                SetFillAndLine(shape, element);
                return shape;
            }
            else
            {
                throw new Exception("传入的节点不包含节点信息");
            }
        }

        /// <summary>
        /// Parses the d attribute into PowerPoint freeforms. Every M, and every Z, finishes the
        /// builder in use as a separate shape. Relative commands are resolved against the current
        /// point held in ox and oy. When there are two or more subpath shapes, they are merged into
        /// one through ShapeMethod.MergeShapesByXml. Arc commands are read and discarded.
        /// </summary>
        public static Shape ConvertToShapeFromPath(Slide slide, XElement element)
        {
            FreeformBuilder bu = null;
            Shape shape = null;
            List<Shape> shapes = new List<Shape>();
            // The element must have a d attribute; without one, Attribute returns null and reading
            // Value throws.
            string path = element.Attribute("d").Value;
            // A space goes before every minus sign, and spaces go around every command letter, so
            // a plain split can separate packed tokens. Example: "M10-5L20,3" becomes the tokens
            // M, 10, -5, L, 20 and 3.
            path = path.Replace("-", " -");
            path = path.Replace("M", " M ").Replace("m", " m ");
            path = path.Replace("L", " L ").Replace("l", " l ");
            path = path.Replace("H", " H ").Replace("h", " h ");
            path = path.Replace("V", " V ").Replace("v", " v ");
            path = path.Replace("C", " C ").Replace("c", " c ");
            path = path.Replace("S", " S ").Replace("s", " s ");
            path = path.Replace("Q", " Q ").Replace("q", " q ");
            path = path.Replace("T", " T ").Replace("t", " t ");
            path = path.Replace("A", " A ").Replace("a", " a ");
            path = path.Replace("Z", " Z ").Replace("z", " z ");
            // After this split, command letters and numbers alternate in arrPath, and the loop
            // walks them by index.
            string[] arrPath = path.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            // curSegType is the token being handled. lastSegType is the command that bare numbers
            // repeat and that S and T look back on for reflection.
            string curSegType = "";
            string lastSegType = "";

            double dblValue = 0;
            //得到起点坐标，用于计算调正闭合点的控制点
            float sx, sy;
            // sx and sy hold the start of the current subpath, which Z returns to.
            sx = sy = 0;

            //声明控制点，用与贝塞尔的创建
            float ctr2x = 0, ctr2y = 0, ctr3x = 0, ctr3y = 0;
            // x and y are the end point of the command being handled. ox and oy are copied from
            // them after each outer step and act as the base for the next relative command.
            float x = 0, y = 0;
            float ox = 0, oy = 0;//保存上一个终点
            // Each command case moves i past its own parameters, so the loop increment lands on
            // the next token.
            for (int i = 0; i < arrPath.Length; i++)
            {
                curSegType = arrPath[i];
                // The while loop lets the default branch run the switch again with the previous
                // command when it meets a bare number. Every other path leaves through the break
                // after the switch.
                while (true)
                {
                    switch (curSegType.ToUpper())
                    {
                        case "M":
                            // A new M while a builder is still open finishes that subpath unclosed
                            // and colours it before starting the next one.
                            if (bu != null)
                            {
                                shapes.Add(bu.ConvertToShape());
                                bu = null;
                                shape = shapes[shapes.Count - 1];
                                SetFillAndLine(shape, element);
                            }
                            x = (float)Convert.ToDouble(arrPath[i + 1]);
                            y = (float)Convert.ToDouble(arrPath[i + 2]);
                            // A lowercase m as the first token is taken as absolute, because the i
                            // > 1 test fails at the start of the string.
                            if (i > 1 && curSegType == "m")
                            {
                                x += ox;
                                y += oy;
                            }
                            sx = x;
                            sy = y;
                            bu = slide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x, y);


                            // Extra pairs after a moveto are line-tos, so M sets lastSegType to L,
                            // and m sets it to l. Example: "M 0 0 10 10" draws a line to 10,10.
                            lastSegType = curSegType == "m" ? "l" : "L";
                            // An M consumes two numbers. A missing number makes arrPath[i + 1] or
                            // arrPath[i + 2] throw IndexOutOfRangeException.
                            i += 2;
                            break;
                        case "L":
                            // Line segments need an open builder; a line-to with no M before it
                            // updates the current point and adds nothing.
                            x = (float)Convert.ToDouble(arrPath[i + 1]);
                            y = (float)Convert.ToDouble(arrPath[i + 2]);
                            if (curSegType == "l")
                            {
                                x += ox;
                                y += oy;
                            }
                            if (bu != null) bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                                Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                            lastSegType = curSegType;
                            i += 2;
                            break;
                        case "H":
                            x = (float)Convert.ToDouble(arrPath[i + 1]);
                            // A horizontal line keeps the current y. Only x is read, so i moves by
                            // one.
                            if (curSegType == "h") x += ox;
                            if (bu != null) bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                            Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                            lastSegType = curSegType;
                            i += 1;
                            break;
                        case "V":
                            // A vertical line keeps the current x from the last command.
                            y = (float)Convert.ToDouble(arrPath[i + 1]);
                            if (curSegType == "v") y += oy;
                            if (bu != null) bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                            Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                            lastSegType = curSegType;
                            i += 1;
                            break;
                        case "C":
                            //c 0,0 0,-9 5.5,-16.5 c 5.7,-7.7 13.1,-11.6 22.2,-11.7 c 7.1,0 13.9,2.9 20.5,8.7 c 3.7,3.2 7,6.9 10.1,10.9 c 0.3,0.5 0.6,0.8 1,1.2 c 0.4,-0.5 0.7,-0.9 1,-1.3 c 3.2,-4.2 6.6,-8 10.4,-11.3 c 6.6,-5.7 13.4,-8.6 20.5,-8.6 c 9.1,0.1 16.4,4 22.1,11.7 C 127,-26,128.7,-18,126.8,-9.3 C 125.2,-1.7 116.3,12.5 85,34.2 C 53.7,12.5 44.8,-1.7 43.2,-9.3 C 41.2,-17.9 42.8,-25.6 48.2,-32.9 C 53.8,-40.4 60.7,-44.3 68.8,-44.8 C 76,-45.2 82.8,-42.6 89.6,-37.1 C 92.7,-34.7 95.4,-32.1 97.8,-29.3 z
                            ctr2x = (float)Convert.ToDouble(arrPath[i + 1]);
                            ctr2y = (float)Convert.ToDouble(arrPath[i + 2]);
                            ctr3x = (float)Convert.ToDouble(arrPath[i + 3]);
                            ctr3y = (float)Convert.ToDouble(arrPath[i + 4]);
                            x = (float)Convert.ToDouble(arrPath[i + 5]);
                            y = (float)Convert.ToDouble(arrPath[i + 6]);
                            // For a relative c, all six numbers are offset by the same start
                            // point, because ox and oy do not change within a segment.
                            if (curSegType == "c")
                            {
                                ctr2x += ox;
                                ctr2y += oy;
                                ctr3x += ox;
                                ctr3y += oy;
                                x += ox;
                                y += oy;
                            }
                            // Each cubic becomes one curve segment, with the two control points
                            // followed by the end point.
                            if (bu != null)
                            {
                                bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve,
                                    Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                                    ctr2x, ctr2y, ctr3x, ctr3y, x, y);

                            }
                            lastSegType = curSegType;
                            i += 6;
                            break;
                        case "S":
                            //c 0,0 0,-9 5.5,-16.5 c 5.7,-7.7 13.1,-11.6 22.2,-11.7 c 7.1,0 13.9,2.9 20.5,8.7 c 3.7,3.2 7,6.9 10.1,10.9 c 0.3,0.5 0.6,0.8 1,1.2 c 0.4,-0.5 0.7,-0.9 1,-1.3 c 3.2,-4.2 6.6,-8 10.4,-11.3 c 6.6,-5.7 13.4,-8.6 20.5,-8.6 c 9.1,0.1 16.4,4 22.1,11.7 C 127,-26,128.7,-18,126.8,-9.3 C 125.2,-1.7 116.3,12.5 85,34.2 C 53.7,12.5 44.8,-1.7 43.2,-9.3 C 41.2,-17.9 42.8,-25.6 48.2,-32.9 C 53.8,-40.4 60.7,-44.3 68.8,-44.8 C 76,-45.2 82.8,-42.6 89.6,-37.1 C 92.7,-34.7 95.4,-32.1 97.8,-29.3 z
                            if (lastSegType.ToUpper() != "C"
                                && lastSegType.ToUpper() != "S")
                            {
                                // If the previous command was not a cubic, the first control point
                                // is the current point, as SVG defines for S.
                                ctr2x = x;
                                ctr2y = y;
                            }
                            else
                            {
                                // After C or S, the first control point reflects the previous
                                // second control point about the current point. Example: current
                                // point 10,10 and previous control 6,8 give 14,12. ctr3 is already
                                // absolute, because relative offsets were added when it was
                                // stored.
                                ctr2x = 2 * x - ctr3x;
                                ctr2y = 2 * y - ctr3y;
                            }
                            ctr3x = (float)Convert.ToDouble(arrPath[i + 1]);
                            ctr3y = (float)Convert.ToDouble(arrPath[i + 2]);
                            x = (float)Convert.ToDouble(arrPath[i + 3]);
                            y = (float)Convert.ToDouble(arrPath[i + 4]);
                            if (curSegType == "s")
                            {
                                ctr3x += ox;
                                ctr3y += oy;
                                x += ox;
                                y += oy;
                            }
                            if (bu != null)
                            {
                                bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve,
                                    Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                                    ctr2x, ctr2y, ctr3x, ctr3y, x, y);
                            }
                            lastSegType = curSegType;
                            i += 4;
                            break;
                        case "Q":
                            ctr2x = (float)Convert.ToDouble(arrPath[i + 1]);
                            ctr2y = (float)Convert.ToDouble(arrPath[i + 2]);
                            // A quadratic is passed to the builder as a cubic whose two control
                            // points are both the quadratic control point.
                            ctr3x = ctr2x;
                            ctr3y = ctr2y;
                            x = (float)Convert.ToDouble(arrPath[i + 3]);
                            y = (float)Convert.ToDouble(arrPath[i + 4]);
                            if (curSegType == "q")
                            {
                                ctr2x += ox;
                                ctr2y += oy;
                                ctr3x += ox;
                                ctr3y += oy;
                                x += ox;
                                y += oy;
                            }
                            if (bu != null)
                            {
                                bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve,
                                    Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                                    ctr2x, ctr2y, ctr3x, ctr3y, x, y);
                            }
                            lastSegType = curSegType;
                            i += 4;
                            break;
                        case "T":
                            // After anything other than Q or T, a T has no control point to
                            // reflect, and it is drawn as a straight line to its end point.
                            if (lastSegType.ToUpper() != "Q"
                                && lastSegType.ToUpper() != "T")
                            {
                                x = MyExtensions.ToFloat(arrPath[i + 1]);
                                y = MyExtensions.ToFloat(arrPath[i + 2]);
                                if (curSegType == "t")
                                {
                                    x += ox;
                                    y += oy;
                                }
                                if (bu != null) bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                                    Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                                    x, y, 0, 0, 0, 0);
                            }
                            else
                            {
                                // The reflection uses the old x, y and ctr3 before the new end
                                // point is read. Example: current point 20,0 and previous control
                                // 10,10 give a control of 30,-10, used for both cubic handles.
                                ctr2x = 2 * x - ctr3x;
                                ctr2y = 2 * y - ctr3y;
                                ctr3x = ctr2x;
                                ctr3y = ctr2y;
                                x = MyExtensions.ToFloat(arrPath[i + 1]);
                                y = MyExtensions.ToFloat(arrPath[i + 2]);
                                if (curSegType == "t")
                                {
                                    x += ox;
                                    y += oy;
                                }
                                if (bu != null) bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve,
                                    Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                                    ctr2x, ctr2y, ctr3x, ctr3y, x, y);
                            }
                            lastSegType = curSegType;
                            i += 2;
                            break;
                        // An arc's seven parameters are skipped and no node is added. x and y are
                        // unchanged, so the current point stays where the arc began.
                        case "A":
                            lastSegType = curSegType;
                            i += 7;
                            break;
                        case "Z":
                            //需要两点坐标完全重合，否则ConvertToShape()方法会出错
                            if (Math.Abs(sx - ox) > 1 || Math.Abs(sy - oy) > 1)
                            {
                                // This requires an open builder from an earlier M. A closing line
                                // is added only when the current point is more than 1 away from
                                // the subpath start on either axis.
                                bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                                   Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                                   sx, sy, 0, 0, 0, 0);
                            }
                            // Closing finishes the subpath as a shape, so a later command needs a
                            // new M before it draws anything.
                            shapes.Add(bu.ConvertToShape());
                            shape = shapes[shapes.Count - 1];
                            bu = null;
                            SetFillAndLine(shape, element);
                            // After Z, the current point returns to the subpath start, so a
                            // following relative m or l is measured from there.
                            x = sx;
                            y = sy;
                            break;
                        default:
                            // A token that is neither a known command nor a number is skipped. A
                            // number means the previous command repeats with new parameters.
                            if (!double.TryParse(curSegType, out dblValue))
                            {
                                break;
                            }
                            // Stepping i back makes the repeated command read its parameters from
                            // this number onward, because each case reads arrPath[i + 1] first.
                            i--;
                            curSegType = lastSegType;
                            continue;
                    }
                    break;
                }
                // The current point is updated once per outer step, after any repeats handled by
                // the while loop.
                ox = x;
                oy = y;
            }
            // A path that does not end in Z still becomes a shape, through this final conversion.
            if (bu != null)
            {
                shapes.Add(bu.ConvertToShape());
                bu = null;
                shape = shapes[shapes.Count - 1];
                SetFillAndLine(shape, element);
            }
            //合并路径
            SetFillAndLine(shape, element);
            // With two or more subpath shapes, they are merged. If MergeShapesByXml returns null,
            // the separate shapes stay on the slide and only the last one is returned.
            if (shapes.Count >= 2)
            {
                Shape mergedShape = ShapeMethod.MergeShapesByXml(slide, shapes, false);
                if (mergedShape != null)
                {
                    // The source shapes are deleted from last to first once the merged shape
                    // exists.
                    for (int i = shapes.Count - 1; i >= 0; i--) shapes[i].Delete();
                    shape = mergedShape;
                }
            }
            //根据偏移自动纠正首节点的位置
            float ctrFirst2x2 = (float)shape.Nodes[2].Points[1, 1];//第一个点的控制点
            float ctrFirst2y2 = (float)shape.Nodes[2].Points[1, 2];//第一个点的控制点
            // Node 2 is read, moved 0.01 to the right, and set back to the values read, so its
            // final coordinates equal the ones it started with. This needs a non-null shape with
            // at least two nodes.
            shape.Nodes.SetPosition(2,ctrFirst2x2 + 0.01f, ctrFirst2y2);
            shape.Nodes.SetPosition(2,ctrFirst2x2 , ctrFirst2y2);
            return shape;
        }

        /// <summary>
        /// A second path parser with the same tokenizing. Unlike ConvertToShapeFromPath, an M
        /// starts a new builder without finishing the open one, S never reflects, Z adds no closing
        /// line, and only the shape from the last Z is returned. Without any Z, the result is null.
        /// </summary>
        public static Shape ConvertToShapeFromPath_backup_1(Slide slide, XElement element)
        {
            FreeformBuilder bu = null;
            Shape shape = null;
            string path = element.Attribute("d").Value;
            path = path.Replace("-", " -");
            path = path.Replace("M", " M ").Replace("m", " m ");
            path = path.Replace("L", " L ").Replace("l", " l ");
            path = path.Replace("H", " H ").Replace("h", " h ");
            path = path.Replace("V", " V ").Replace("v", " v ");
            path = path.Replace("C", " C ").Replace("c", " c ");
            path = path.Replace("S", " S ").Replace("s", " s ");
            path = path.Replace("Q", " Q ").Replace("q", " q ");
            path = path.Replace("T", " T ").Replace("t", " t ");
            path = path.Replace("A", " A ").Replace("a", " a ");
            path = path.Replace("Z", " Z ").Replace("z", " z ");
            string[] arrPath = path.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            string curSegType = "";
            string lastSegType = "";

            double dblValue = 0;


            //声明控制点，用与贝塞尔的创建
            float ctr2x = 0, ctr2y = 0, ctr3x = 0, ctr3y = 0;
            float x = 0, y = 0;
            float ox = 0, oy = 0;
            for (int i = 0; i < arrPath.Length; i++)
            {
                curSegType = arrPath[i];
                while (true)
                {
                    switch (curSegType.ToUpper())
                    {
                        case "M":

                            // A relative m at index 0 is taken as absolute, as in
                            // ConvertToShapeFromPath, but lastSegType keeps M here, so bare
                            // numbers after it start new builders.
                            x = (float)Convert.ToDouble(arrPath[i + 1]);
                            y = (float)Convert.ToDouble(arrPath[i + 2]);
                            if (i > 1 && curSegType == "m")
                            {
                                x += ox;
                                y += oy;
                            }
                            bu = slide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x, y);
                            lastSegType = curSegType;
                            i += 2;
                            break;
                        case "L":
                            x = (float)Convert.ToDouble(arrPath[i + 1]);
                            y = (float)Convert.ToDouble(arrPath[i + 2]);
                            if (curSegType == "l")
                            {
                                x += ox;
                                y += oy;
                            }
                            if (bu != null) bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                                Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                            lastSegType = curSegType;
                            i += 2;
                            break;
                        case "H":
                            x = (float)Convert.ToDouble(arrPath[i + 1]);
                            if (curSegType == "h") x += ox;
                            // H and V call the builder with no null check, so they need an M
                            // earlier in the path.
                            bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                            Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                            lastSegType = curSegType;
                            i += 1;
                            break;
                        case "V":
                            y = (float)Convert.ToDouble(arrPath[i + 1]);
                            if (curSegType == "v") y += oy;
                            bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine,
                            Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                            lastSegType = curSegType;
                            i += 1;
                            break;
                        case "C":
                            //c 0,0 0,-9 5.5,-16.5 c 5.7,-7.7 13.1,-11.6 22.2,-11.7 c 7.1,0 13.9,2.9 20.5,8.7 c 3.7,3.2 7,6.9 10.1,10.9 c 0.3,0.5 0.6,0.8 1,1.2 c 0.4,-0.5 0.7,-0.9 1,-1.3 c 3.2,-4.2 6.6,-8 10.4,-11.3 c 6.6,-5.7 13.4,-8.6 20.5,-8.6 c 9.1,0.1 16.4,4 22.1,11.7 C 127,-26,128.7,-18,126.8,-9.3 C 125.2,-1.7 116.3,12.5 85,34.2 C 53.7,12.5 44.8,-1.7 43.2,-9.3 C 41.2,-17.9 42.8,-25.6 48.2,-32.9 C 53.8,-40.4 60.7,-44.3 68.8,-44.8 C 76,-45.2 82.8,-42.6 89.6,-37.1 C 92.7,-34.7 95.4,-32.1 97.8,-29.3 z
                            ctr2x = (float)Convert.ToDouble(arrPath[i + 1]);
                            ctr2y = (float)Convert.ToDouble(arrPath[i + 2]);
                            ctr3x = (float)Convert.ToDouble(arrPath[i + 3]);
                            ctr3y = (float)Convert.ToDouble(arrPath[i + 4]);
                            x = (float)Convert.ToDouble(arrPath[i + 5]);
                            y = (float)Convert.ToDouble(arrPath[i + 6]);
                            if (curSegType == "c")
                            {
                                ctr2x += ox;
                                ctr2y += oy;
                                ctr3x += ox;
                                ctr3y += oy;
                                x += ox;
                                y += oy;
                            }
                            if (bu != null)
                            {
                                bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve,
                                    Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                                    ctr2x, ctr2y, ctr3x, ctr3y, x, y);

                            }
                            lastSegType = curSegType;
                            i += 6;
                            break;
                        case "S":
                            //c 0,0 0,-9 5.5,-16.5 c 5.7,-7.7 13.1,-11.6 22.2,-11.7 c 7.1,0 13.9,2.9 20.5,8.7 c 3.7,3.2 7,6.9 10.1,10.9 c 0.3,0.5 0.6,0.8 1,1.2 c 0.4,-0.5 0.7,-0.9 1,-1.3 c 3.2,-4.2 6.6,-8 10.4,-11.3 c 6.6,-5.7 13.4,-8.6 20.5,-8.6 c 9.1,0.1 16.4,4 22.1,11.7 C 127,-26,128.7,-18,126.8,-9.3 C 125.2,-1.7 116.3,12.5 85,34.2 C 53.7,12.5 44.8,-1.7 43.2,-9.3 C 41.2,-17.9 42.8,-25.6 48.2,-32.9 C 53.8,-40.4 60.7,-44.3 68.8,-44.8 C 76,-45.2 82.8,-42.6 89.6,-37.1 C 92.7,-34.7 95.4,-32.1 97.8,-29.3 z
                            ctr2x = x;
                            ctr2y = y;
                            ctr3x = (float)Convert.ToDouble(arrPath[i + 1]);
                            ctr3y = (float)Convert.ToDouble(arrPath[i + 2]);
                            x = (float)Convert.ToDouble(arrPath[i + 3]);
                            y = (float)Convert.ToDouble(arrPath[i + 4]);
                            if (curSegType == "s")
                            {
                                ctr3x += ox;
                                ctr3y += oy;
                                x += ox;
                                y += oy;
                            }
                            if (bu != null)
                            {
                                bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve,
                                    Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                                    ctr2x, ctr2y, ctr3x, ctr3y, x, y);
                            }
                            lastSegType = curSegType;
                            i += 4;
                            break;
                        case "Q":
                            ctr2x = (float)Convert.ToDouble(arrPath[i + 1]);
                            ctr2y = (float)Convert.ToDouble(arrPath[i + 2]);
                            ctr3x = ctr2x;
                            ctr3y = ctr2y;
                            x = (float)Convert.ToDouble(arrPath[i + 3]);
                            y = (float)Convert.ToDouble(arrPath[i + 4]);
                            if (curSegType == "q")
                            {
                                ctr2x += ox;
                                ctr2y += oy;
                                ctr3x += ox;
                                ctr3y += oy;
                                x += ox;
                                y += oy;
                            }
                            if (bu != null)
                            {
                                bu.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve,
                                    Microsoft.Office.Core.MsoEditingType.msoEditingCorner,
                                    ctr2x, ctr2y, ctr3x, ctr3y, x, y);
                            }
                            lastSegType = curSegType;
                            i += 4;
                            break;
                        // T and A neither move i nor change lastSegType, so their numbers are then
                        // handled by the default branch as repeats of the command before them.
                        case "T":
                            break;
                        case "A":
                            break;
                        case "Z":
                            // Each Z overwrites shape, so with several closed subpaths only the
                            // last converted shape is returned. The earlier ones stay on the
                            // slide.
                            shape = bu.ConvertToShape();
                            SetFillAndLine(shape, element);
                            break;
                        default:
                            if (!double.TryParse(curSegType, out dblValue))
                            {
                                break;
                            }
                            i--;
                            curSegType = lastSegType;
                            continue;
                    }
                    break;
                }
                ox = x;
                oy = y;
            }
            // SetFillAndLine ignores a null shape, so a path without Z returns null without an
            // exception.
            SetFillAndLine(shape, element);
            return shape;
        }
        #endregion


        /// <summary>
        /// Styles a shape from SVG attributes. The outline starts hidden, and stroke or
        /// stroke-width turns it on. The element's parent must exist, because the loop reads
        /// parent.Name straight away.
        /// </summary>
        public static void SetFillAndLine(Shape shape, XElement element)
        {
            if (shape != null)
            {
                // Hiding the line first means a shape gets an outline only when some stroke or
                // stroke-width attribute is found.
                shape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                //先应用g节点级的属性，再由元素自身的属性覆盖
                XElement parent = element.Parent;
                // The walk goes outward through consecutive g ancestors and stops at the first
                // non-g ancestor. Each level overwrites the one before it, so an outer g's value
                // replaces an inner g's value for the same attribute.
                while (parent.Name.LocalName == "g")
                {
                    XAttribute fill = parent.Attribute("fill");
                    if (fill != null)
                    {
                        shape.Fill.ForeColor.RGB = MyConvert.HtmlColor2Rgb(fill.Value);
                    }
                    XAttribute stroke = parent.Attribute("stroke");
                    if (stroke != null)
                    {
                        shape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                        shape.Line.ForeColor.RGB = MyConvert.HtmlColor2Rgb(stroke.Value);
                    }
                    XAttribute strokeWidth = parent.Attribute("stroke-width");
                    if (strokeWidth != null)
                    {
                        shape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                        shape.Line.Weight = Convert.ToSingle(strokeWidth.Value);
                    }
                    parent = parent.Parent;
                }

                // The element's own attributes are applied last, so they override every g
                // ancestor.
                XAttribute fill2 = element.Attribute("fill");
                if (fill2 != null)
                {
                    shape.Fill.ForeColor.RGB = MyConvert.HtmlColor2Rgb(fill2.Value);
                }
                XAttribute stroke2 = element.Attribute("stroke");
                if (stroke2 != null)
                {
                    shape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                    shape.Line.ForeColor.RGB = MyConvert.HtmlColor2Rgb(stroke2.Value);
                }
                XAttribute strokeWidth2 = element.Attribute("stroke-width");
                if (strokeWidth2 != null)
                {
                    // The element's own stroke-width sets only the weight and does not make the
                    // line visible. Convert.ToSingle expects a plain number, so a value with a
                    // unit such as "2px" throws FormatException.
                    shape.Line.Weight = Convert.ToSingle(strokeWidth2.Value);
                }
            }
        }

        /// <summary>
        /// Copies x, y, width and height onto the shape where present; missing attributes leave the
        /// shape's current values. Values are parsed with Convert.ToSingle, so they must be plain
        /// numbers without units.
        /// </summary>
        public static void SetPositionAndSize(Shape shape, XElement ele)
        {
            if (ele.Attributes("x").Count() > 0)
            {
                shape.Left = Convert.ToSingle(ele.Attribute("x").Value);
            }
            if (ele.Attributes("y").Count() > 0)
            {
                shape.Top = Convert.ToSingle(ele.Attribute("y").Value);
            }
            if (ele.Attributes("width").Count() > 0)
            {
                shape.Width = Convert.ToSingle(ele.Attribute("width").Value);
            }
            if (ele.Attributes("height").Count() > 0)
            {
                shape.Height = Convert.ToSingle(ele.Attribute("height").Value);
            }
        }

        #region 导出到SVG文件

        /// <summary>
        /// 导出为Svg文件
        /// </summary>
        /// <param name="shapes"></param>
        /// <param name="fileFullname"></param>
        public static void ExportSVG(List<Shape> shapes, string fileFullname)
        {
            // The bounding box is widened by each shape's line weight and then by a 20-point
            // margin. Example: shapes with Left 100 and weight 2, and Left 50 and weight 0, give
            // min(98, 50) - 20 = 30. An empty list throws, because Min has no element to return.
            float minLeft = shapes.Select(s => s.Left - s.Line.Weight).Min() - 20;
            float minTop = shapes.Select(s => s.Top - s.Line.Weight).Min() - 20;
            // Width runs from minLeft to the rightmost edge plus its weight plus 20. Example: a
            // right edge of 300 with weight 2 and minLeft 30 gives 302 + 20 - 30 = 292.
            float width = shapes.Select(s => s.Left + s.Width + s.Line.Weight).Max() + 20 - minLeft;
            float height = shapes.Select(s => s.Top + s.Height + s.Line.Weight).Max() + 20 - minTop;

            XDocument xDoc = new XDocument(
                new XDeclaration("1.0", "utf-8", null));
            //创建svg元素
            XNamespace ns = "http://www.w3.org/2000/svg";
            // The svg root gets the truncated width and height and no viewBox, so SVG user units
            // match PowerPoint points.
            XElement svgElement = new XElement(ns + "svg");
            svgElement.Add(new XAttribute("width", ((int)width).ToString()));
            svgElement.Add(new XAttribute("height", ((int)height).ToString()));
            svgElement.Add(new XAttribute("version", "1.1"));
            xDoc.Add(svgElement);

            // Top-level autoshapes and freeforms are written directly. Groups become a g element,
            // and any other shape type, including plain lines, is skipped.
            foreach (Shape shape in shapes)
            {
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
             || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)
                {
                    AppendToSvgElement(minLeft, minTop, ns, svgElement, shape);

                }
                else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    // Only autoshapes and freeforms inside a group are kept, and they use the same
                    // minLeft and minTop origin as top-level shapes.
                    List<Shape> shapesInGroup = shape.GroupItems.ToList(1)
                      .Where(s => s.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                      || s.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform).ToList();
                    XElement svgGroupNode = new XElement(ns + "g");
                    svgElement.Add(svgGroupNode);

                    shapesInGroup.ForEach(s =>
                    {
                        AppendToSvgElement(minLeft, minTop, ns, svgGroupNode, s);

                    });
                }
            }

            xDoc.Save(fileFullname);
        }
        /// <summary>
        /// Appends one path element for a shape, with its nodes shifted by baseX and baseY so the
        /// output starts near the document origin.
        /// </summary>
        private static void AppendToSvgElement(float baseX, float baseY,XNamespace ns, XElement svgRoot, Shape shape)
        {
            // A line passes this first check but not the next one, so it adds nothing.
            if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape
                 && shape.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform
                && shape.Type != Microsoft.Office.Core.MsoShapeType.msoLine) { return; }
            else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)
            {
                // The node list comes from the shape's XML through PpXml. Each node carries
                // coordinates and a MelviniaSegmentType that GetSvgPath reads.
                List<MelviniaShapeNode> melviniaShapeNodes = PpXml.GetMelviniaShapeNodes(shape);
                melviniaShapeNodes.ForEach(n =>
                {
                    // Subtracting the shared origin keeps shapes in the same positions relative to
                    // each other. Example: a node at x 130 with baseX 30 is written at 100.
                    n.X -= baseX;
                    n.Y -= baseY;
                });

                // The d string is built only from the shifted nodes, and the shape's own Left and
                // Top are not read again.
                string path = GetSvgPath(melviniaShapeNodes);
                //添加路径元素
                XElement pathElement = new XElement(ns + "path");
                pathElement.Add(new XAttribute("d", path));
                // Fill and stroke colours are written only when they are visible on the shape; a
                // hidden fill is written as "none", because SVG fills a path black by default.
                if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    // The colour string comes from MyConvert.RGB2HTML applied to the fill's
                    // foreground RGB value.
                    pathElement.Add(new XAttribute("fill", MyConvert.RGB2HTML(shape.Fill.ForeColor.RGB)));
                }
                else pathElement.Add(new XAttribute("fill", "none"));
                // When the outline is hidden, no stroke attributes are written, so the path has no
                // stroke.
                if (shape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    pathElement.Add(new XAttribute("stroke", MyConvert.RGB2HTML(shape.Line.ForeColor.RGB)));
                    pathElement.Add(new XAttribute("stroke-width", shape.Line.Weight.ToStr3()));
                }
                svgRoot.Add(pathElement);
            }
        }

        /// <summary>
        /// 利用路径五个点的位置信息，获得SVG的path 属性
        /// </summary>
        /// <param name="pathNodes"></param>
        /// <returns></returns>
        public static string GetSvgPath(List<MelviniaShapeNode> pathNodes)
        {
            // Turns a node list into an SVG path d string. Each node adds one command, except
            // Control, which uses itself and the next two nodes as one cubic.
            StringBuilder sb = new StringBuilder();
            double ctrl1X, ctrl1Y, ctrl2X, ctrl2Y, endX, endY;
            ctrl1X = ctrl1Y = ctrl2X = ctrl2Y = endX = endY = 0;

            for (int i = 0; i < pathNodes.Count; i++)
            {
                // Node types with no case here add nothing to the path.
                switch (pathNodes[i].MelviniaSegmentType)
                {
                    case MelviniaSegmentType.MoveTo:
                        sb.AppendFormat("M {0} {1} "
                            , pathNodes[i].X
                            , pathNodes[i].Y);
                        break;
                    case MelviniaSegmentType.Line:
                    case MelviniaSegmentType.Eed:
                        sb.AppendFormat("L {0} {1} "
                            , pathNodes[i].X
                            , pathNodes[i].Y);
                        break;
                    // A Close node draws a line to its own position and then ends the subpath.
                    case MelviniaSegmentType.Close:
                        sb.AppendFormat("L {0} {1} Z "
                            , pathNodes[i].X
                            , pathNodes[i].Y);
                        break;
                    // A Control node must be followed by at least two more nodes, or pathNodes[i +
                    // 2] throws ArgumentOutOfRangeException.
                    case MelviniaSegmentType.Control:
                        ctrl1X = pathNodes[i].X;
                        ctrl1Y = pathNodes[i].Y;

                        ctrl2X = pathNodes[i + 1].X;
                        ctrl2Y = pathNodes[i + 1].Y;

                        endX = pathNodes[i + 2].X;
                        endY = pathNodes[i + 2].Y;

                        sb.AppendFormat("C {0} {1} {2} {3} {4} {5} "
                         , ctrl1X
                         , ctrl1Y
                         , ctrl2X
                         , ctrl2Y
                         , endX
                         , endY);

                        // i moves to the cubic's end node; the loop increment then moves past it.
                        // If that end node is a Close node, Z is appended here, because its own
                        // case is never reached.
                        i = i + 2;
                        if (pathNodes[i].MelviniaSegmentType == MelviniaSegmentType.Close)
                            sb.AppendFormat(" Z");
                        break;
                }

            }
            // The result ends with a trailing space, and numbers are formatted with the current
            // culture.
            return sb.ToString();
        }
        #endregion


    }
}
