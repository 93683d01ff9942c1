/*
 * Applies a chosen line cap and line join to PowerPoint shapes, and builds a Bézier path from an
 * arc shape. For the line style, the shapes are selected and copied, and the shape XML inside the
 * clipboard's zip payload is rewritten so that each sp's ln carries the cap and join. The result
 * is pasted back as temporary copies, whose formatting is picked up and applied onto the originals
 * before the copies are deleted. For the arc, a freeform copy is made and its pathLst path
 * elements are passed to a fill parser or a line parser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing.Drawing2D;


using Ionic.Zip;

using System.Xml.Linq;
namespace MiriRen
{
    /// <summary>
    /// 画线方法
    /// </summary>
    public static partial class ShapeMethod
    {
        /// <summary>
        /// 设置形状的线条样式
        /// </summary>
        public static void GetLineStyleShape(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, MsoLineCapStyle capStyle, MsoLineJoinStyle joinStyle)
        {
            //先保存当前页面
            Microsoft.Office.Interop.PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            //当前选中的第一个图形
            shapes[0].Select(MsoTriState.msoTrue);
            //取消选中其他的
            for (int i = 1; i < shapes.Count; i++)
            {
                // Passing msoFalse as Replace adds each shape to the selection started by
                // shapes[0], so all shapes end up selected for the copy.
                shapes[i].Select(MsoTriState.msoFalse);
            }

            List<Microsoft.Office.Interop.PowerPoint.Shape> tshapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            Microsoft.Office.Interop.PowerPoint.Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            sel.Copy();
            Clipboard.Clear();
            sel.Copy();
            // Groups are swapped for their members; walking backwards keeps RemoveAt(i) from
            // shifting indices not yet visited, and appended members lie past i so they are not
            // revisited.
            for (int i = shapes.Count - 1; i >= 0; i--)
            {
                if (shapes[i].Type == MsoShapeType.msoGroup)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape subshape in shapes[i].GroupItems)
                    {
                        shapes.Add(subshape);
                    }
                    shapes.RemoveAt(i);
                }
            }
            //形状名字前缀
            string capstring = "";
            //后缀
            string joinstring = "";
            // A cap value other than these three leaves capstring empty, unlike the join, which
            // falls back to miter.
            switch (capStyle)
            {
                case MsoLineCapStyle.msoLineCapFlat:
                    capstring = "flat";
                    break;
                case MsoLineCapStyle.msoLineCapRound:
                    capstring = "rnd";
                    break;
                case MsoLineCapStyle.msoLineCapSquare:
                    capstring = "sq";
                    break;
            }
            switch (joinStyle)
            {
                case MsoLineJoinStyle.msoLineJoinBevel:
                    joinstring = "bevel";
                    break;
                case MsoLineJoinStyle.msoLineJoinMiter:
                    joinstring = "miter";
                    break;
                case MsoLineJoinStyle.msoLineJoinRound:
                    joinstring = "round";
                    break;
                default:
                    joinstring = "miter";
                    break;
            }
            // The clipboard payload in this format is read as a zip archive whose shape XML entry
            // is extracted into ms2.
            using (MemoryStream ms = Clipboard.GetData(PpXml.ShapeClipboardFormat) as System.IO.MemoryStream) //剪切板上是纯形状，不含任何文字`
            using (MemoryStream ms2 = new MemoryStream())
            using (MemoryStream ms3 = new MemoryStream())
            using (MemoryStream ms4 = new MemoryStream())
            {
                ms.Seek(0, SeekOrigin.Begin);
                ZipFile zp = Ionic.Zip.ZipFile.Read(ms);
                ZipEntry ppEntry = zp[PpXml.ShapeFilename];
                ppEntry.Extract(ms2);//解压后的数据写入ms2流
                ms2.Seek(0, SeekOrigin.Begin);

                //处理形状的xml，设置ln节点
                XNamespace a = PpXml.XNamespaceA;
                XDocument shapexml = XDocument.Load(ms2);
                // Collects every element named sp at any depth in document order, ignoring
                // namespace; element j is matched to shapes[j] by position below.
                List<XElement> nodelist = (from n in shapexml.Descendants() where n.Name.LocalName == "sp" select n).ToList();


                for (int j = 0; j < nodelist.Count; j++)
                {
                    XElement curr_sp = nodelist[j];
                    // Takes the first spPr under the sp; an sp without one makes the [0] index
                    // throw.
                    XElement spPr = (from n in curr_sp.Descendants() where n.Name.LocalName == "spPr" select n).ToList()[0];
                    IEnumerable<XElement> lnquery = from n in spPr.Elements() where n.Name.LocalName == "ln" select n;
                    // An existing ln is edited in place; a new one lives in namespace a and is
                    // attached only at the end of the loop body.
                    XElement ln = lnquery.Count() == 0 ? new XElement(a + "ln") : lnquery.ToList()[0];
                    var secondechere = from att in ln.Attributes() where att.Name.LocalName == "w" select att;

                    // An existing width is kept; otherwise the shape's Line.Weight in points is
                    // written as EMU text.
                    if (secondechere.Count() == 0)//如果不存在线宽的属性，则添加
                    {
                        //添加线宽属性为当前形状的磅数
                        string value = MiriRen._02BLL.MyConvert.Float2EMU(shapes[j].Line.Weight);

                        ln.Add(new XAttribute("w", value));
                    }

                    var capq = from att in ln.Attributes() where att.Name.LocalName == "cap" select att;
                    // The cap attribute is added when absent and overwritten when present.
                    if (capq.Count() == 0) ln.Add(new XAttribute("cap", capstring));
                    else
                    {
                        capq.ToList()[0].Value = capstring;
                    }
                    // All child nodes of ln are dropped, then a single join element is added, e.g.
                    // Bevel gives an empty a:bevel element.
                    ln.RemoveNodes();
                    ln.Add(new XElement(a + joinstring));
                    // lnquery is re-evaluated against spPr here, so it still counts zero only when
                    // ln was newly created.
                    if (lnquery.Count() == 0) spPr.Add(ln);

                }
                // The edited XML goes to ms3, which is rewound so UpdateEntry reads it from the
                // start.
                shapexml.Save(ms3);
                ms3.Flush();
                ms3.Seek(0, SeekOrigin.Begin);

                //将  ms3中的数据写入zpEntry中
                zp.UpdateEntry(PpXml.ShapeFilename, ms3);
                //将zp保存到流中
                zp.Save(ms4);
                ms4.Flush();
                ms4.Seek(0, SeekOrigin.Begin);
                // The rebuilt zip replaces the clipboard data under the same format.
                Clipboard.SetData(PpXml.ShapeClipboardFormat, ms4);//将新的xml放入剪切板中

                // The paste creates temporary copies that carry the new caps and joins.
                Microsoft.Office.Interop.PowerPoint.ShapeRange rgs = slide.Shapes.Paste();//复制后，添加到该页幻灯片中
                foreach (Microsoft.Office.Interop.PowerPoint.Shape tshape in rgs)
                {
                    tshapes.Add(tshape);
                }
                //与 shapes 相同的方式展开组合形状
                for (int i = tshapes.Count - 1; i >= 0; i--)
                {
                    if (tshapes[i].Type == MsoShapeType.msoGroup)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape subshape in tshapes[i].GroupItems)
                        {
                            tshapes.Add(subshape);
                        }
                        tshapes.RemoveAt(i);
                    }
                }
                // PickUp copies each pasted shape's formatting and Apply puts it on the matching
                // original; this relies on tshapes being expanded in the same order as shapes.
                for (int i = 0; i < shapes.Count; i++)
                {
                    tshapes[i].PickUp();
                    shapes[i].Apply();
                }
                // Only the temporary pasted shapes are removed; the originals keep their new
                // formatting.
                rgs.Delete();//将删除复制出来的形状
            }
        }


        /// <summary>
        /// 传入一个弧形形状，得到该弧形的贝塞尔曲线路径
        /// </summary>
        public static MelviniaShapePath GetShapePathFromMsoArc(Microsoft.Office.Interop.PowerPoint.Shape msoArc)
        {
            MelviniaShapePath path = null;
            // Only an autoshape of arc type is accepted; anything else throws before any
            // conversion.
            if (msoArc.Type != MsoShapeType.msoAutoShape) throw new Exception("传入的形状不是弧形");
            if (msoArc.AutoShapeType != MsoAutoShapeType.msoShapeArc) throw new Exception("传入的形状不是弧形");
            // The freeform is temporary and is deleted in the finally block, whether or not the
            // parsing succeeds.
            Microsoft.Office.Interop.PowerPoint.Shape shape = msoArc.ConvertToFreeform(false, false);
            try
            {
                XElement spelement = PpXml.SpXElement(shape);
                //pathLst节点
                XElement pathlistelement = (from n in spelement.Descendants() where n.Name.LocalName == "pathLst" select n).ToList()[0];
                //path节点
                List<XElement> pathelements = (from n in pathlistelement.Elements() where n.Name.LocalName == "path" select n).ToList();
                // A visible fill sends the paths to the fill parser; otherwise they go to the line
                // parser.
                if (shape.Fill.Visible == MsoTriState.msoTrue) path = GetShapePathFromMsoArcFill(pathelements, shape);
                else path = GetShapePathFromMsoArcLine(pathelements, shape);


            }
            finally
            {
                shape.Delete();
            }
            return path;
        }
    }
}
