/*
 * Reads the Open XML that PowerPoint puts on the clipboard for slides, shapes and selections. Each
 * reader copies the object, takes the data stored under a named clipboard format as a ZIP package,
 * extracts one XML entry and parses it. Autoshapes are first duplicated in place and turned into
 * freeforms, so their outline appears as an explicit path list, and the duplicate is deleted
 * afterwards. SpXElement feeds the two path readers, which turn DrawingML path commands into
 * segment types and, with the shape's Nodes, into point lists. Picture media is found by
 * extracting a slide package to a temp folder and following the picture's relationship, then
 * copying the file into a cache folder. Every reader overwrites the system clipboard, and
 * GetShapesName can also change the active window's slide.
 */
using System ;
using System.Collections.Generic ;
using System.Linq ;
using System. Text ;
using PPt = Microsoft . Office . Interop . PowerPoint ;
using Microsoft . Office . Interop . PowerPoint ;
using System . IO ;
using System . Windows . Forms ;
using Ionic . Zip ;
using System . Collections ;
using System . Xml ;
using System . Xml . Linq ;
using Newtonsoft . Json ;

namespace MiriRen {

	
	public static class PpXml {

        /// <summary>
        /// Name of the clipboard format whose data is a MemoryStream holding a ZIP package for
        /// copied slides; GetSlideXDocument and GetSelectionXDcoument read it, and SlideToFolder
        /// uses its own copy of this string.
        /// </summary>
        public static string SlideClipboardFormat {
            get { return "PowerPoint 14.0 Slides Package"; }
        }

        /// <summary>
        /// Entry inside the slide package holding the slide XML; only this one entry name is read.
        /// </summary>
        public static string SlideFilename {
            get { return "clipboard/slides/slide1.xml"; }
        }

        /// <summary>
        /// Relationships part for slide1.xml inside the slide package; GetEmbedFilename reads the
        /// same part from disk, under a backslash form of this path, after SlideToFolder has
        /// extracted the package.
        /// </summary>
        public static string SlideRelFilename {
            get { return "clipboard/slides/_rels/slide1.xml.rels"; }
        }

        /// <summary>
        /// Clipboard format whose data is a ZIP package for copied shapes; the shape readers parse
        /// its drawing entry.
        /// </summary>
        public static string ShapeClipboardFormat {
            get { return "Art::GVML ClipFormat"; }
        }

        /// <summary>
        /// Drawing entry inside the shape package; SpXElement looks up the same name written out as
        /// a literal.
        /// </summary>
        public static string ShapeFilename {
            get { return "clipboard/drawings/drawing1.xml"; }
        }

        //取得命名空间的字符串
        public static string NamespaceA {
            // String form of the DrawingML main namespace, registered under the prefix a for the
            // XPath queries in GetShapeMediaFile.
            get { return "http://schemas.openxmlformats.org/drawingml/2006/main"; }
        }

        public static string NamespaceR {
            get { return "http://schemas.openxmlformats.org/officeDocument/2006/relationships"; }
        }

        public static string NamespaceP {
            get { return "http://schemas.openxmlformats.org/presentationml/2006/main"; }
        }

        //取得命名空间的XNamespace
        public static XNamespace XNamespaceA {
            // LINQ to XML form of the same namespace; MelviniaSegmentTypeList compares element
            // namespaces with it so only a:path elements are walked.
            get { return "http://schemas.openxmlformats.org/drawingml/2006/main"; }
        }

        public static XNamespace XNamespaceR {
            get { return "http://schemas.openxmlformats.org/officeDocument/2006/relationships"; }
        }

        public static XNamespace XNamespaceP {
            get { return "http://schemas.openxmlformats.org/presentationml/2006/main"; }
        }

        /// <summary>
        /// Copies the slide, reads the slide package from the clipboard and returns slide1.xml
        /// parsed, or null when the package has no such entry or the entry is a directory.
        /// </summary>
        public static XDocument GetSlideXDocument(Slide slide) {
            //调用slide对象的Copy方法
            slide.Copy();
            //清除剪贴板原有内容
            Clipboard.Clear();
     
            //重新将当前幻灯片复制
            slide.Copy();
            //获取当前剪贴板内容
            object obj = Clipboard.GetData(SlideClipboardFormat);

            //复制内容转换为内存流
            using(var memoryStream = obj as MemoryStream) {
                //把字节流游标定位到起始位置
                memoryStream.Seek(0, SeekOrigin.Begin);
                //实例化内存流
                var clipboardZipFile = ZipFile.Read(memoryStream);
                //判断解压文件是否为空
                if(clipboardZipFile != null) {
                    //获取压缩包中名称为slideFileName的文件对象
                    var slideFileEntry = clipboardZipFile[SlideFilename];
                    //判断解压文件不为空且不是目录文件
                    if(slideFileEntry != null && !slideFileEntry.IsDirectory) {
                        //实例化内存流
                        var slideFileStream = new MemoryStream();
                        //释放出文件流
                        slideFileEntry.Extract(slideFileStream);
                        //移动游标到文件起始位置
                        slideFileStream.Seek(0, SeekOrigin.Begin);
			// Returning from inside the using block still disposes the clipboard stream; by then
			// the slide XML has been fully loaded into the document.
			return XDocument.Load(slideFileStream);
                    }
                }
            }

            return null;
        }

        //获取描述形状的XDocument
        public static XDocument GetShapeXDocument(Shape shape, bool autoConvertToFreeform = true) {
            XDocument document = null;
            Microsoft.Office.Interop.PowerPoint.Shape cloudShape = null;

            //判断传入形状是自选图形且允许自动转换为任意多边形，则转换为任意多边形后在返回XElement
            //判断传入形状是任意多边形则直接返回XElement
            if(shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape & autoConvertToFreeform) {
                // Position is read before Duplicate so the copy can be placed exactly over the
                // original.
                var left = shape.Left;
                var top = shape.Top;
                // Duplicate returns a ShapeRange, indexed from 1, holding the single new shape;
                // the original shape is not changed.
                cloudShape = shape.Duplicate()[1];
                cloudShape.Left = left;
                cloudShape.Top = top;
                // Insert(1, ...) adds a node after node 1, making it node 2, and Delete(2) removes
                // it again. The outline ends up unchanged, but node editing makes the duplicate a
                // freeform, so its XML carries an explicit path instead of a preset geometry.
                cloudShape.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                cloudShape.Nodes.Delete(2);
            }
            else
                cloudShape = shape;

            // Only the second Copy is read; the Clear between the two calls leaves no format from
            // an earlier copy on the clipboard next to it.
            cloudShape.Copy();
            Clipboard.Clear();
            cloudShape.Copy();

            //声明剪贴板内存流
            MemoryStream clipboardStream = null;
            //声明临时内存流
            MemoryStream slideTempStream = new MemoryStream();
            //获取剪贴板冗余信息
            clipboardStream = Clipboard.GetData(ShapeClipboardFormat) as MemoryStream;
            //将压缩流游标指向起始位置
            clipboardStream.Seek(0, SeekOrigin.Begin);
            //取出剪贴板冗余压缩中的文档文件
            ZipFile clipboardZipFile = ZipFile.Read(clipboardStream);
            // The drawing XML describes cloudShape, so for a converted autoshape the ids and names
            // in it belong to the duplicate, not to the original shape.
            var slideTempFile = clipboardZipFile[ShapeFilename];
            slideTempFile.Extract(slideTempStream);
            //将压缩流游标指向起始位置
            slideTempStream.Seek(0, SeekOrigin.Begin);
            document = XDocument.Load(slideTempStream);
            clipboardStream.Dispose();
            slideTempStream.Dispose();
            // Only the temporary duplicate is deleted, after its XML has been read; the shape
            // passed in is never removed.
            if(cloudShape != shape)
                cloudShape.Delete();
            return document;
        }

        //返回描述形状的pathLst节点
        public static XElement GetShapePathLstXml(Microsoft.Office.Interop.PowerPoint.Shape shape, bool autoConvertToFreeform = true) {

            // Only autoshapes and freeforms have node outlines to read; lines, pictures, groups
            // and all other types throw here before anything is copied.
            if(shape.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape && shape.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)
                throw new Exception("传入的形状格式不正确");

            XDocument document = null;
            XElement element = null;
            Microsoft.Office.Interop.PowerPoint.Shape cloudShape = null;
            //判断传入形状是自选图形且允许自动转换为任意多边形，则转换为任意多边形后在返回XElement
            //判断传入形状是任意多边形则直接返回XElement
            if(shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape & autoConvertToFreeform) {
                var left = shape.Left;
                var top = shape.Top;
                cloudShape = shape.Duplicate()[1];
                cloudShape.Left = left;
                cloudShape.Top = top;
                cloudShape.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                cloudShape.Nodes.Delete(2);
            }
            else
                cloudShape = shape;

            cloudShape.Copy();
            Clipboard.Clear();
            cloudShape.Copy();

            //声明剪贴板内存流
            MemoryStream clipboardStream = null;
            //声明临时内存流
            MemoryStream slideTempStream = new MemoryStream();
            //获取剪贴板冗余信息
            clipboardStream = Clipboard.GetData(ShapeClipboardFormat) as MemoryStream;
            //将压缩流游标指向起始位置
            clipboardStream.Seek(0, SeekOrigin.Begin);

            //取出剪贴板冗余压缩中的文档文件
            ZipFile clipboardZipFile = ZipFile.Read(clipboardStream);
            var slideTempFile = clipboardZipFile[ShapeFilename];
            slideTempFile.Extract(slideTempStream);
            //将压缩流游标指向起始位置
            slideTempStream.Seek(0, SeekOrigin.Begin);
            document = XDocument.Load(slideTempStream);
            clipboardStream.Dispose();
            slideTempStream.Dispose();
            // Matches by local name in any namespace and takes the first pathLst in document
            // order; for a single copied shape that is its geometry path list.
            var pathLstQueble = from e in document.Root.Descendants() where e.Name.LocalName == "pathLst" select e;
            if(pathLstQueble.Count() > 0) {
                element = pathLstQueble.ToList()[0];
            }
            // The duplicate is deleted before the method returns either the path list or null when
            // no pathLst was found.
            if(cloudShape != shape)
                cloudShape.Delete();
            return element;
        }

        /// <summary>
        /// Returns the drawing XML for a shape selection or slide1.xml for a slide selection; any
        /// other selection type throws before the clipboard is touched.
        /// </summary>
        public static XDocument GetSelectionXDcoument(Selection sel) {
            var copyFormat = "";
            var memoryFileName = "";
            //通过复制动作将选择区域复制到剪贴板
            //获取选择区域的克隆
            if(sel.Type == PpSelectionType.ppSelectionShapes) {
                copyFormat = ShapeClipboardFormat;
                memoryFileName = ShapeFilename;
            }
            else if(sel.Type == PpSelectionType.ppSelectionSlides) {
                copyFormat = SlideClipboardFormat;
                memoryFileName = SlideFilename;
            }
            else {
                throw new Exception("运行时出错");
            }
            // As in the other readers, the clipboard is cleared between two copies so only the
            // second copy's formats remain.
            sel.Copy();
            Clipboard.Clear();
            sel.Copy();

            XDocument document = null;
            //声明剪贴板内存流
            MemoryStream clipboardStream = null;
            //声明临时内存流
            MemoryStream slideTempStream = new MemoryStream();

            //获取剪贴板冗余信息
            clipboardStream = Clipboard.GetData(copyFormat) as MemoryStream;
            //将压缩流游标指向起始位置
            clipboardStream.Seek(0, SeekOrigin.Begin);

            //取出剪贴板冗余压缩中的文档文件
            ZipFile clipboardZipFile = ZipFile.Read(clipboardStream);
            // The entry name chosen above must match the format chosen above: drawing1.xml is read
            // from the shape package and slide1.xml from the slide package.
            var slideTempFile = clipboardZipFile[memoryFileName];
            slideTempFile.Extract(slideTempStream);
            //将压缩流游标指向起始位置
            slideTempStream.Seek(0, SeekOrigin.Begin);
            document = XDocument.Load(slideTempStream);
            clipboardStream.Dispose();
            slideTempStream.Dispose();

            // The document is loaded before the streams are disposed, so it stays usable after
            // them.
            return document;
        }

        //读取形状的名称
        public static string GetShapeName(Shape shape) {
            //通过复制动作将选择区域复制到剪贴板
            //获取选择区域的克隆
            shape.Copy();
            Clipboard.Clear();
            shape.Copy();
            object copyObject = Clipboard.GetData(ShapeClipboardFormat);
            using(var memoryStream = copyObject as MemoryStream) {
                memoryStream.Seek(0, SeekOrigin.Begin);
                var zipFile = ZipFile.Read(memoryStream);
                if(zipFile != null) {
                    var zipEntryDrawing = zipFile[ShapeFilename];
                    if(zipEntryDrawing != null && !zipEntryDrawing.IsDirectory) {
                        var fileStream = new MemoryStream();
                        zipEntryDrawing.Extract(fileStream);
                        fileStream.Seek(0, SeekOrigin.Begin);
                        var document = XDocument.Load(fileStream);
                        // cNvPr holds the id and name of each non-visual object in the drawing;
                        // the first one whose id equals shape.Id decides the result.
                        var shapeXElements = from s in document.Descendants() where s.Name.LocalName == "cNvPr" select s;
                        foreach(var element in shapeXElements) {
                            // Ids are compared as strings, so the attribute must be written the
                            // way Int32.ToString writes shape.Id; for example 12 matches, but 012
                            // does not.
                            if(element.Attribute("id").Value == shape.Id.ToString()) {
                                return element.Attribute("name").Value;
                            }
                        }
                    }
                }
                // Empty string when the drawing entry is missing or no cNvPr carries the shape's
                // id.
                return "";
            }
        }

        //读取传入的形状列表的名称的数组
        //为保证名称于形状一一对应，传回的数组中可含有空字符串“”
        public static string[] GetShapesName(List<Shape> shapes) {
            // Uses the add-in's application object, so this method can switch the slide shown in
            // the active window, and the copy below depends on that window's selection.
            var app = Globals.ThisAddIn.Application;
            Slide currSlide = app.ActiveWindow.View.Slide;
            //先将当前幻灯片移动到第一个形状所在的幻灯片上，并且只取shapes中在当前幻灯片上的形状
            foreach(var item in shapes) {
                // Parent is cast to Slide. The loop jumps at most once, to the slide of the first
                // shape found off the current slide; later shapes do not move the view.
                Slide itemSlide = item.Parent;
                if(itemSlide != null && currSlide != itemSlide) {
                    app.ActiveWindow.View.GotoSlide(itemSlide.SlideIndex);
                    break;
                }
            }

            List<string> shapesName = new List<string>();
            // Select2 is called on the list with msoTrue, and the next line copies whatever
            // ShapeRange the active window then has selected; unlike the other readers, no Clear
            // comes before this copy.
            shapes.Select2(Microsoft.Office.Core.MsoTriState.msoTrue);
            app.ActiveWindow.Selection.ShapeRange.Copy();
            //获取剪贴板冗余信息
            var copyObject = Clipboard.GetData(ShapeClipboardFormat);
            using(var memoryStream = copyObject as MemoryStream) {
                memoryStream.Seek(0, SeekOrigin.Begin);
                //取出剪贴板冗余压缩中的文档文件
                ZipFile clipboardZipFile = ZipFile.Read(memoryStream);
                var zipEntryDrawing = clipboardZipFile[ShapeFilename];
                if(zipEntryDrawing != null && !zipEntryDrawing.IsDirectory) {
                    var fileStream = new MemoryStream();
                    zipEntryDrawing.Extract(fileStream);
                    fileStream.Seek(0, SeekOrigin.Begin);
                    var document = XDocument.Load(fileStream);
                    var shapeXElements = from e in document.Descendants() where e.Name.LocalName == "cNvPr" select e;
                    // If the drawing has no cNvPr elements, or the entry is missing, an empty
                    // array is returned instead of one entry per shape.
                    if(shapeXElements.Count() > 0) {
                        //逐个并判断项目ID号与shapes中对应位置ID是否相同，如果不同，则跳过，并在最终返回数组中放置空字符串“”
                        foreach(var s in shapes) {
                            // For each shape, in input order, a fresh list of all cNvPr elements
                            // is scanned for the first one whose id equals the shape's Id.
                            var skiped = false;
                            var idList = shapeXElements.ToList();
                            foreach(var element in idList) {
                                // Here the id attribute is parsed as an Int32, unlike
                                // GetShapeName, which compares strings.
                                if(Convert.ToInt32(element.Attribute("id").Value) == s.Id) {
                                    shapesName.Add(element.Attribute("name").Value);
                                    idList.Remove(element);
                                    skiped = true;
                                    break;
                                }
                            }
                            // A shape with no matching cNvPr gets a single space, so the result
                            // keeps one entry per shape. Example: shapes with Ids 5, 9 and 12,
                            // where the drawing holds ids 5 and 12, give the name of 5, then " ",
                            // then the name of 12.
                            if(!skiped)
                                shapesName.Add(" ");
                        }
                    }
                }
            }
            return shapesName.ToArray();
        }

        //返回形状的路径坐标类型的列表
        public static List<MelviniaSegmentType> MelviniaSegmentTypeList(this Microsoft.Office.Interop.PowerPoint.Shape shape) {
            // Every list starts with this MoveTo before any entry taken from the shape, so for a
            // path the result has one more entry than the path has points.
            List<MelviniaSegmentType> typeList = new List<MelviniaSegmentType>();
            typeList.Add(MelviniaSegmentType.MoveTo);
            Microsoft.Office.Interop.PowerPoint.Shape cloudShape = null;
            // A line yields the fixed list MoveTo, MoveTo, Line without touching the clipboard.
            if(shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine) {
                typeList.Add(MelviniaSegmentType.MoveTo);
                typeList.Add(MelviniaSegmentType.Line);
                return typeList;
            }
            else {
                if(shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) {
                    // Autoshapes are read from a duplicate placed over the original and passed
                    // through ConvertToFreeform(true, false); freeforms are read directly, and
                    // every other type returns null.
                    cloudShape = shape.Duplicate()[1];
                    cloudShape.Left = shape.Left;
                    cloudShape.Top = shape.Top;
                    cloudShape.ConvertToFreeform(true, false);
                }
                else if(shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform) {
                    cloudShape = shape;
                }
                else {
                    return null;
                }
            }
            if(cloudShape != null) {
                try {
                    //定义形状XElement
                    var localDoc = cloudShape.SpXElement();
                    // SpXElement gives null when the first shape in the copied drawing does not
                    // carry cloudShape's id; in that case the duplicate is deleted and null is
                    // returned below.
                    if(localDoc != null) {
                        //定义路径坐标查询集合
                        var pathCollection = from e in localDoc.Descendants() where e.Name.Namespace == XNamespaceA && e.Name.LocalName == "path" select e;
                        if(pathCollection != null) {
                            // All a:path elements are walked in document order and their entries
                            // go into one list, so separate paths are set apart only by their own
                            // moveTo.
                            foreach(var path in pathCollection) {
                                foreach(var e in path.Elements()) {
                                    var funcName = e.Name.LocalName;
                                    // Only the element kinds are used, never their coordinates.
                                    // Example: moveTo, lnTo, lnTo, close gives MoveTo (the leading
                                    // one), MoveTo, Line, Close, because close overwrites the last
                                    // entry.
                                    switch(funcName) {
                                        case "moveTo":
                                        typeList.Add(MelviniaSegmentType.MoveTo);
                                        break;
                                        case "lnTo":
                                        typeList.Add(MelviniaSegmentType.Line);
                                        break;
                                        // Each curve adds two control points and an end point,
                                        // matching the three entries GetMelviniaShapeNodes adds
                                        // for the same element.
                                        case "cubicBezTo":
                                        //处理平滑的拐角,最后一个点加入CurveCorner
                                        typeList.Add(MelviniaSegmentType.Control);
                                        typeList.Add(MelviniaSegmentType.Control);
                                        typeList.Add(MelviniaSegmentType.CurveCorner);
                                        break;
                                        case "close":
                                        // close adds no entry of its own; it retypes the previous
                                        // one, so after a curve the CurveCorner becomes Close.
                                        typeList[typeList.Count - 1] = MelviniaSegmentType.Close;
                                        break;
                                        // Other path commands add no entry.
                                        default:
                    
                                        break;
                                    }
                                }
                            }
                        }
                        if(cloudShape != shape)
                            cloudShape.Delete();
                        // The duplicate is deleted before the list is returned; a freeform passed
                        // in is kept.
                        return typeList;
                    }
                    if(cloudShape != shape)
                        cloudShape.Delete();
            
                } catch {
                    // Any exception while reading deletes the duplicate and returns null instead
                    // of rethrowing.
                    if(cloudShape != shape)
                        cloudShape.Delete();
                    return null;
                }
            }
            // Reached when SpXElement gave null.
            return null;
        }

	//返回描述形状的点的列表
	public static List<MelviniaShapeNode> GetMelviniaShapeNodes(this Microsoft.Office.Interop.PowerPoint.Shape shape) {
            // Unlike MelviniaSegmentTypeList, no leading MoveTo is added; each entry comes from
            // one node of the shape.
            List<MelviniaShapeNode> nodeList = new List<MelviniaShapeNode>();
            Microsoft.Office.Interop.PowerPoint.Shape tempShape = null;
	    if(shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine) {
                // For a line, row 0 of the array from ShapeMethod.GetMsoLinePoints becomes the
                // MoveTo and row 1 the Line, with columns 0 and 1 passed as the coordinates.
                var points = ShapeMethod.GetMsoLinePoints(shape);
                var p1 = new MelviniaShapeNode(MelviniaSegmentType.MoveTo, points[0, 0], points[0, 1]);
                var p2 = new MelviniaShapeNode(MelviniaSegmentType.Line, points[1, 0], points[1, 1]);
                nodeList.Add(p1);
                nodeList.Add(p2);
                return nodeList;
            }
            else {
                // Autoshapes are read from a converted duplicate placed over the original,
                // freeforms directly; any other type throws here.
                if(shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) {
                    tempShape = shape.Duplicate()[1];
                    tempShape.Left = shape.Left;
                    tempShape.Top = shape.Top;
                    tempShape.ConvertToFreeform(true, false);
                }
                else if(shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)
                    tempShape = shape;
                else
                    throw new Exception("传入的形状不是矢量形状");

                if(tempShape != null) {
                    try {
		    //定义形状XElement
					var localDoc = SpXElement(tempShape);
		    //定义路径坐标查询集合
                    var pathLstQueble = from e in localDoc.Descendants() where e.Name.LocalName == "pathLst" select e;
                    // The pathLst is taken from the first sp in the copied drawing; the [0] index
                    // throws when there is none, or localDoc is null, and the finally block still
                    // deletes the duplicate as the exception leaves.
                    var pathLstList = pathLstQueble.ToList();
                    var pathLst = pathLstList[0];
                    var pathQuerable = from e in pathLst.Elements() where e.Name.LocalName == "path" select e;
                    var pathList = pathQuerable.ToList();
                    // i is a 1-based index into tempShape.Nodes that keeps running across all
                    // paths; the XML decides each node's type while the coordinates come from
                    // Nodes.
                    var i = 0;
                    foreach(var p in pathList) {
                        var queble = p.Elements();
                        foreach(var e in queble) {
                            // Incremented before each element is handled, so the first element
                            // reads node 1.
                            i++;
                            var funcName = e.Name.LocalName;
                            switch(funcName) {
                                case "moveTo":
                                {
                                    // Points is a 1-based array of the node's points; [1, 1] is
                                    // the x and [1, 2] the y of its first point.
                                    var x = (float)tempShape.Nodes[i].Points[1, 1];
                                    var y = (float)tempShape.Nodes[i].Points[1, 2];
                                    nodeList.Add(new MelviniaShapeNode(MelviniaSegmentType.MoveTo, x, y));
                                }
                                break;
                                case "lnTo":
                                {
                                    var x = (float)tempShape.Nodes[i].Points[1, 1];
                                    var y = (float)tempShape.Nodes[i].Points[1, 2];
                                    nodeList.Add(new MelviniaShapeNode(MelviniaSegmentType.Line, x, y));
                                }
                                break;
                                case "cubicBezTo":
                                {
                                    // Nodes i, i+1 and i+2 are read, and i then moves on by 2, so
                                    // the next element's increment lands on the node after the
                                    // curve.
                                    var x = (float)tempShape.Nodes[i].Points[1, 1];
                                    var y = (float)tempShape.Nodes[i].Points[1, 2];
                                    nodeList.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));
                                    //下一个点
                                    x = (float)tempShape.Nodes[i + 1].Points[1, 1];
                                    y = (float)tempShape.Nodes[i + 1].Points[1, 2];
                                    nodeList.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, x, y));
                                    //平滑点
                                    x = (float)tempShape.Nodes[i + 2].Points[1, 1];
                                    y = (float)tempShape.Nodes[i + 2].Points[1, 2];
                                    // A curve takes three consecutive nodes: two controls, then
                                    // the end point typed CurveCorner.
                                    nodeList.Add(new MelviniaShapeNode(MelviniaSegmentType.CurveCorner, x, y));

                                    //以上操作修改了i，需要调整
                                    i = i + 2;
                                }
                                break;
                                case "close":
                                {
                                    // close retypes the last node already added and has no node of
                                    // its own, so i is stepped back to undo the increment made for
                                    // it.
                                    nodeList[nodeList.Count - 1].MelviniaSegmentType = MelviniaSegmentType.Close;
                                    // Example: moveTo, lnTo, cubicBezTo, lnTo, close reads node 1,
                                    // node 2, nodes 3 to 5 and node 6; close steps i from 7 back
                                    // to 6 and turns the node-6 entry into Close.
                                    i--;
                                }
                                break;
                                default:
                    
                                break;
                            }
                        }
                    }
                    } finally {
                        // Runs on success and on any exception, so the duplicate never outlives
                        // the call; a freeform passed in is kept.
                        if(tempShape != shape)
                            tempShape.Delete();
                    }
                }
            }
            // An empty result is returned as null rather than as an empty list.
            return nodeList.Count == 0 ? null : nodeList;
        }

        //获取代表形状信息的Xelement
        public static XElement SpXElement(this Microsoft.Office.Interop.PowerPoint.Shape shape) {
            // Clears first, then copies once, so only this shape's formats are on the clipboard
            // when it is read.
            Clipboard.Clear();
            shape.Copy();
            IDataObject iData = new DataObject();
            iData = Clipboard.GetDataObject();
            string[] formats = iData.GetFormats();
            string format = ShapeClipboardFormat;
            var copyObject = iData.GetData(format);
            MemoryStream memoryStream = copyObject as MemoryStream;
            // Seek rewinds the clipboard stream before DotNetZip reads the package from it.
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
            memoryStream.Flush();
            try {
                
                //实例化内存流
                var clipboardZipFile = Ionic.Zip.ZipFile.Read(memoryStream);
                //判断解压文件是否为空
                if(clipboardZipFile != null) {
                    //获取压缩包中名称为slideFileName的文件对象
                    var drawingEntry = clipboardZipFile["clipboard/drawings/drawing1.xml"];
                    //判断解压文件不为空且不是目录文件
                    if(drawingEntry != null && !drawingEntry.IsDirectory) {
                        //实例化内存流
                        var drawingStream = new MemoryStream();
                        //释放出文件流
                        drawingEntry.Extract(drawingStream);
                        //移动游标到文件起始位置
                        drawingStream.Seek(0, System.IO.SeekOrigin.Begin);
                        //查找文件中第一个形状
                        var document = XDocument.Load(drawingStream);
                        // Takes the first sp in document order, matched by local name; if that sp
                        // is nested inside a group, it is a child of the group, not the group
                        // itself.
                        var doc = from e in  document.Descendants() where e.Name.LocalName == "sp" select e;

                        if(doc.Count() > 0) {
                            var spXElement = doc.ElementAt(0);
                            var nvSpRe = from e in spXElement.Descendants() where e.Name.LocalName == "nvSpPr" select e;
                            var nvSp = nvSpRe.ElementAt(0);
                            var cNvPrRe = from e in spXElement.Descendants() where e.Name.LocalName == "cNvPr" select e;
                            var cNvPr = cNvPrRe.ElementAt(0);
                            // The sp is returned only when its first cNvPr id equals shape.Id as a
                            // string; otherwise, or when there is no sp at all, null is returned.
                            if(cNvPr.Attribute("id").Value == shape.Id.ToString())
                                return spXElement;
                        }

                    }
                }
            } catch {
            }
            // Any exception inside the try, such as a missing nvSpPr, is swallowed and also ends
            // here with null.
            return null;
        }

        //获取图片形状的媒体文件
        public static string GetShapeMediaFile(Microsoft.Office.Interop.PowerPoint.Shape shape) {
            // Needs a shape whose Parent is a Slide: the whole slide is extracted to disk and
            // searched for the picture with the same id.
            string embedFilename = string.Empty;
            string slideFolder;
            Slide slide = shape.Parent as Slide;
            SlideToFolder(slide, out slideFolder);
            // SlideToFolder extracts the package with its own entry paths, so the slide XML sits
            // at clipboard\slides\slide1.xml under the returned folder.
            string documentFile = slideFolder + "\\clipboard\\slides\\slide1.xml";
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(documentFile);

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmldoc.NameTable);
            nsmgr.AddNamespace("p", NamespaceP);
            nsmgr.AddNamespace("a", NamespaceA);
            nsmgr.AddNamespace("r", NamespaceR);

            // Only p:pic elements that are direct children of the slide's shape tree are searched,
            // so a picture inside a group is not matched and the empty string is returned.
            string xPath = "/p:sld/p:cSld/p:spTree/p:pic";
            string cNvPrPath = xPath + "/p:nvPicPr/p:cNvPr";
            string id = shape.Id.ToString();

            XmlNodeList picNodes = xmldoc.SelectNodes(xPath, nsmgr);
            XmlNode targetPicNode = null;
            foreach(XmlNode node in picNodes) {

                XmlNode cNvPrNode = node.SelectSingleNode("p:nvPicPr/p:cNvPr", nsmgr);
                // The picture is chosen by comparing its cNvPr id with shape.Id as strings; the
                // first match wins.
                if(cNvPrNode.Attributes["id"].Value == id) {
                    targetPicNode = node;
                    break;
                }
            }
            if(targetPicNode != null) {
                XmlNode blipNode = targetPicNode.SelectSingleNode("p:blipFill/a:blip", nsmgr);
                // r:embed holds the relationship id of the image in the slide's rels part;
                // GetEmbedFilename turns it into a path under the extracted folder.
                string embedId = blipNode.Attributes["r:embed"].Value;
                string embedFile = GetEmbedFilename(slideFolder, embedId);
                // The cache folder name is precise to the second. A second copy of the same file
                // name into that folder in the same second is given a unique name instead, so the
                // first copy is kept.
                string buffFolder = MyAssembly.GetFolder.GifCache() + "\\" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
                if(!Directory.Exists(buffFolder))
                    Directory.CreateDirectory(buffFolder);
                embedFilename = buffFolder + "\\" + Path.GetFileName(embedFile);
                // If a file of that name already exists, a 32-character hex GUID ("N" format) is
                // put before the extension, for example "photo <guid>.png" instead of photo.png.
                if(File.Exists(embedFilename))
                    embedFilename = buffFolder + "\\" + Path.GetFileNameWithoutExtension(embedFile) + " " + Guid.NewGuid().ToString("N") + Path.GetExtension(embedFile);
                // File.Copy is called without overwrite; the renaming above is what keeps it from
                // colliding with an existing file.
                File.Copy(embedFile, embedFilename);
                // After a successful copy the extracted slide folder is deleted and the cached
                // copy's path is returned.
                if(File.Exists(embedFilename)) {
                    Directory.Delete(slideFolder, true);
                    return embedFilename;
                }
                else {
                    // Otherwise the path inside the extracted folder is returned, and that folder
                    // is kept so the path still points to a file.
                    return embedFile;
                }
            }
            else
                return embedFilename;
        }

        //通过图片嵌入Id获取文件名
        static string GetEmbedFilename(string slideTempfolder, string embedId) {
            // Reads the rels part of the extracted slide package and returns the full path for the
            // relationship with the given Id, or an empty string if none matches.
            string relsFile = slideTempfolder + "\\clipboard\\slides\\_rels\\slide1.xml.rels";
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(relsFile);
            XmlNode slideRelationships = xmldoc.DocumentElement;
            string targsrt = string.Empty;
            foreach(XmlNode node in slideRelationships.ChildNodes) {
                // Only the first matching relationship counts; every child of the root is read
                // through its Id and Target attributes.
                if(node.Attributes["Id"].Value == embedId) {
                    targsrt = node.Attributes["Target"].Value;
                    break;
                }
            }
            if(!string.IsNullOrEmpty(targsrt)) {
                // Drops the first two characters of the relative target and turns slashes into
                // backslashes. Example: ../media/image1.png becomes \media\image1.png, then
                // <folder>\clipboard\media\image1.png.
                targsrt = targsrt.Substring(2).Replace('/', '\\');
                targsrt = slideTempfolder + "\\clipboard" + targsrt;
            }
            return targsrt;
        }

        //将幻灯片保存到临时目录,并返回存放目录路径
        //返回的文件夹中有2个文件：1个是原始xml文档，另一个放有媒体文件的文件夹
        //文件夹名称有日期戳
        public static void SlideToFolder(Slide slide, out string tempSlideFolder) {
            // Extracts the copied slide package into a new folder under the user's temp path; the
            // folder path is the only result, given through the out parameter.
            string tempFolder = Path.GetTempPath();
            // The folder name is the time to the second plus " slide" and the slide index, so two
            // calls for the same slide within one second use the same folder.
            string timeFloder = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
            //保存文件的目录位置。
            tempSlideFolder = Path.Combine(tempFolder, timeFloder + " slide" + slide.SlideIndex);
            Clipboard.Clear();
            slide.Copy();
            // Same string as SlideClipboardFormat.
            string slideClipboardFormat = "PowerPoint 14.0 Slides Package";
            IDataObject iData = Clipboard.GetDataObject();
            var copyObject = iData.GetData(slideClipboardFormat);
            MemoryStream memoryStream = copyObject as MemoryStream;
            // ExtractAll recreates the package's entry paths under the folder, which is why
            // callers find clipboard\slides\slide1.xml and the media files there.
            var zipFile = ZipFile.Read(memoryStream);
            zipFile.ExtractAll(tempSlideFolder);
        }
	}
}
