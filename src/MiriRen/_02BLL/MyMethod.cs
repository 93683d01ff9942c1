/*
 * Static helpers for a PowerPoint add-in that act on the active window's slide and selection, on
 * shape outlines, fills and text frames, and on the slide's main animation sequence. Several
 * methods first turn an autoshape into an editable freeform by inserting a node after node 1 and
 * then deleting that new node 2, which leaves the outline unchanged. They then walk the node list,
 * pairing each node with the next and treating a curve segment as three nodes: two control points
 * and an end point. Background copying renders throwaway duplicated slides to image files and
 * reuses those images as picture fills. The clipboard helpers either read the slide's XML package
 * or write HTML-format data. The selection helpers read Application.ActiveWindow on every call, so
 * their results reflect whatever is selected at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System.Drawing;
using Ionic.Zip;
using MiriRen._03MyClass;
using Microsoft.Win32;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;
using ShapeNode = Microsoft.Office.Interop.PowerPoint.ShapeNode;
using ShapeNodes = Microsoft.Office.Interop.PowerPoint.ShapeNodes;
using FreeformBuilder = Microsoft.Office.Interop.PowerPoint.FreeformBuilder;

namespace MiriRen._02BLL
{
    /// <summary>
    /// Stateless helper class; every member is static and reaches PowerPoint through
    /// Globals.ThisAddIn.Application, directly or via GetApp.
    /// </summary>
    public static class MyMethod
    {
        /// <summary>
        /// 动画面板上的删除功能，用于删除无形状绑定的动画
        /// </summary>
        public static void RemoveEffectWithoutShape()
        {
            // Collects every shape id found in the current slide's XML, then deletes main-sequence
            // effects whose target spid is not among those ids; the slide comes from the active
            // window's view.
            Slide sld = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            Sequence sqn = sld.TimeLine.MainSequence;
            List<int> shapeIds = new List<int>();
            MemoryStream ms = new MemoryStream();
            MemoryStream msTeamplate = new MemoryStream();
            MemoryStream msSlideML = new MemoryStream();
            MemoryStream msSlideMLCopy = new MemoryStream();
            // After the second Copy, the clipboard holds the slide package in the format named by
            // PpXml.SlideClipboardFormat; if that format is absent, GetData returns null, the "as"
            // cast stays null and the Seek below throws.
            sld.Copy();
            Clipboard.Clear();
            sld.Copy();
            ms = Clipboard.GetData(PpXml.SlideClipboardFormat) as MemoryStream;
            ms.Seek(0, SeekOrigin.Begin);
            // The clipboard payload is a zip package, and only the slide part named
            // PpXml.SlideFilename is extracted into msSlideML.
            ZipFile zfRead = ZipFile.Read(ms);
            ZipEntry zeSlideDoc = zfRead[PpXml.SlideFilename];
            zeSlideDoc.Extract(msSlideML);

            // Extract leaves the stream positioned at its end, so it is rewound before XDocument
            // reads it.
            msSlideML.Seek(0, SeekOrigin.Begin);
            XDocument docSlideML = XDocument.Load(msSlideML);
            string st = "";
            // Each cNvPr element carries a drawing object's numeric id; a missing id attribute or
            // a non-numeric value throws here.
            foreach (XElement xe in docSlideML.Descendants())
            {
                if (xe.Name.LocalName == "cNvPr")
                {
                    var s1 = xe.Parent.Parent.Name.LocalName;
                    // A grandparent named lockedCanvas means the object sits inside a locked
                    // canvas, so its id is not added to the list.
                    if (s1 == "lockedCanvas")   //锁定画布中的形状，略过
                    {
                        continue;
                    }
                    st = xe.Attribute("id").Value;
                    shapeIds.Add(Convert.ToInt32(st));
                }
            }

            // Only par nodes whose direct cTn child has a presetID attribute are kept, so the
            // outer timing containers whose cTn lacks presetID are left out of eles.
            var allParElement = docSlideML.Descendants(PpXml.XNamespaceP + "par"); //获取到所有进行了动画的Element
            var eles = new List<XElement>();   //储存可能是进行了动画的Element，这里用了Descendants("spTgt")，并未遍历每一个动画元素中的Descendants，省去了大量的时间
            IEnumerable<XAttribute> atts = null;
            foreach (XElement ele in allParElement)
            { 
                atts = ele.Element(PpXml.XNamespaceP + "cTn").Attributes("presetID");
                if (atts.Count() > 0) 
                {
                    eles.Add(ele);
                }
            }
            // Position i in eles is mapped to 1-based sequence index i + 1, which assumes eles
            // lists effects in the same order as MainSequence; walking backwards means a deletion
            // never shifts the index of an effect still to be visited.
            for (int i = eles.Count - 1; i >= 0; i--)
            {
                //查询后代级的Element
                var eleTarget = eles[i].Descendants().Where(s => s.Name.LocalName == "spTgt");
                if (eleTarget.Count() > 0)
                {
                    int effectShapeId = Convert.ToInt32(eleTarget.First().Attribute("spid").Value);
                    if (!shapeIds.Contains(effectShapeId))
                    {
                        sqn[i + 1].Delete();   //删除没有形状绑定的动画
                    }
                }
            }

            // Only ms was replaced by the clipboard stream; all four streams are disposed once the
            // deletions are done.
            ms.Dispose();
            msTeamplate.Dispose();
            msSlideML.Dispose();
            msSlideMLCopy.Dispose();
        }

        /// <summary>
        /// 获取Pwoerpoint 的 Application 函数
        /// </summary>
        /// <returns></returns>
        public static Microsoft.Office.Interop.PowerPoint.Application GetApp()
        {
            return Globals.ThisAddIn.Application;
        }

        /// <summary>
        /// 显示任意枚举类型的所有枚举成员信息
        /// </summary>
        /// <param name="enumType"></param>
        public static void ShowEnumField(Type enumType)
        {
            //取出包含所有字段的数组
            int count = Enum.GetNames(enumType).Length;
            // The header shows the type name and member count; each member then adds one "value
            // TAB name" line to the same string.
            string s = string.Format("{0}枚举成员的数量为：\n【{1}】个\n\n值\t 类型", enumType.Name, count);
            foreach (var field in Enum.GetValues(enumType))
            {
                s += string.Format("\n{0}\t{1}", (int)field, field);     //"\n"换行;"\t"相应的水平选项卡
            }
            // All members appear in a single message box, so a large enum gives one very tall
            // dialog.
            MessageBox.Show(s);
        }

        /// <summary>
        /// 统一幻灯片的背景样式，克隆第一个参数给第二个参数，4种填充背景都是完全一致的
        /// </summary>
        /// <param name="slide1"></param>
        /// <param name="slide2"></param>
        public static void EnSameSlideBackground(Slide slide1, Slide slide2)
        {
            // Both fill objects are taken before the design is reassigned; targetFF is used only
            // in the non-master branch.
            Microsoft.Office.Interop.PowerPoint.FillFormat sourceFF = slide1.Background.Fill;
            Microsoft.Office.Interop.PowerPoint.FillFormat targetFF = slide2.Background.Fill;

            // When slide1 follows its master, only the design is copied; slide2's own
            // FollowMasterBackground flag is left as it was.
            if (slide1.FollowMasterBackground == MsoTriState.msoTrue)
            {
                slide2.Design = slide1.Design;
            }
            else
            {
                slide2.Design = slide1.Design;
                slide2.FollowMasterBackground = slide1.FollowMasterBackground;
                targetFF.Visible = sourceFF.Visible;
                // Gradient and picture backgrounds are rebuilt from a rendered image, while all
                // other fill types go through EnSameFillFormat.
                switch (sourceFF.Type)
                {
                    case MsoFillType.msoFillGradient:       //渐变填充
                        // The gradient is not copied stop by stop: a shapeless duplicate of slide1
                        // is rendered to a file, and that picture becomes slide2's background.
                        Slide newSlide = slide1.Duplicate()[1];
                        // Deleting from the last index down keeps the remaining indices valid; for
                        // 3 shapes it deletes 3, then 2, then 1.
                        for (int i = newSlide.Shapes.Count; i > 0; i--)
                        {
                            newSlide.Shapes[i].Delete();
                        }
                        string filename = ShapeMethod.ExportSlide(newSlide);

                        // UserPicture loads the image into the presentation, so the temporary file
                        // can be removed right after and the duplicate slide deleted.
                        slide2.Background.Fill.UserPicture(filename);
                        if (File.Exists(filename))
                        {
                            File.Delete(filename);
                        }
                        newSlide.Delete();

                        break;
                    case MsoFillType.msoFillPicture:
                        // GetSlideBackgroundPicture renders a shapeless duplicate of slide1 in the
                        // same way and returns the path of the exported image.
                        String newName = GetSlideBackgroundPicture(slide1);  //图片的File路径
                        slide2.Background.Fill.UserPicture(newName);
                        System.IO.File.Exists(newName);
                        break;
                    default:
                        // Solid, patterned and textured backgrounds are copied property by
                        // property; no slide is passed, so the picture branch there does nothing
                        // for a ShapeRange parent.
                        EnSameFillFormat(sourceFF, targetFF);
                        break;
                }
            }
        }

        /// <summary>
        /// 统一形状之间的填充格式
        /// </summary>
        /// <param name="ff1"></param>
        /// <param name="ff2"></param>
        public static void EnSameFillFormat(Microsoft.Office.Interop.PowerPoint.FillFormat ff1, Microsoft.Office.Interop.PowerPoint.FillFormat ff2, Slide slide = null)
        {
            // Copies ff1 onto ff2 according to ff1's type; background, mixed and any unlisted
            // types leave ff2 unchanged.
            switch (ff1.Type)
            {
                case MsoFillType.msoFillSolid:       //纯色填充
                    // Solid() switches ff2 to a solid fill first, so the colour writes that follow
                    // apply to a solid fill.
                    ff2.Solid();
                    ff2.ForeColor.RGB = ff1.ForeColor.RGB;
                    ff2.ForeColor.Brightness = ff1.ForeColor.Brightness;
                    break;
                case MsoFillType.msoFillGradient:    //渐变填充
                    try
                    {
                        // Any exception from PresetGradient is swallowed, so the stop copying
                        // below still runs on whatever gradient ff2 has at that point.
                        ff2.PresetGradient(ff1.GradientStyle, ff1.GradientVariant, ff1.PresetGradientType);  //把选中形状的样式复制给【图形2】
                    }
                    catch (Exception) { }
                    // Stop counts are matched first so the loop below can copy stop by stop; with
                    // 4 source stops and 2 target stops, placeholder stops are inserted for i = 3
                    // and 4 and then overwritten.
                    if (ff2.GradientStops.Count < ff1.GradientStops.Count)    //保证相应的关键点的数量是相同的，请看下一句解释
                    {
                        for (int i = ff2.GradientStops.Count + 1; i <= ff1.GradientStops.Count; i++)
                            ff2.GradientStops.Insert(0, i, 0f, -1);
                    }
                    else if (ff2.GradientStops.Count > ff1.GradientStops.Count)
                    {
                        // Stops are deleted from the highest index down; with 5 target stops and 3
                        // source stops, stop 5 is deleted, then stop 4.
                        for (int i = ff2.GradientStops.Count; i > ff1.GradientStops.Count; i--)
                            ff2.GradientStops.Delete(i);              //由后往前，一个一个的删除
                    }
                    // Gradient stops are 1-based, and after the count matching both collections
                    // have the same length.
                    for (int i = 1; i <= ff1.GradientStops.Count; i++)    //给相同数量的点设置一样的属性，位置、颜色、亮度、透明度
                    {
                        ff2.GradientStops[i].Position = ff1.GradientStops[i].Position;
                        ff2.GradientStops[i].Color.RGB = ff1.GradientStops[i].Color.RGB;
                        ff2.GradientStops[i].Color.Brightness = ff1.GradientStops[i].Color.Brightness;
                        ff2.GradientStops[i].Transparency = ff1.GradientStops[i].Transparency;
                    }
                    ff2.GradientAngle = ff1.GradientAngle;
                    break;
                case MsoFillType.msoFillTextured:    //预设纹理
                    // Only preset textures are copied; any other texture type leaves ff2 as it
                    // was.
                    if (ff1.TextureType == MsoTextureType.msoTexturePreset)
                    {
                        ff2.PresetTextured(ff1.PresetTexture);
                        ff2.TextureAlignment = ff1.TextureAlignment;
                        ff2.TextureHorizontalScale = ff1.TextureHorizontalScale;
                        ff2.TextureVerticalScale = ff1.TextureVerticalScale;
                        ff2.TextureOffsetX = ff1.TextureOffsetX;
                        ff2.TextureOffsetY = ff1.TextureOffsetY;
                        ff2.TextureTile = ff1.TextureTile;
                    }
                    break;
                case MsoFillType.msoFillPicture:
                    // GetTempFileName creates an empty file on disk; each branch that fills it
                    // deletes it after UserPicture has read it.
                    String fileName = Path.GetTempFileName();
                    // For a ShapeRange parent, the picture comes from exporting the whole slide
                    // and nothing happens without a slide; for a single Shape, the rendered shape
                    // is exported as PNG.
                    if (ff1.Parent is ShapeRange)
                    {
                        if (slide != null)
                        {
                            slide.Export(fileName, ".png");
                            ff2.UserPicture(fileName);
                            File.Delete(fileName);
                        }
                    }
                    else if (ff1.Parent is Shape)
                    {
                        Shape ff1Parent = ff1.Parent as Shape;
                        ff1Parent.Export(fileName, PpShapeFormat.ppShapeFormatPNG);
                        ff2.UserPicture(fileName);
                        File.Delete(fileName);
                    }
                    break;
                case MsoFillType.msoFillPatterned:    //图案填充
                    ff2.Patterned(ff1.Pattern);
                    ff2.ForeColor.RGB = ff1.ForeColor.RGB;
                    ff2.BackColor.RGB = ff1.BackColor.RGB;
                    break;
                case MsoFillType.msoFillBackground:
                    break;
                case MsoFillType.msoFillMixed:
                    break;
            }
        }

        /// <summary>
        /// 使用在 <see cref="EnSameSlideBackground"/>()
        /// </summary>
        /// <param name="slide"></param>
        /// <returns></returns>
        public static String GetSlideBackgroundPicture(Slide slide)
        {
            // The duplicate is stripped of all its shapes from the end, so its export shows the
            // background plus whatever the layout and master draw.
            Slide slideNew = slide.Duplicate()[1];
            for (int i = slideNew.Shapes.Count; i >= 1; i--)
            {
                slideNew.Shapes[i].Delete();
            }

            // ShapeMethod.ExportSlide writes the image and returns its path; the duplicate is
            // deleted but the file is kept, and the caller owns it.
            String newName = ShapeMethod.ExportSlide(slideNew);
            slideNew.Delete();
            return newName;
        }

        /// <summary>
        /// 让两个文字框的格式完全相同
        /// </summary>
        /// <param name="sourceShape"></param>
        /// <param name="targetShape"></param>
        public static void EnSameTextBoxFormat(Shape sourceShape, Shape targetShape)
        {
            // AutoSize is copied before position and size, so the geometry is applied under the
            // source's sizing mode.
            targetShape.TextFrame2.AutoSize = sourceShape.TextFrame2.AutoSize;
            targetShape.Left = sourceShape.Left;
            targetShape.Width = sourceShape.Width;
            targetShape.Top = sourceShape.Top;
            targetShape.Height = sourceShape.Height;
            targetShape.TextFrame2.MarginBottom = sourceShape.TextFrame2.MarginBottom;
            targetShape.TextFrame2.MarginLeft = sourceShape.TextFrame2.MarginLeft;
            targetShape.TextFrame2.MarginRight = sourceShape.TextFrame2.MarginRight;
            targetShape.TextFrame2.MarginTop = sourceShape.TextFrame2.MarginTop;
            targetShape.TextFrame2.VerticalAnchor = sourceShape.TextFrame2.VerticalAnchor;
            targetShape.TextFrame2.HorizontalAnchor = sourceShape.TextFrame2.HorizontalAnchor;
            targetShape.TextFrame2.Orientation = sourceShape.TextFrame2.Orientation;
            targetShape.TextFrame2.WordWrap = sourceShape.TextFrame2.WordWrap;
            targetShape.TextFrame2.WarpFormat = sourceShape.TextFrame2.WarpFormat;

            // Bullet type, font and paragraph settings are read and written on the whole text
            // range, not run by run.
            targetShape.TextFrame2.TextRange.ParagraphFormat.Bullet.Type = sourceShape.TextFrame2.TextRange.ParagraphFormat.Bullet.Type;

            string t = sourceShape.TextFrame2.TextRange.Text;
            // The text is replaced before the formatting is copied, so the font and paragraph
            // values below cover all of the new text.
            targetShape.TextFrame2.TextRange.Text = t;
            // Colour, font names, size and spacing are taken from the source's whole-range font,
            // so per-run differences in the source are not reproduced.
            Office.Font2 targetFont = targetShape.TextFrame2.TextRange.Font;
            Office.Font2 sourceFont = sourceShape.TextFrame2.TextRange.Font;
            targetFont.Name = sourceFont.Name;
            targetFont.NameAscii = sourceFont.NameAscii;
            targetFont.NameFarEast = sourceFont.NameFarEast;
            targetFont.NameOther = sourceFont.NameOther;
            targetFont.Fill.ForeColor.RGB = sourceFont.Fill.ForeColor.RGB;
            targetFont.Fill.BackColor.RGB = sourceFont.Fill.BackColor.RGB;
            targetFont.Size = sourceFont.Size;
            targetFont.Spacing = sourceFont.Spacing;

            // Alignment, indents and spacing are copied for the whole range, just like the font.
            Office.ParagraphFormat2 targetTPF = targetShape.TextFrame2.TextRange.ParagraphFormat;
            Office.ParagraphFormat2 sourceTPF = sourceShape.TextFrame2.TextRange.ParagraphFormat;
            targetTPF.Alignment = sourceTPF.Alignment;
            targetTPF.BaselineAlignment = sourceTPF.BaselineAlignment;
            targetTPF.IndentLevel = sourceTPF.IndentLevel;
            targetTPF.FirstLineIndent = sourceTPF.FirstLineIndent;
            targetTPF.LeftIndent = sourceTPF.LeftIndent;
            targetTPF.SpaceAfter = sourceTPF.SpaceAfter;
            targetTPF.SpaceBefore = sourceTPF.SpaceBefore;
            targetTPF.SpaceWithin = sourceTPF.SpaceWithin;
        }

        /// <summary>
        /// 输入任意一个slide对象，得到它fulltree序列的全部shaperange对象
        /// </summary>
        /// <param name="sld">任意slide对象</param>
        public static List<Shape> GetSldShapes(Slide sld)
        {
            // Returns top-level shapes in slide order, each group followed at once by its members,
            // depth first; group G holding A and B, then C, gives [G, A, B, C].
            List<Shape> shapes = new List<Shape>();
            shapes.Clear();
            // An empty slide shows a message but still returns the empty list.
            if (sld.Shapes.Count == 0)
            {
                MessageBox.Show("当前页面不包含任何 shape 对象\n\n错误发生在函数【GetSldShapes】");
            }
            foreach (Shape sp in sld.Shapes)
            {
                shapes.Add(sp);
                if (sp.Type == MsoShapeType.msoGroup)
                {
                    List<Shape> spAdd = GetGroupItems(sp);
                    shapes.AddRange(spAdd);
                }
            }
            return shapes;
        }

        /// <summary>
        /// 输入任意一个<paramref name="sel"/>对象，得到它fulltree序列通过<seealso cref="Microsoft.Office.Interop.PowerPoint.Selection.ShapeRange"/>和枚举出全部shaperange对象所获得的所有<seealso cref="Shape"/>对象
        /// </summary>
        /// <param name="sel">任意slide对象</param>
        public static List<Shape> GetSelItems(Selection sel)
        {
            // Flattens the selected ShapeRange the same way GetSldShapes flattens a slide, so
            // group shapes appear together with their members.
            List<Shape> shapes = new List<Shape>();
            shapes.Clear();
            foreach (Shape sp in sel.ShapeRange)
            {
                shapes.Add(sp);
                if (sp.Type == MsoShapeType.msoGroup)
                {
                    List<Shape> spAdd = GetGroupItems(sp);
                    shapes.AddRange(spAdd);
                }
            }
            return shapes;
        }

        /// <summary>
        /// 递归调用，得到在组合内的所有Shape对象
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public static List<Shape> GetGroupItems(Shape group)
        {
            // A non-group only triggers a message; execution continues and GroupItems is read
            // anyway.
            if (group.Type != MsoShapeType.msoGroup)
            {
                MessageBox.Show("此函数只适用于组合的形状\n\n错误发生在函数【GetGroupItems】");
            }
            List<Shape> shapes = new List<Shape>();
            // Each member is added before its own members, so nested groups come out in
            // depth-first order.
            foreach (Shape shp in group.GroupItems)
            {
                shapes.Add(shp);
                if (shp.Type == MsoShapeType.msoGroup)
                {
                    List<Shape> shps = GetGroupItems(shp);
                    shapes.AddRange(shps);
                }
            }
            return shapes;
        }

        /// <summary>
        /// 得到指定形状的动画效果
        /// </summary>
        /// <param name="shape">传递进来，要获得效果的形状</param>
        /// <returns>效果列表</returns>
        public static List<Effect> GetShapeEffects(Shape shape)
        {
            // Returns null, not an empty list, when Judge.IsShpHasEff reports no effect, so
            // callers must test for null.
            if (!Judge.IsShpHasEff(shape))
            {
                return null;
            }
            else
            {
                List<Effect> shpEffects = new List<Effect>();
                // Effects are searched on the active window's slide, not on the shape's own slide,
                // and are matched only by shape Id.
                Slide sld = GetApp().ActiveWindow.View.Slide;
                Sequence Sequence = sld.TimeLine.MainSequence;
                foreach (Effect effect in Sequence)
                {
                    if (effect.Shape.Id == shape.Id)
                    {
                        shpEffects.Add(effect);
                    }
                }
                return shpEffects;
            }
        }

        /// <summary>
        /// 返回转换为线段的形状的增加的形状的列表
        /// </summary>
        /// <param name="slide">幻灯片</param>
        /// <param name="shape">形状</param>
        /// <returns>转换为线段的形状的增加的形状的列表</returns>
        public static List<Shape> GetLinesFromShapeline(Slide slide, Shape shape)
        {
            // Splits the outline into separate line and curve shapes, copies the source formatting
            // to them, and returns them; the source stays on the slide, converted to a freeform if
            // it was an autoshape.
            if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)     //自选图形必须添加结点才能使用此功能
            {
                if (shape.Type == MsoShapeType.msoAutoShape)     //必须增加形状，才能被接其他函数调用
                {
                    // Inserting a node after node 1 turns the autoshape into a freeform, and
                    // deleting node 2 removes that inserted node again, so the outline is
                    // unchanged.
                    shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, 0, 0, 0, 0, 0, 0);
                    shape.Nodes.Delete(2);
                }
                ShapeNodes sn = shape.Nodes;
                int count = sn.Count;
                List<Shape> newShapes = new List<Shape>();

                // The segment-type list is read at the same index as the node a segment ends on,
                // so sgTypeList[i + 1] describes the segment from node i to node i + 1.
                List<MelviniaSegmentType> sgTypeList = PpXml.MelviniaSegmentTypeList(shape);
                float newStartX = 0, newStartY = 0, newEndX = 0, newEndY = 0, //新增的线条
                    controlX1 = 0, controlY1 = 0, controlX2 = 0, controlY2 = 0; //曲线的控制点
                // firstX and firstY hold the start of the current subpath and are used when a
                // Close segment needs a line back to it.
                float firstX = shape.Nodes[1].Points[1, 1];   //当前子路径的起点
                float firstY = shape.Nodes[1].Points[1, 2];

                // Each pass pairs node i with node i + 1; curve passes jump ahead inside the loop.
                for (int i = 1; i < count; i++)     //不用循环弓形的所有点，只需配对一根线段的两个顶点即可
                {
                    if (sgTypeList[i + 1] == MelviniaSegmentType.Line || sgTypeList[i + 1] == MelviniaSegmentType.Close)
                    {
                        newStartX = sn[i].Points[1, 1];
                        newStartY = sn[i].Points[1, 2];
                        newEndX = sn[i + 1].Points[1, 1];
                        newEndY = sn[i + 1].Points[1, 2];
                        Shape newLine = slide.Shapes.AddLine(newStartX, newStartY, newEndX, newEndY);
                        newShapes.Add(newLine);
                        // A closing line is added only when the end is more than 0.5 from the
                        // subpath start; for start (0,0) and close at (100,0), a line from (100,0)
                        // to (0,0) is added.
                        double d = YHMath.Distance(firstX, firstY, newEndX, newEndY);
                        if (sgTypeList[i + 1] == MelviniaSegmentType.Close && d > 0.5) //如果是闭合的
                        {
                            Shape newLine1 = slide.Shapes.AddLine(newEndX, newEndY, firstX, firstY);
                            newShapes.Add(newLine1);
                        }
                    }
                    else if (sgTypeList[i + 1] == MelviniaSegmentType.Control)
                    {
                        // A Control entry marks a cubic curve over nodes i + 1 to i + 3;
                        // Bezier.CurverPoint fills in the start, both control points and the end,
                        // and one single-curve freeform is built from them.
                        Bezier.CurverPoint(shape, i, ref newStartX, ref newStartY, ref controlX1, ref controlY1, ref controlX2, ref controlY2, ref newEndX, ref newEndY);
                        FreeformBuilder fb = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, newStartX, newStartY);  //创建FreeformBuilder对象
                        fb.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, controlX1, controlY1, controlX2, controlY2, newEndX, newEndY);
                        Shape newShp = fb.ConvertToShape();
                        newShapes.Add(newShp);
                        // The close check uses i + 3, the type of the curve's end node.
                        if (sgTypeList[i + 3] == MelviniaSegmentType.Close && YHMath.Distance(firstX, firstY, newEndX, newEndY) > 0.5)
                        {
                            Shape newLine = slide.Shapes.AddLine(newEndX, newEndY, firstX, firstY);
                            newShapes.Add(newLine);
                        }
                        // Together with the loop's own i++, this moves the next pass to the
                        // curve's end node, skipping both control nodes.
                        i = i + 2;
                    }
                    else if (sgTypeList[i + 1] == MelviniaSegmentType.MoveTo)
                    {
                        firstX = sn[i + 1].Points[1, 1];
                        firstY = sn[i + 1].Points[1, 2];
                    }
                }

                // PickUp copies the source's formatting, and Apply gives it to each new piece
                // before fill and line are adjusted.
                shape.PickUp();
                for (int i = 0; i < newShapes.Count; i++)
                {
                    Shape sp = newShapes[i];
                    sp.Apply();
                    sp.Fill.Visible = MsoTriState.msoFalse;              //去掉
                    sp.Line.Visible = MsoTriState.msoTrue;               //填充
                    // A zero line weight would leave the piece invisible, so it is raised to 1 pt.
                    if (sp.Line.Weight == 0)                            //线宽——黑色
                    {
                        sp.Line.Weight = 1;
                    }
                }
                for (int i = 0; i < newShapes.Count; i++)
                {
                    Shape sp = newShapes[i];
                    if (sp.Type == MsoShapeType.msoFreeform)     //自由多边形展开，解除自由多边形的不可编辑的问题
                    {
                        // For these single-curve freeforms, node 2 is the first control point, so
                        // a 0.001 shift hardly changes the curve.
                        float controlF = 0.001f;

                        //自由多边形向右微动一点，解除自由多边形的不可编辑的问题
                        float newX = sp.Nodes[2].Points[1, 1] + controlF;
                        float newY = sp.Nodes[2].Points[1, 2];
                        sp.Nodes.SetPosition(2, newX, newY);
                    }
                }
                return newShapes;
            }
            else if (shape.Type == MsoShapeType.msoLine)
            {
                // A straight line is rebuilt from its two endpoints with the same formatting,
                // giving a one-element list; any other shape type gives an empty list.
                shape.PickUp();
                float[,] points = ShapeMethod.GetMsoLinePoints(shape);
                Shape Line1 = slide.Shapes.AddLine(points[0, 0], points[0, 1], points[1, 0], points[1, 1]);
                Line1.Apply();
                return new List<Shape>() { Line1 };
            }
            else
            {
                return new List<Shape>();
            }
        }

        /// <summary>
        /// 获取【msoLine】的两个点坐标，无论斜率是正负
        /// </summary>
        /// <param name="msoLine">传入这个【msoLine】</param>
        /// <returns>返回这个【msoLine】的两个点坐标，位置精准，无论正负</returns>
        public static float[,] GetMsolinePoints(Shape msoLine)
        {
            // The endpoints are corners of the line's bounding box, and the flip flags choose
            // which diagonal and which direction; for Left 10, Top 20, Width 30, Height 40 with no
            // flips, the line runs from (10,20) to (40,60).
            float lineLeft = msoLine.Left;
            float lineTop = msoLine.Top;
            float lineRight = msoLine.Left + msoLine.Width;
            float lineBottom = msoLine.Top + msoLine.Height;
            bool isHFlip = msoLine.HorizontalFlip == MsoTriState.msoTrue;
            bool isVFlip = msoLine.VerticalFlip == MsoTriState.msoTrue;
            float[,] result = new float[2, 2];
            if (isHFlip == isVFlip)
            {
                if (!isHFlip)
                {
                    result[0, 0] = lineLeft;
                    result[0, 1] = lineTop;
                    result[1, 0] = lineRight;
                    result[1, 1] = lineBottom;
                }
                else
                {
                    // With both flips the same diagonal is reversed: (40,60) to (10,20).
                    result[0, 0] = lineRight;
                    result[0, 1] = lineBottom;
                    result[1, 0] = lineLeft;
                    result[1, 1] = lineTop;
                }
            }
            else if (isHFlip)
            {
                // Horizontal flip only gives the other diagonal from the top-right corner: (40,20)
                // to (10,60).
                result[0, 0] = lineRight;
                result[0, 1] = lineTop;
                result[1, 0] = lineLeft;
                result[1, 1] = lineBottom;
            }
            else
            {
                // Vertical flip only starts at the bottom-left corner: (10,60) to (40,20).
                result[0, 0] = lineLeft;
                result[0, 1] = lineBottom;
                result[1, 0] = lineRight;
                result[1, 1] = lineTop;
            }
            return result;
        }

        /// <summary>
        /// 获取【msoLine】的两个点坐标，无论斜率是正负
        /// </summary>
        /// <param name="msoLine">传入这个【msoLine】</param>
        /// <param name="x1">返回这个【msoLine】的的第一个x坐标，位置精准，无论正负</param>
        /// <param name="y1">返回这个【msoLine】的的第一个y坐标，位置精准，无论正负</param>
        /// <param name="x2">返回这个【msoLine】的的第二个x坐标，位置精准，无论正负</param>
        /// <param name="y2">返回这个【msoLine】的的第二个y坐标，位置精准，无论正负</param>
        public static void GetMsolinePoints(Shape msoLine, out float x1, out float y1, out float x2, out float y2)
        {
            // The zeros satisfy the out-parameter rule; they and the new array are replaced by the
            // result of ShapeMethod.GetMsoLinePoints, not by the array overload above.
            x1 = 0;
            y1 = 0;
            x2 = 0;
            y2 = 0;
            float[,] points = new float[2, 2];
            points = ShapeMethod.GetMsoLinePoints(msoLine);
            x1 = points[0, 0];
            y1 = points[0, 1];
            x2 = points[1, 0];
            y2 = points[1, 1];
        }

        /// <summary>
        /// 得到指定范围的带0的数字的字符串列表
        /// </summary>
        /// <param name="max">传入整数值</param>
        /// <returns>返回的字符串列表，列表中字符串的数量与整数相等，并且能按照从小到大进行排序；</returns>
        public static string[] GetOrderNum(int max)
        {
            int digitCount = 0;
            double dMax = max;
            do
            {
                // digitCount is the digit count of max. For example, max 100 gives 3, and GetNum then
                // turns 7 into "007" so the strings sort correctly as text. max 0 returns an empty
                // array, and a negative max throws when the array is created.
                dMax = dMax / 10;
                digitCount++;
            } while (dMax >= 1);

            // Entries run from 1 to max; for max 12, digitCount is 2 and the result is "01"
            // through "12".
            string[] str = new string[max];
            for (int i = 1; i <= max; i++)
            {
                str[i - 1] = GetNum(digitCount, i);
            }
            return str;
        }

        /// <summary>
        /// 根据 <paramref name="digitCount"/> 和和 <paramref name="num"/> 生成带【0】的字符串
        /// </summary>
        /// <param name="digitCount">【0】数量的总数</param>
        /// <param name="num">物理意义的数量，但不一定是【0】的数量，如果和【digitCount】一样多或是大于的话，直接返回其字符串本身</param>
        /// <returns></returns>
        private static string GetNum(int digitCount, int num)
        {
            // Counts the digits of num with the same divide-by-ten loop used by GetOrderNum.
            int count2 = 0;
            double dNum = num;
            do
            {
                dNum = dNum / 10;
                count2++;
            } while (dNum >= 1);

            string s = string.Empty;
            // Pads with digitCount - count2 zeros; for digitCount 3 and num 7, count2 is 1 and the
            // result is "007".
            if (digitCount > count2)
            {
                for (int i = 1; i <= digitCount - count2; i++)
                {
                    s = s + "0";
                }
                s = s + num.ToString();
                return s;
            }
            else
            {
                // A num with at least digitCount digits comes back unpadded; with digitCount 2,
                // num 100 gives "100".
                return num.ToString();
            }
        }

        /// <summary>
        /// 在指定形状（<paramref name="shape"/> 参数）的顶点中查找与指定点（<paramref name="node"/> 参数）距离不超过 <paramref name="err"/> 的点，放入到 <paramref name="goalNode"/> 参数中返回
        /// </summary>
        /// <param name="node">指定点</param>
        /// <param name="shape">指定形状</param>
        /// <param name="err">允许的距离</param>
        /// <param name="goalNode">返回找到的形状顶点</param>
        public static bool GetMinDistancePoint(ShapeNode node, Shape shape, double err, out ShapeNode goalNode)
        {
            // Returns the first node, in node order, whose Euclidean distance to node is at most
            // err; a later node may be nearer. With err 0 only an exact match counts.
            goalNode = null;
            if (shape.Type == MsoShapeType.msoAutoShape)
            {
                // The shape itself becomes a freeform with the same outline, so the node found is
                // one of its own and no copy is left on the slide.
                shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                shape.Nodes.Delete(2);
            }
            float x = node.Points[1, 1];
            float y = node.Points[1, 2];
            float ox, oy;
            foreach (ShapeNode sn in shape.Nodes)
            {
                ox = sn.Points[1, 1];
                oy = sn.Points[1, 2];
                double distance = Math.Sqrt((x - ox) * (x - ox) + (y - oy) * (y - oy));
                if (distance <= err)
                {
                    goalNode = sn;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取新增主题（自定义）颜色方案的颜色名称
        /// </summary>
        /// <param name="tcs1">当前设置主题（自定义）颜色方案的颜色</param>
        /// <returns>返回新增主题（自定义）颜色方案的颜色名称</returns>
        public static string GetCustomThemeColorSchemeName(ThemeColorScheme tcs1)
        {
            // Looks through the user's Theme Colors folder under roaming AppData for a saved
            // scheme whose colours equal tcs1 and returns that file's full path, or an empty
            // string.
            string result = string.Empty;
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path = path + "\\Microsoft\\Templates\\Document Themes\\Theme Colors";
            if (!Directory.Exists(path))
            {
                return result;
            }
            string[] files = Directory.GetFiles(path);
            var app = Globals.ThisAddIn.Application;
            // A hidden scratch presentation supplies a ThemeColorScheme into which each file can
            // be loaded for comparison; it is closed before returning.
            Presentation ppt = app.Presentations.Add(MsoTriState.msoFalse);
            ThemeColorScheme tcs2 = ppt.SlideMaster.Theme.ThemeColorScheme;
            for (int i = 0; i < files.Length; i++)
            {
                string filePath = files[i];
                tcs2.Load(filePath);
                bool isTrue = true;
                // Indices 1 to 12 cover every slot of MsoThemeColorSchemeIndex, so a file matches
                // only when all twelve RGB values are equal.
                for (int j = 1; j <= 12; j++)
                {
                    MsoThemeColorSchemeIndex index = (MsoThemeColorSchemeIndex)j;
                    if (tcs2.Colors(index).RGB != tcs1.Colors(index).RGB)
                    {
                        isTrue = false;
                    }
                }
                if (isTrue)
                {
                    // The first matching file in Directory.GetFiles order wins, and the loop stops
                    // there.
                    result = filePath;
                    break;
                }
            }
            ppt.Close();
            return result;
        }

        /// <summary>
        /// 根据年月日时分秒生成一个字符串
        /// </summary>
        /// <returns>返回一个字符串</returns>
        public static string GetDateTimeString()
        {
            // Every field comes from one read of DateTime.Now, so the parts stay consistent; each
            // field below 10 gets a leading zero, so hour 7 becomes "07" and the result has the
            // yyyyMMddHHmmss layout.
            DateTime d = DateTime.Now;
            string year = d.Year.ToString();
            string month = d.Month.ToString();
            string day = d.Day.ToString();
            string hour = d.Hour.ToString();
            string minute = d.Minute.ToString();
            string second = d.Second.ToString();
            if (d.Month < 10)
                month = "0" + month;

            if (d.Day < 10)
                day = "0" + day;

            if (d.Hour < 10)
                hour = "0" + hour;

            if (d.Minute < 10)
                minute = "0" + minute;

            if (d.Second < 10)
                second = "0" + second;

            return year + month + day + hour + minute + second;
        }

        /// <summary>
        /// 如果用户选择的是两个图形，或是三个图形，用这个方法进行判断，并获取【ShpRangeResult】
        /// </summary>
        /// <returns>返回的结果为【ShpRangeResult】</returns>
        public static ShapeRange GetSelShapeRange()
        {
            // The selection's shape count is not checked; the child range, meaning shapes selected
            // inside a group, replaces the top-level range, and anything else gives null.
            ShapeRange result = null;
            Selection sel = GetApp().ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                result = sel.ShapeRange;
            }
            // HasChildShapeRange is checked whatever the selection type is, so it can set the
            // result even when the type test above failed.
            if (sel.HasChildShapeRange)
            {
                result = sel.ChildShapeRange;
            }
            return result;
        }

        /// <summary>
        /// 如果选择有选中若干图形对象，获取 <see cref="Selection"/> 对象中的形状列表
        /// </summary>
        /// <returns>返回的结果为形状列表</returns>
        public static List<Shape> GetSelShapeList()
        {
            // Like GetSelShapeRange but returns a list, which is empty rather than null when no
            // shapes are selected.
            List<Shape> result = new List<Shape>();
            Selection sel = GetApp().ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange sldRange = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    sldRange = sel.ChildShapeRange;
                }
                foreach (Shape sld in sldRange)
                {
                    result.Add(sld);
                }
            }
            return result;
        }

        /// <summary>
        /// 如果用户只选择了几张幻灯片进行操作，此方法可以返回用户选择的那些幻灯片
        /// </summary>
        /// <returns>返回的结果为【SlideRange】</returns>
        public static SlideRange GetSelSlideRange()
        {
            // Returns null unless slides themselves are selected, for example in the thumbnail
            // pane or the sorter.
            SlideRange result = null;
            Selection sel = GetApp().ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                result = sel.SlideRange;
            }
            return result;
        }

        /// <summary>
        /// 如果用户只选择了几张幻灯片进行操作，此方法可以返回用户选择的那些幻灯片的List；List项为Slide
        /// </summary>
        /// <returns>返回用户选择的那些幻灯片的List；List项为Slide</returns>
        public static List<Slide> GetSelSlideList()
        {
            // Collects the selected slide indices, sorts them ascending and returns the slides in
            // presentation order; if slides are not selected, the list is empty.
            List<Slide> result = new List<Slide>();
            Selection sel = GetApp().ActiveWindow.Selection;
            Slides slds = GetApp().ActivePresentation.Slides;
            if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                int[] slide = new int[sel.SlideRange.Count];
                for (int i = 1; i <= sel.SlideRange.Count; i++)
                {
                    slide[i - 1] = sel.SlideRange[i].SlideIndex;
                }
                OrderedInt32(ref slide);
                for (int i = 0; i < slide.Length; i++)
                {
                    result.Add(slds[slide[i]]);
                }
            }
            return result;
        }

        /// <summary>
        /// 简单交换排序，使数字从小到大排序
        /// </summary>
        /// <param name="numbers">要排序的数组</param>
        public static void OrderedInt32(ref int[] numbers)
        {
            // In-place exchange sort that costs O(n²) comparisons; [3,1,2] becomes [1,3,2] when i
            // is 0, then [1,2,3] when i is 1.
            int length = numbers.Length;
            int temp = 0;

            for (int i = 0; i < length; i++)
            {
                for (int j = i + 1; j < length; j++)
                {
                    if (numbers[j] < numbers[i])
                    {
                        temp = numbers[i];
                        numbers[i] = numbers[j];
                        numbers[j] = temp;
                    }
                }
            }
        }

        /// <summary>
        /// 求取曲线的总长度
        /// </summary>
        /// <param name="shape">传入这个曲线</param>
        /// <returns>返回这条曲线的长度</returns>
        public static double GetCurvelineLength(Shape shape)
        {
            double length;
            // A straight line's length is the distance between its endpoints; a line from (0,0) to
            // (3,4) gives 5.
            if (shape.Type == MsoShapeType.msoLine)
            {
                float[,] points = ShapeMethod.GetMsoLinePoints(shape);
                double x1 = points[0, 0];
                double y1 = points[0, 1];
                double x2 = points[1, 0];
                double y2 = points[1, 1];
                return Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
            }
            else if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
            {
                // The autoshape becomes an equivalent freeform, so the node walk below can read
                // its segments.
                if (shape.Type == MsoShapeType.msoAutoShape)     //必须增加形状，才能被接其他函数调用
                {
                    shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    shape.Nodes.Delete(2);
                }
                length = 0;

                // Each pass measures the segment from node i; PpSegmentLine and PpBezierCurve
                // compute the length from the shape and that start index.
                for (int i = 1; i < shape.Nodes.Count; i++)     //不用循环弓形的所有点，只需配对一根线段的两个顶点即可
                {
                    if (shape.Nodes[i + 1].SegmentType == MsoSegmentType.msoSegmentLine)
                    {
                        PpSegmentLine sl = new PpSegmentLine(shape, i);
                        length += sl.Length;
                    }
                    else
                    {
                        // Any segment type other than line is measured as a cubic curve over three
                        // nodes, and the index skips past its two control nodes.
                        PpBezierCurve bc = new PpBezierCurve(shape, i);
                        length += bc.Length;
                        i += 2;
                    }
                }
                return length;
            }
            else
            {
                // Any shape other than a line, autoshape or freeform has length 0.
                return 0;
            }
        }

        /// <summary>
        /// 判断指定点是否与自由图形的某个顶点重合。
        /// </summary>
        /// <param name="point">命中测试点。</param>
        /// <param name="shape">自由图形对象。</param>
        /// <param name="startIndex">起始顶点索引。</param>
        /// <param name="endIndex">结束顶点索引。</param>
        /// <returns>命中测试结果。如果与某个顶点重合，则返回true，否则返回false。</returns>
        public static bool PointIsShapeNode(PointF point, Shape shape, int startIndex = 1, int endIndex = 0)
        {
            // Converts an autoshape in place, then throws for anything that is still not a
            // freeform.
            if (shape.Type == MsoShapeType.msoAutoShape)     //必须增加形状，才能被接其他函数调用
            {
                shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                shape.Nodes.Delete(2);
            }

            if (shape.Type != MsoShapeType.msoFreeform)
            {
                throw new Exception("请传入Freeform类型的形状");
            }

            // An endIndex of 0 means the last node; the range is 1-based and inclusive.
            if (endIndex == 0)
                endIndex = shape.Nodes.Count;

            for (int index = startIndex; index <= endIndex; index++)
            {
                float x1 = shape.Nodes[index].Points[1, 1];
                float y1 = shape.Nodes[index].Points[1, 2];
                // A hit needs both coordinates within 0.5, a square tolerance rather than a
                // circle; the point (10.3, 20.4) hits a node at (10, 20).
                if (Math.Abs(x1 - point.X) < 0.5 && Math.Abs(y1 - point.Y) < 0.5)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 复制Gif入剪贴板
        /// </summary>
        /// <param name="p_File"></param>
        public static void CopyGif1(string p_File)
        {
            //完整的路由用户操作
            //注意点1:路由的file部分是不用编码的;只需源代码用utf编码,使用路由的程序自己解码;
            //我为了让QQ直接用ASCII解码，于是把源代码文件编码形式保存为ASCII
            //注意点2:结尾部分的改变十分关键;Gif图像的完全写入十分关键

            Clipboard.Clear();
            string g = p_File;
            if (File.Exists(g))
                g = "file:///" + p_File;

            // EndHTML and EndFragment are fixed constants plus the path length, so any change to
            // the literal markup below has to be matched by changing these constants.
            int length = 342 + p_File.Length; //数据长度 当然是要动态的修改啦 用utf-8换算 p_File用utf-8换算
            int length1 = 306 + p_File.Length; //减去两个fragment注释的长度 在这里是22

            StringBuilder dataBuilder = new StringBuilder();
            dataBuilder.AppendLine("Version:1.0");
            dataBuilder.AppendLine("StartHTML:000000179");
            dataBuilder.AppendLine("EndHTML:" + length.ToString("000000000"));
            dataBuilder.AppendLine("StartFragment:000000294");
            dataBuilder.AppendLine("EndFragment:" + length1.ToString("000000000"));
            dataBuilder.AppendLine("StartSelection:000000294");
            dataBuilder.AppendLine("EndSelection:" + length1.ToString("000000000"));
            dataBuilder.AppendLine("SourceURL:file:///C:/4.htm");   //原书这行没有用的
            dataBuilder.AppendLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">");
            dataBuilder.AppendLine("");
            dataBuilder.AppendLine("<HTML><HEAD></HEAD>");
            dataBuilder.AppendLine("");
            dataBuilder.AppendLine("<BODY><!--StartFragment--><IMG src=\"" + g + "\"><!--EndFragment--></BODY>");
            dataBuilder.AppendLine("</HTML>");

            // The HTML text is encoded as UTF-8 and handed to the clipboard as a stream under the
            // "Html Format" name.
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(dataBuilder.ToString()));

            Clipboard.SetData("Html Format", stream);
        }

        /// <summary>
        /// 复制Gif入剪贴板
        /// </summary>
        /// <param name="filename"></param>
        public static void CopyGif(string filename)
        {
            // The GIF is copied to a file named after the current second, in the temp folder, or
            // in a fixed folder on drive D when the source path contains a space and that drive
            // exists.
            string file = Path.GetTempPath() + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".gif";
            if (filename.Contains(" ") && Directory.Exists(@"D:\"))
            {
                if (!Directory.Exists(@"D:\QQGif"))
                {
                    Directory.CreateDirectory(@"D:\QQGif");
                }
                file = @"D:\QQGif\" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".gif";
            }

            // Overwriting is allowed, so two copies made within the same second land in the same
            // file; the copy stays on disk, and the clipboard HTML refers to it only by path.
            File.Copy(filename, file, true);
            Clipboard.Clear();
            string htmlPath = file.Replace("\\", "/");
            // The UTF-8 byte count of the path is added to fixed constants, so EndHTML and
            // EndFragment follow the length of the inserted path.
            int pathBytes = Encoding.UTF8.GetByteCount(htmlPath);
            Clipboard.SetText(String.Format(
                "Version:0.9\r\nStartHTML:00000176\r\nEndHTML:{1:00000000}\r\nStartFragment:00000210\r\nEndFragment:{2:00000000}\r\nSourceURL:file:///C:/Develop/ADITALL/MIXER/playerAS3/bin/sharp-copy-test.html\r\n<html><body>\r\n<!--StartFragment-->\r\n<p><strong></strong><img src=\"file:///{0}\" /></p>\r\n<!--EndFragment-->\r\n</body>\r\n</html>\r\n"
                , htmlPath, 298 + pathBytes, 260 + pathBytes), TextDataFormat.Html);
        }

        /// <summary>
        /// 直接将一个形状的顶点坐标赋予到另外一个形状上呢；如果要求顶点数量完全相同有点苛刻；那里现在默认修改部分的顶点的点的坐标值为较小值；如果只有一个点的形状会让所有多余的顶点归于同一个点；
        /// <para> 入口参数 shape1 为补间开始形状，shape2为结束形状，count为需要补偿几个形状个数；</para>
        /// </summary>
        /// <param name="shape1"></param>
        /// <param name="shape2"></param>
        /// <param name="count"></param>
        public static List<Shape> TweenShapesWithSameNodesCount(Shape shape1, Shape shape2, int count)
        {
            // Returns null when shape1's parent is not a Slide, when either shape is not an
            // autoshape or freeform, or when the node counts differ; otherwise it returns count
            // new freeforms between the two shapes.
            List<Shape> result = new List<Shape>();
            Slide sld = shape1.Parent as Slide;
            if (sld == null) return null;
            if ((!(shape1.Type == MsoShapeType.msoAutoShape || shape1.Type == MsoShapeType.msoFreeform)) || (!(shape2.Type == MsoShapeType.msoAutoShape || shape2.Type == MsoShapeType.msoFreeform)))
            {
                MessageBox.Show("请选择两个矢量形状");
                return null;
            }
            else if (!(shape1.Nodes.Count == shape2.Nodes.Count))
            {
                MessageBox.Show("目前只支持拥有相同顶点数量的两个矢量形状之间的补间");
                return null;
            }
            else
            {
                // Node counts are compared before this conversion, which leaves each outline
                // unchanged.
                if (shape1.Type == MsoShapeType.msoAutoShape)    //如果是自选图形，带线条的，则会增加一个形状，但并不是错误的。
                {
                    shape1.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    shape1.Nodes.Delete(2);
                }
                if (shape2.Type == MsoShapeType.msoAutoShape)    //如果是自选图形，带线条的，则会增加一个形状，但并不是错误的。
                {
                    shape2.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    shape2.Nodes.Delete(2);
                }
                int numNodes = shape1.Nodes.Count;

                // Flat buffer with one block of numNodes entries per tween shape; tween k, node l
                // sits at (k - 1) * numNodes + l - 1, so with numNodes 4, tween 2 node 3 is entry
                // 6.
                var nodeInfos = new ShapeNodeInfo[count * numNodes];  //计算平均值使用

                //得到两个弓形
                //算出中间形状的点的坐标
                for (int l = 1; l <= numNodes; l++)
                {
                    float shape1X = shape1.Nodes[l].Points[1, 1];
                    float shape1Y = shape1.Nodes[l].Points[1, 2];
                    float shape2X = shape2.Nodes[l].Points[1, 1];
                    float shape2Y = shape2.Nodes[l].Points[1, 2];
                    MsoSegmentType segmentType;
                    try
                    {
                        // Segment and editing types come from shape1 only; if reading one throws,
                        // line and corner are used instead.
                        segmentType = shape1.Nodes[l].SegmentType;
                    }
                    catch
                    {
                        segmentType = MsoSegmentType.msoSegmentLine;
                    }

                    MsoEditingType editingType;
                    try
                    {
                        editingType = shape1.Nodes[l].EditingType;
                    }
                    catch
                    {
                        editingType = MsoEditingType.msoEditingCorner;
                    }

                    // Dividing by count + 1 leaves out both end shapes; for x going from 0 to 90
                    // with count 2, the tweens sit at 30 and 60.
                    double xT = (shape2X - shape1X) / (count + 1);
                    double yT = (shape2Y - shape1Y) / (count + 1);

                    for (int k = 1; k <= count; k++)
                    {
                        int index = (k - 1) * numNodes + l - 1;
                        var si = new ShapeNodeInfo();
                        si.X = (float)(shape1X + xT * k);
                        si.Y = (float)(shape1Y + yT * k);
                        si.SegmentType = segmentType;
                        si.EditingType = editingType;
                        nodeInfos[index] = si;
                    }
                }


                for (int i = 1; i <= count; i++)
                {
                    int newIndex = (i - 1) * numNodes;
                    // Each tween starts at its own node 1; the stored editing types are not passed
                    // on, as the builder always uses corner.
                    FreeformBuilder fbd = sld.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, nodeInfos[newIndex].X, nodeInfos[newIndex].Y);
                    for (int j = 2; j <= numNodes; j++)
                    {
                        int indexInit = newIndex + j - 1;
                        if (nodeInfos[indexInit].SegmentType == MsoSegmentType.msoSegmentLine)
                        {
                            fbd.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, nodeInfos[indexInit].X, nodeInfos[indexInit].Y, 0, 0, 0, 0);
                        }
                        else
                        {
                            // A curve uses this entry and the next two as its control and end
                            // points, so curve nodes must come in threes inside each tween's
                            // block.
                            fbd.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, nodeInfos[indexInit].X, nodeInfos[indexInit].Y, nodeInfos[indexInit + 1].X, nodeInfos[indexInit + 1].Y, nodeInfos[indexInit + 2].X, nodeInfos[indexInit + 2].Y);
                            j = j + 2;   //两个控制点已经一并加入，指针向后移动两个位置
                        }
                    }
                    result.Add(fbd.ConvertToShape());
                }

                //向右微动一点点，避免出现不可编辑的情况
                for (int i = 0; i < result.Count; i++)
                {
                    // Node 2 of each result is shifted 0.001 to the right, which hardly changes
                    // the shape.
                    float oldX = result[i].Nodes[2].Points[1, 1];
                    float odlY = result[i].Nodes[2].Points[1, 2];
                    float controlF = 0.001f;
                    float newX = (oldX + controlF);
                    result[i].Nodes.SetPosition(2, newX, odlY);
                }
                return result;
            }
        }

        /// <summary>
        /// 获取点是否在形状内部
        /// </summary>
        /// <param name="shape">传入形状</param>
        /// <param name="points">传入点</param>
        /// <returns>返回点是否在形状内部</returns>
        public static bool[] IsPointsInShape(Shape shape, List<PointF> points)
        {
            // Even-odd ray test: the outline is turned into straight edges and a leftward ray from
            // each point is counted against them; odd means inside.
            bool[] res = new bool[points.Count];

            //复制出一个形状副本，处理此形状；这样即使改变了shape也会delete掉
            Shape sp = null;
            // Other shapes are tested on a converted duplicate that is put back at the original
            // position and deleted at the end, so the caller's shape is not changed.
            if (shape.Type == MsoShapeType.msoFreeform)
                sp = shape;
            else
            {
                var x = shape.Left; var y = shape.Top;
                sp = shape.Duplicate()[1];
                sp.Left = x; sp.Top = y;
                sp.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                sp.Nodes.Delete(2);
            }
            // The prefilter is a square drawn around the circle through the shape's corners. Its
            // half side is half the diagonal, so rotated shapes still fall inside it. For a 30×40
            // shape, boundRadius is 25.
            float boundRadius = (float)Math.Sqrt(shape.Width * shape.Width + shape.Height * shape.Height) / 2;
            // x0 and y0 are the top-left corner of the prefilter square, centred on the shape's
            // centre.
            float x0 = shape.Left + shape.Width / 2 - boundRadius; float y0 = shape.Top + shape.Height / 2 - boundRadius;

            var lines = new List<MelviniaLineF>();
            int count = sp.Nodes.Count;
            var segmentTypes = PpXml.MelviniaSegmentTypeList(sp);
            float x1, y1, gapX = 0, gapY = 0, lastX = 0, lastY = 0, startx = 0, starty = 0, endx = 0, endy = 0, controlx1 = 0, controly1 = 0, controlx2 = 0, controly2 = 0;
            x1 = sp.Nodes[1].Points[1, 1];
            y1 = sp.Nodes[1].Points[1, 2];
            for (int i = 1; i < count; i++)     //不用循环弓形的所有点，只需配对一根线段的两个顶点即可
            {
                // Before a new subpath starts, the previous one is closed with an extra edge when
                // it ended with Close and its end is more than 1 from its start.
                if (segmentTypes[i + 1] == MelviniaSegmentType.MoveTo)
                {
                    if (segmentTypes[i] == MelviniaSegmentType.Close && Math.Sqrt(gapX * gapX + gapY * gapY) > 1)                  //只有每次新的形状的一开始才会执行此命令，中间的部分自动被划过去了。
                    {
                        lines.Add(new MelviniaLineF(lastX, lastY, x1, y1));        //原来的起点和终点连接到了一起
                    }
                    x1 = (float)sp.Nodes[i + 1].Points[1, 1];
                    y1 = (float)sp.Nodes[i + 1].Points[1, 2];               //一个新的形状。
                }
                else
                {
                    if (segmentTypes[i + 1] == MelviniaSegmentType.Line || segmentTypes[i + 1] == MelviniaSegmentType.Close)
                    {
                        // ShapeMethod.LinePoint supplies the endpoints of the straight segment
                        // that starts at node i.
                        ShapeMethod.LinePoint(sp, i, ref startx, ref starty, ref endx, ref endy);
                        lines.Add(new MelviniaLineF(startx, starty, endx, endy));
                    }
                    else if (segmentTypes[i + 1] == MelviniaSegmentType.Control)
                    {
                        // Curves are flattened into 100 chords at steps of 0.01 along the curve
                        // parameter, starting from the curve's start point.
                        Bezier.CurverPoint(sp, i, ref startx, ref starty, ref controlx1, ref controly1, ref controlx2, ref controly2, ref endx, ref endy);
                        float nowX = startx; float nowY = starty;
                        float ax = 0, ay = 0;
                        for (float f = 0.01f; f <= 1.0f; f += 0.01f)
                        {
                            ax = (float)Bezier.Bezier3(startx, controlx1, controlx2, endx, f);
                            ay = (float)Bezier.Bezier3(starty, controly1, controly2, endy, f);
                            lines.Add(new MelviniaLineF(nowX, nowY, ax, ay));
                            nowX = ax; nowY = ay;
                        }
                        i += 2;
                    }
                    // The last end point and its gap to the subpath start are kept for the closing
                    // checks.
                    lastX = endx; lastY = endy;
                    gapX = x1 - lastX; gapY = y1 - lastY;
                }
            }
            // The final subpath is closed whenever its gap is more than 1, whatever its last
            // segment type.
            if (Math.Sqrt(gapX * gapX + gapY * gapY) > 1)
            {
                lines.Add(new MelviniaLineF(lastX, lastY, x1, y1)); //把末项与最终点连接起来
            }

            for (int i = 0; i < points.Count; i++)
            {
                // Points outside the prefilter square are reported as outside without any edge
                // test.
                if (points[i].X < x0 || points[i].X > x0 + boundRadius * 2 || points[i].Y < y0 || points[i].Y > y0 + boundRadius * 2)
                {
                    res[i] = false;
                }
                else
                {
                    // The ray runs horizontally from the point leftwards to the square's left
                    // edge.
                    MelviniaLineF aLine = new MelviniaLineF(points[i].X, points[i].Y, x0, points[i].Y);    //从点i向左绘制一条具有冒险性的射线
                    int count1 = 0;
                    for (int j = 0; j < lines.Count; j++)
                    {
                        // Edges that start exactly at the point's height and to its left are
                        // counted without an intersection test: 2 when the end is at that height
                        // as well, 1 otherwise; all other edges use YHMath.IsLineSection.
                        if (points[i].Y == lines[j].StartPoint.Y && points[i].X > lines[j].StartPoint.X && points[i].Y == lines[j].EndPoint.Y && points[i].X > lines[j].StartPoint.X)
                        {
                            count1 += 2;
                        }
                        else if (points[i].Y == lines[j].StartPoint.Y && points[i].X > lines[j].StartPoint.X)
                        {
                            count1 += 1;
                        }
                        else if (YHMath.IsLineSection(aLine, lines[j]))
                        {
                            count1 += 1;
                        }
                    }
                    // For a point inside a square, the ray crosses only the left edge once, the
                    // count is 1, and the point is inside.
                    res[i] = (count1 % 2 == 1);
                }
            }
            // Only the temporary duplicate is deleted; a freeform passed in is left on the slide.
            if (sp != shape)
                sp.Delete();

            return res;
        }

        /// <summary>
        /// 随机分布形状到恰当的位置
        /// </summary>
        /// <param name="shapes">传入的形状列表</param>
        /// <param name="left">X最小值</param>
        /// <param name="top">Y最小值</param>
        /// <param name="right">X最大值</param>
        /// <param name="bottom">Y最大值</param>
        public static void RandomDistribute(List<Shape> shapes, float left, float top, float right, float bottom)
        {
            // The seed is the current millisecond (0 to 999), so calls made within the same
            // millisecond give the same layout.
            Random rd = new Random(DateTime.Now.Millisecond);
            for (int i = 0; i < shapes.Count; i++)
            {
                // Left falls in [left, right - width) so the shape stays inside the area; for left
                // 0, right 100 and width 20, Left lies in [0, 80). A shape wider than the area
                // makes the factor negative, which puts Left at or before left.
                shapes[i].Left = left + rd.NextDouble().ToFloat() * (right - left - shapes[i].Width);
                shapes[i].Top = top + rd.NextDouble().ToFloat() * (bottom - top - shapes[i].Height);
            }
        }
    }
}
