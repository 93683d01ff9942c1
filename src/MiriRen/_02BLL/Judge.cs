/*
 * Answers questions about the active PowerPoint presentation for an add-in: whether a selection is
 * one shape or starts with a line, whether a shape, a group's children or an effect's target are
 * animated on the slide, whether an auto shape or freeform ends where it starts, and whether a
 * custom layout is used by some slide. GetGroupItemsCount reports a selected group's item count in
 * a message box instead. Several methods read the current slide or presentation through the shared
 * static app field, so they need an open window showing a slide. IsEffHasShp instead copies the
 * slide to the clipboard and parses its packaged XML to compare shape ids with animation targets.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PPT = Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using Ionic.Zip;
using System.Collections;

namespace MiriRen._02BLL
{
    static class Judge
    {
        //判断Effect对象是否是指定slide中的生效动画
        public static bool IsEffHasShp_backup(Effect eff)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> sldShapesList = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // The slide comes from the active window's view, not from eff, so the result depends
            // on which slide is on screen.
            Microsoft.Office.Interop.PowerPoint.Slide curSld = app.ActiveWindow.View.Slide;
            if (curSld.Shapes.Count == 0)
            {
                return false;
            }
            else
            {
                sldShapesList = MyMethod.GetSldShapes(curSld);
                // Reading eff.Shape or an item's Id goes through interop; any exception there is
                // reported as no match.
                try
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape item in sldShapesList)
                    {
                        // Shape ids are compared, as in IsShpHasEff, so separately obtained
                        // interop references to one shape match.
                        if (eff.Shape.Id == item.Id)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    return false;
                }
                return false;
            }
        }

        //复制slide，将指定slide的xml文本读入内存，再在内存里判断
        public static bool IsEffHasShp(Microsoft.Office.Interop.PowerPoint.Slide slide, Effect effect)
        {
            List<int> shpIdList = new List<int>();
            bool hasShpId = false;

            //创建数据流
            MemoryStream streamPackageSlide = new MemoryStream();
            MemoryStream streamShapeFile = new MemoryStream();


            // After these three steps the clipboard holds this slide's second copy, which is the
            // data read below.
            slide.Copy();//此幻灯片已被复制进入剪切板
            System.Windows.Forms.Clipboard.Clear();//清理剪切板
            slide.Copy();

            //读取ppt软件（乱码）与程序（Unicode字符集，有ZIP标记）约定的粘贴板中获取到的需要的pptx幻灯片压缩包
            streamPackageSlide = System.Windows.Forms.Clipboard.GetData(PpXml.SlideClipboardFormat) as MemoryStream;//服务属于微软自己的数据格式
            // The stream is rewound so ZipFile.Read parses the package from its first byte.
            streamPackageSlide.Seek(0, SeekOrigin.Begin);
            ZipFile zipFilePackageSlide = ZipFile.Read(streamPackageSlide);


            //获取指定幻灯片的详细代码，写入数据流
            ZipEntry shpsEntry = zipFilePackageSlide[PpXml.ShapeFilename];
            // The entry named by PpXml.ShapeFilename is extracted into the second stream, then
            // rewound and loaded as XML.
            shpsEntry.Extract(streamShapeFile);
            streamShapeFile.Seek(0, SeekOrigin.Begin);
            XDocument xmlShapesDocument = XDocument.Load(streamShapeFile);


            string spid = "";
            // Each cNvPr holds a shape's id; one whose grandparent is a lockedCanvas is skipped.
            // Example: a shape whose cNvPr has id="4" adds 4 to shpIdList.
            foreach (XElement item in xmlShapesDocument.Descendants())
            {
                if (item.Name.LocalName == "cNvPr")
                {
                    if (item.Parent.Parent.Name.LocalName == "lockedCanvas")
                    {
                        continue;
                    }
                    spid = item.Attribute("id").Value;
                    shpIdList.Add(Convert.ToInt32(spid));
                }
            }


            //获取maj_seq
            XElement timingXE = null;
            // Only the first timing element is used; the spTgt search below runs under it. A slide
            // without animations has none, and then no target matches.
            foreach (XElement item in xmlShapesDocument.Descendants())
            {
                if (item.Name.LocalName == "timing")
                {
                    timingXE = item;
                    break;
                }
            }


            //获取maj_seq下所有的spTgt
            IEnumerable<XElement> spTgts = from sp in timingXE?.Descendants() ?? Enumerable.Empty<XElement>()
                                           where sp.Name.LocalName == "spTgt"
                                           select sp;



            // Both tests must hold. Example: effect.Shape.Id is 4 and a spTgt has spid="4"; if 4
            // was collected from a cNvPr the result is true, but if that cNvPr sat inside a
            // lockedCanvas the list lacks 4 and the result stays false.
            foreach (XElement item in spTgts)
            {
                // A spTgt spid that equals the effect's shape id and belongs to a shape of this
                // slide is a match, so the loop stops at the first hit.
                int itemid = Convert.ToInt32(item.Attribute("spid").Value);
                if (itemid == effect.Shape.Id && shpIdList.Contains(itemid))
                {
                    hasShpId = true;
                    break;
                }
            }
            streamPackageSlide.Dispose();
            streamShapeFile.Dispose();
            return hasShpId;
        }

        //我的方法，将组及其子元素一次性添加到一个list对象，便于其他过程使用；相对于const1中的方法，更便于复制并传到其他项目里使用。
        public static void AddSldShapesFromGroup(Microsoft.Office.Interop.PowerPoint.Shape group, ref List<Microsoft.Office.Interop.PowerPoint.Shape> sldShapesList)
        {
            // Each item is appended before any recursion, so nested groups come before their own
            // children. Example: items [s1, B] with B holding [s2, s3] append s1, B, s2, s3. The
            // caller's list is extended in place and not cleared.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in group.GroupItems)
            {
                sldShapesList.Add(item);
                if (item.Type == MsoShapeType.msoGroup)
                {
                    AddSldShapesFromGroup(item,ref sldShapesList);
                }
            }
        }



        //判断组及其子元素是否有动画
        public static bool IsGroupHasChildEff(Microsoft.Office.Interop.PowerPoint.Shape group)
        {
            //直接在方法内获取当前幻灯片。 
            Microsoft.Office.Interop.PowerPoint.Slide curSld = app.ActiveWindow.View.Slide;
            // Only the main sequence is searched, so effects held in other timeline sequences are
            // not seen.
            Sequence seqMaj = curSld.TimeLine.MainSequence;//获取动画

            List<Microsoft.Office.Interop.PowerPoint.Shape> groupChildItemsList = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            groupChildItemsList = MyMethod.GetGroupItems(group);

            // Returns on the first child whose id equals the shape id of any main-sequence effect;
            // the group shape itself counts only if MyMethod.GetGroupItems includes it.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in groupChildItemsList)
            {
                foreach (Effect eff in seqMaj)
                {
                    if (eff.Shape.Id == item.Id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //判断选中区域是否是一个形状
        public static bool IsOneShape(Microsoft.Office.Interop.PowerPoint.Selection sel)
        {
            // True only for a shape selection of exactly one shape.
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                if (sel.ShapeRange.Count == 1)
                {
                    return true;
                }
            }
            return false;
        }

        //判断选中区域是否是一条直线
        public static bool IsOneLine(Microsoft.Office.Interop.PowerPoint.Selection sel)
        {
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // Only the first shape of the range is tested, so a selection of several shapes
                // whose first one is a line also returns true.
                if (sel.ShapeRange[1].Type == MsoShapeType.msoLine)
                {
                    return true;
                }
            }
            return false;
        }

        //2016/06/19判断指定的形状是否是封闭的
        public static bool IsShapeClose(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            // Only auto shapes and freeforms can be reported as closed.
            if (shape.Type != MsoShapeType.msoAutoShape && shape.Type != MsoShapeType.msoFreeform)
            {
                return false;
            }
            else
            {
                {
                    // Freeforms are read directly. Other auto shapes are duplicated at the same
                    // position, and the copy's nodes are edited, so the original shape is never
                    // changed.
                    Microsoft.Office.Interop.PowerPoint.Shape shpCopy = shape;
                    if (shpCopy.Type != MsoShapeType.msoFreeform)
                    {
                        shpCopy = shape.Duplicate()[1];
                        shpCopy.Left = shape.Left;
                        shpCopy.Top = shape.Top;
                        shpCopy.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                        shpCopy.Nodes.Delete(2);
                    }


                    // The first point of the first node is compared with the first point of the
                    // last node.
                    int nodesCount = shpCopy.Nodes.Count;
                    double x1 = shpCopy.Nodes[1].Points[1, 1];
                    double y1 = shpCopy.Nodes[1].Points[1, 2];
                    double x2 = shpCopy.Nodes[nodesCount].Points[1, 1];
                    double y2 = shpCopy.Nodes[nodesCount].Points[1, 2];
                    // The copy has been read: it leaves the slide.
                    if (shpCopy != shape) shpCopy.Delete();
                    // Coordinates match within 0.005. Example: x1 = 100 and x2 = 100.003 differ by
                    // 0.003, so x matches; x2 = 100.01 differs by 0.01 and fails.
                    bool xCompare = (Math.Abs((x1 - x2)) < 0.005);
                    bool yCompare = (Math.Abs(y1 - y2) < 0.005);
                    if (xCompare && yCompare)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        //判断组里的形状个数
        //2016/06/17初步认为，形状是最基本的形状，计数PPT个数是按递归方式计算的：如果还是组里还是组，继续计算，直到不再是组，就计一个数。
        //如果某组里有个线段和几个形状，会弹窗3，(无纯线段两弹/组线段两弹)；如果是直接组，则第二次重新组包括一个线段和几个形状，会弹窗2，(组线段一弹/组线段两弹)
        //如果想判断图片个数，需要另一套代码
        public static void GetGroupItemsCount()
        {
            //框选状态
            PPT.Selection curSel = app.ActiveWindow.Selection;
            // Every outcome ends in a message box: a non-shape selection, a count other than one,
            // a non-group shape, or a group's item count.
            if (curSel.Type != PPT.PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("请选择一个形状");
            }
            else
            {
                if (curSel.ShapeRange.Count != 1)
                {
                    System.Windows.Forms.MessageBox.Show("选择的形状的数量要是一个");
                }
                else
                {
                    PPT.Shape tempShape = curSel.ShapeRange[1];
                    if (tempShape.Type == MsoShapeType.msoGroup)
                    {
                        System.Windows.Forms.MessageBox.Show("shp.GroupItems.Count:" + tempShape.GroupItems.Count.ToString());
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("请选择一个组");
                    }
                }
            }
            
        }

        //判断形状是否有动画
        public static bool IsShpHasEff(Microsoft.Office.Interop.PowerPoint.Shape shp)
        {
            //直接在方法内获取当前幻灯片。 
            Microsoft.Office.Interop.PowerPoint.Slide curSld = app.ActiveWindow.View.Slide;
            Sequence seqMaj = curSld.TimeLine.MainSequence;//获取动画
            // Returns on the first main-sequence effect whose shape has shp's id; a slide with no
            // effects gives false.
            foreach (Effect eff in seqMaj)
            {
                if (eff.Shape.Id == shp.Id)
                {
                    return true;
                }
            }
            return false;
        }

        //判断CustomLayout是否被使用
        public static bool IsCustomLayoutUsed(Microsoft.Office.Interop.PowerPoint.CustomLayout customLayout)
        {
            CustomLayouts cuslts = app.ActivePresentation.SlideMaster.CustomLayouts;

            // Each slide's layout is collected once, giving the set of layouts in use across the
            // presentation.
            List<CustomLayout> cuslts_used = new List<CustomLayout>();
            foreach (Microsoft.Office.Interop.PowerPoint.Slide sld in app.ActivePresentation.Slides)
            {
                CustomLayout cuslt = sld.CustomLayout;
                if (!cuslts_used.Contains(cuslt))
                {
                    cuslts_used.Add(cuslt);
                }
            }
            // A layout matches when its design index and its index within that design both equal
            // the argument's. Example: the argument is layout 2 of design 1, and some slide uses
            // layout 2 of design 1, so the result is true.
            if (cuslts_used.Any(l => l.Design.Index == customLayout.Design.Index && l.Index == customLayout.Index))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Read from Globals.ThisAddIn.Application when the class is first used, then shared by
        /// every method that reads the active window or presentation.
        /// </summary>
        private static Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
    }
}
