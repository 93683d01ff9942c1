/*
 * Extension methods over PowerPoint interop shapes: walking and copying 1-based COM shape
 * collections into 0-based lists, selecting, grouping, merging and deleting list members, turning
 * shapes into freeforms, clearing text margins, copying font names, placing nodes on rotated or
 * flipped shapes, and reading a line's join and cap style from the shape's XML. Grouping and list
 * merging build a selection with Select, where the first call replaces the selection and the rest
 * append to it, then act on ActiveWindow.Selection. They therefore change what the user has
 * selected and depend on the active window. Merging runs only when PowerPoint reports version 15
 * or later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;
using System.IO.Compression;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Ionic;

using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Microsoft.Office.Core;
using System.Xml.Linq;
using System.Collections;
using MiriRen._02BLL;
using System.Xml.XPath;

namespace MiriRen
{
    /// <summary>
    /// 所有pp扩展
    /// </summary>
    public static class PpExtensions
    {
        /// <summary>
        /// 对形状集合执行操作
        /// </summary> 　
        public static void Foreach(this ShapeRange shaperange, Action<Shape> act, int startIndex = 1, int endIndex = 0)
        {
            //生成列表
            try
            {
                //获取长度
                if (endIndex == 0) endIndex = shaperange.Count;
                //执行循环
                for (int i = startIndex; i <= endIndex; i++)
                {
                    // COM shape collections are 1-based, so the default range 1..Count covers
                    // every shape; an endIndex of 0 means "up to the last shape", so a range
                    // cannot be made to end at 0.
                    act(shaperange[i]);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 对形状集合执行操作
        /// </summary> 　
        public static void Foreach(this Shapes shapes, Action<Shape> act, int startIndex = 1, int endIndex = 0)
        {
            //生成列表
            try
            {
                //获取长度
                if (endIndex == 0) endIndex = shapes.Count;
                //执行循环
                for (int i = startIndex; i <= endIndex; i++)
                {
                    // Same 1-based walk as the ShapeRange overload; on an empty collection
                    // endIndex becomes 0 and the loop does not run.
                    act(shapes[i]);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 对List形状集合执行反向操作
        /// </summary> 　
        public static void Foreach2(this List<Shape> shapes, Action<Shape> act, int endIndex = 0, int startIndex = 0)
        {
            //生成列表
            try
            {
                //获取长度
                if (endIndex == 0) endIndex = shapes.Count - 1;
                //执行循环
                for (int i = endIndex; i >= startIndex; i--)
                {
                    // Walks the 0-based list from last to first; with the defaults on an empty
                    // list endIndex becomes -1 and the loop does not run.
                    act(shapes[i]);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 转换为list
        /// </summary> 　
        public static List<Shape> ToList(this ShapeRange shaperange, int startIndex = 1, int endIndex = 0)
        {
            //生成列表
            if (endIndex == 0) endIndex = shaperange.Count;
            // The result is 0-based while the source is 1-based, so shaperange[1] ends up at
            // shapes[0]; for example startIndex 2 and endIndex 4 yield three shapes.
            List<Shape> shapes = new List<Shape>();
            for (int i = startIndex; i <= endIndex; i++)
            {
                shapes.Add(shaperange[i]);
            }
            return shapes;
        }
        /// <summary>
        /// 转换为list
        /// </summary> 　
        public static List<Shape> ToList(this GroupShapes group, int startIndex = 1, int endIndex = 0)
        {
            //生成列表
            if (endIndex == 0) endIndex = group.Count;
            // Copies the members of a group into a 0-based list over the same inclusive 1-based
            // range as the ShapeRange overload.
            List<Shape> shapes = new List<Shape>();
            for (int i = startIndex; i <= endIndex; i++)
            {
                shapes.Add(group[i]);
            }
            return shapes;
        }
        /// <summary>
        /// 合并
        /// </summary>
        public static Shape Group(this List<Shape> shapes)
        {
            // The application is fetched before the count checks, although only the grouping
            // branch uses it.
            var app = Globals.ThisAddIn.Application;
            // An empty list throws, and a single shape is returned as it is, because grouping
            // needs at least two shapes.
            if (shapes.Count == 0) throw new Exception("传入的形状列表不包含任何对象");
            else if (shapes.Count == 1) return shapes[0];
            else
            {
                // msoTrue replaces the current selection with the first shape, and each msoFalse
                // call below appends one more, so the selection holds exactly the list's shapes.
                shapes[0].Select(Office.MsoTriState.msoTrue);
                for (int i = 1; i < shapes.Count; i++)
                {
                    shapes[i].Select(Office.MsoTriState.msoFalse);
                }
                // The group is made from the window's selection rather than the list, so the
                // preceding selection steps must not be reordered or skipped.
                return app.ActiveWindow.Selection.ShapeRange.Group();
            }
        }
        /// <summary>
        /// Selects every shape in the list; replaced only decides whether the first shape replaces
        /// the existing selection (msoTrue) or is added to it (msoFalse).
        /// </summary>
        public static void Select2(this List<Shape> shapes, Office.MsoTriState replaced = Office.MsoTriState.msoTrue)
        {
            if (shapes.Count > 0)
            {
                shapes[0].Select(replaced);
                // The remaining shapes are always appended, whatever value replaced has.
                if (shapes.Count > 1)
                {
                    for (int i = 1; i < shapes.Count; i++)
                    {
                        shapes[i].Select(Office.MsoTriState.msoFalse);
                    }
                }
            }
        }
        /// <summary>
        /// Adds every shape to the current selection without clearing it first.
        /// </summary>
        public static void SelectAppend(this List<Shape> shapes)
        {
            for (int i = 0; i < shapes.Count; i++)
            {
                shapes[i].Select(Office.MsoTriState.msoFalse);
            }
        }
        /// <summary>
        /// Deletes from the end so that RemoveAt does not shift the indices still to be visited.
        /// </summary>
        public static void Delete(this List<Shape> shapes)
        {
            for (int i = shapes.Count - 1; i >= 0; i--)
            {
                try
                {
                    // A shape that fails to delete throws before RemoveAt, so it stays in the list
                    // while the loop moves on to the next shape.
                    shapes[i].Delete();
                    shapes.RemoveAt(i);
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// 将形状转换为自由多边形
        /// </summary>
        /// <param name="editSource">是否直接编辑源形状</param>
        /// <param name="deleteSource">是否删除源形状</param>
        public static Shape ConvertToFreeform(this Shape autoshape,bool editSource=true,bool deleteSource=false)
        {
            // Stays null only on paths that return earlier; each branch below assigns it.
            Shape shp = null;
            //当本身就是直线时，转换为自由多边形
            if (autoshape.Type == MsoShapeType.msoLine)
            {
                // A line is rebuilt as a new two-point freeform on the slide shown in the active
                // window, so the source line itself is not edited in this branch.
                Slide currentSlide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;

                // The first row of the array is used as the start point and the second as the end
                // point, each as an x, y pair.
                float[,] points = ShapeMethod.GetMsoLinePoints(autoshape);
                FreeformBuilder f_builder = currentSlide.Shapes.BuildFreeform(MsoEditingType.msoEditingAuto, points[0, 0], points[0, 1]);
                f_builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, points[1, 0], points[1, 1], 0f, 0f, 0f, 0f);
                shp = f_builder.ConvertToShape();
            }
            // Any other shape that is not an autoshape cannot be converted: nothing is returned.
            else if (autoshape.Type != MsoShapeType.msoAutoShape)
            {
                // Shapes that are neither lines nor autoshapes show a message and return null,
                // skipping the naming, z-order and delete steps.
                System.Windows.Forms.MessageBox.Show("ConvertToFreeform 过程中出错");
                return null;
            }
            else
            {
                // Duplicate returns a ShapeRange, hence the [1]; when editSource is false, the
                // source stays untouched and the copy is converted.
                shp = editSource ? autoshape : autoshape.Duplicate()[1];
                // Copying Left and Top places a duplicate exactly over the source; when shp is the
                // source itself these assignments change nothing.
                shp.Left = autoshape.Left;
                shp.Top = autoshape.Top;
                // ShapeNodes.Insert adds the new node after node 1, so it becomes node 2, and the
                // next line deletes it again; the node count ends where it began.
                shp.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0f, 0f, 0f, 0f, 0f, 0f);
                shp.Nodes.Delete(2);
            }
            // Applies only when a new shape was produced, either the freeform built from a line or
            // the duplicate.
            if (!editSource)
            {
                // The new shape takes the source's name, so a lookup by name can find either
                // shape.
                shp.Name = autoshape.Name;
                //以最小的层级放于源流程形状的下一层
                while (shp.ZOrderPosition> autoshape.ZOrderPosition)
                {
                    // Each step swaps the new shape with the one just below it; for example, with
                    // the new shape at 5 and the source at 3, two steps leave the new shape at 3
                    // and the source at 4, directly above it.
                    shp.ZOrder(MsoZOrderCmd.msoSendBackward);
                }
            }
            if (deleteSource)
            {
                // Runs after the z-order loop, which reads the source's position.
                autoshape.Delete();
            }
            return shp;
        }
        /// <summary>
        /// 清除形状的边距
        /// </summary>
        public static void NoMargin(this Shape shape)
        {
            // Shapes without a text frame are left unchanged.
            if (shape.HasTextFrame == MsoTriState.msoTrue)
            {
                shape.TextFrame2.MarginBottom = 0;
                shape.TextFrame2.MarginLeft = 0;
                shape.TextFrame2.MarginRight = 0;
                shape.TextFrame2.MarginTop = 0;
            }
        }
        /// <summary>
        /// 将形状的文本设置为与输入的字体相同
        /// </summary> 　　
        public static void EnSameFontName(this Shape shape, Font2 font2)
        {
            // Only the name properties are copied, applied to the whole text range, so size,
            // colour and style stay as they were.
            if (shape.HasTextFrame == MsoTriState.msoTrue)
            {
                Font2 fnt2 = shape.TextFrame2.TextRange.Font;
                //设置形状的项目符号集字体为输入字体
                fnt2.Name = font2.Name;
                fnt2.NameAscii = font2.NameAscii;
                fnt2.NameComplexScript = font2.NameComplexScript;
                fnt2.NameFarEast = font2.NameFarEast;
                fnt2.NameOther = font2.NameOther;
            }
        }
        /// <summary>
        /// 对于ShapeRange的MergeShapes()方法的扩展。
        /// 仅在PowerPoint版本不低于15时执行合并
        /// </summary>　　
        public static bool MergeShapesEx(this ShapeRange shaperange, MsoMergeCmd cmd, Shape PrimaryShape = null)
        {
            // Returns false without touching the shapes when the reported version is below 15, so
            // callers can tell whether a merge took place.
            int pptver = MyAssembly.PowerPointVersion();
            if (pptver >= 15)
            { 
                shaperange.MergeShapes(cmd, PrimaryShape);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 对于ShapeRange的MergeShapes()方法的扩展。
        /// 以列表中的第一个形状为主形状进行合并
        /// </summary>　　
        /// <returns>返回合并后的形状</returns>
        public static Shape MergeShapesEx(this List<Shape> shapes, MsoMergeCmd cmd)
        {
            // Like the ShapeRange overload, this merges from version 15 on; older versions and a
            // list with fewer than two shapes return null.
            if (MyAssembly.PowerPointVersion() < 15 || shapes.Count < 2) return null;
            else
            {
                // Stays null when the window's selection is not of shapes after the selection
                // steps.
                Shape shp_merge = null;
                //选择最开始的形状shp0，作为参照
                shapes[0].Select(MsoTriState.msoTrue);
                //将其它形状移到最顶层，并追加选择这些形状
                for (int i = 1; i < shapes.Count; i++)
                {
                    // Bringing every other shape to the front leaves shapes[0] below all of them,
                    // so removing them cannot change shapes[0]'s z-order index.
                    shapes[i].ZOrder(MsoZOrderCmd.msoBringToFront);
                    shapes[i].Select(MsoTriState.msoFalse);
                }
                // The merge acts on the window's selection that was just built, not on the list
                // directly.
                var selection = MyAssembly.App.ActiveWindow.Selection;
                //当选择的是形状时
                if (selection.Type == PpSelectionType.ppSelectionShapes)
                {
                    Slide currentSlide = MyAssembly.App.ActiveWindow.View.Slide;
                    //mergeshape过程
                    var index0 = shapes[0].ZOrderPosition;//记住shp0的位置
                    var shprg = selection.ShapeRange;
                    shprg.MergeShapes(cmd, shapes[0]);
                    // The merged result is read from the slide's shape collection at shapes[0]'s
                    // old z-order index; for example, if shapes[0] was at 2 and the others were
                    // raised to 7 and 8, the result is taken from Shapes[2].
                    shp_merge = currentSlide.Shapes[index0];//返回索引为index0的图形
                }
                return shp_merge;
            }
        }

        /// <summary>
        ///返回节点的位置（在slide坐标系下）
        /// </summary>　　
        public static FloatPoint ShapeNodePoint(this Shape shape, int index,float cx,float cy)
        {
            // Points is a 1-based two-dimensional array whose first row holds the node's x and y.
            float x = shape.Nodes[index].Points[1, 1];
            float y = shape.Nodes[index].Points[1, 2];
            return new FloatPoint(x,y);
        }
        /// <summary>
        ///返回形状节点的位置（System.Drawing.PointF类型，在slide坐标系下）
        /// </summary>　　
        public static PointF Point2(this ShapeNode node)
        {
            // Reads the first point of the node as a PointF, using the same layout as
            // ShapeNodePoint.
            float x = node.Points[1, 1];
            float y = node.Points[1, 2];
            return new PointF(x, y);
        }
        /// <summary>
        /// 设置节点旋转后的位置
        /// </summary> 　　
        public static void SetPosition2(this ShapeNodes nodes,int index,float x,float y)
        {
            // Centre of the shape's bounding box, the pivot used for rotation and flipping.
            var shape = nodes.Parent as Shape;
            float cx = shape.Left + shape.Width / 2;
            float cy = shape.Top + shape.Height / 2;
            if (shape.Rotation !=0)
            {
                // When the shape is rotated, the target point is re-expressed as an angle and
                // distance about the centre, and the shape's rotation is subtracted from the
                // angle, so the point is turned back by that rotation.
                var angle = YHMath.Angle(cx, cy, x, y);
                var dis = Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy));
                var point_t = YHMath.GetPoint(cx, cy, angle - shape.Rotation, dis);
                x = point_t.X;
                y = point_t.Y;
            }
            // Mirrors the coordinate across the centre: x becomes 2*cx - x, so with cx 100 an x of
            // 120 becomes 80.
            if (shape.HorizontalFlip == MsoTriState.msoTrue) x += (cx - x) * 2;
            if (shape.VerticalFlip == MsoTriState.msoTrue) y += (cy - y) * 2;

            // Rotation is undone before flipping, so swapping these steps would give a different
            // point on a shape that is both rotated and flipped.
            shape.Nodes.SetPosition(index, x, y);
        }
        /// <summary>
        /// 获取线条的JoinStyle
        /// </summary>
        public static YHLineJoinStyle JoinStyle(this LineFormat line )
        {
            // Miter is the result when the parent is not a Shape, when no matching element is
            // found, or when reading the XML fails.
            YHLineJoinStyle ee = YHLineJoinStyle.Miter;
            var shp = line.Parent as Microsoft.Office.Interop.PowerPoint.Shape;
            if (shp == null) return ee;
            else
            {
                try
                {
                    var xml = PpXml.SpXElement(shp);
                    // Every descendant element name of the shape's XML is lower-cased and
                    // collected, so the checks below match elements anywhere in the shape.
                    List<string> en_Names = xml.Descendants().Select(n => n.Name.LocalName.ToLower()).ToList();
                    // If more than one name is present, miter takes precedence over bevel and
                    // bevel over round.
                    if (en_Names.Contains("miter")) ee = YHLineJoinStyle.Miter;
                    else if (en_Names.Contains("bevel")) ee = YHLineJoinStyle.Bevel;
                    else if (en_Names.Contains("round")) ee = YHLineJoinStyle.Round;
                }
                catch(Exception ex)
                {
                    string er = ex.Message + Environment.NewLine + ex.StackTrace;
                    // Failures are logged and the default is returned instead of throwing.
                    Logger.Instance.Error(er, null);
                }

                return ee;

            }
        }
        /// <summary>
        /// 获取线条的 CapStyle
        /// </summary>
        public static YHLineCapStyle CapStyle(this LineFormat line)
        {
            // Flat is the result when the parent is not a Shape, when no ln element or cap
            // attribute exists, or when the value is none of rnd, sq and flat.
            YHLineCapStyle ee = YHLineCapStyle.msoLineCapFlat;
            var shp = line.Parent as Microsoft.Office.Interop.PowerPoint.Shape;
            if (shp == null) return ee;
            else
            {
                try
                {
                    var xml = PpXml.SpXElement(shp);
                    List<string> en_Names = xml.Descendants().Select(n => n.Name.LocalName.ToLower()).ToList();
                    if (en_Names.Contains("ln"))
                    {
                        // Only the first ln element in document order is examined.
                        XElement en_ln = xml.Descendants().Where(n => n.Name.LocalName.ToLower() == "ln").ToList()[0];
                        IEnumerable<XAttribute> en_att = en_ln.Attributes();
                        List<string> en_attList = en_att.Select(a => a.Name.LocalName).ToList();
                        if (en_attList.Contains("cap"))
                        {
                            // The cap attribute is looked up by its unqualified name, matching the
                            // local-name check above.
                            string capString = en_ln.Attribute("cap").Value;
                            // The comparisons are exact and case-sensitive, unlike the lower-cased
                            // element-name match.
                            if (capString== "rnd") ee = YHLineCapStyle.msoLineCapRound;
                            else if (capString == "sq") ee = YHLineCapStyle.msoLineCapSquare;
                            else if (capString == "flat") ee = YHLineCapStyle.msoLineCapFlat;
                        }
                    }
                }
                catch (Exception ex)
                {
                    string er = ex.Message + Environment.NewLine + ex.StackTrace;
                    // Errors are logged the same way as in JoinStyle, and the default cap is
                    // returned.
                    Logger.Instance.Error(er, null);
                }

                return ee;
            }
        }
        
    }
}
