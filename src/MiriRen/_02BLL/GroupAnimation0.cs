/*
 * Turns a multi-shape selection on the active slide into one group while keeping the shapes'
 * animations. GroupAnim duplicates the selection and groups the duplicates. It then round-trips
 * the whole slide through the clipboard's PowerPoint XML, so that ReplaceIDs can point each
 * animation target at the duplicate IDs and give the duplicates the originals' names. The pasted
 * slide takes the old slide's place and the originals are deleted. GetIDs and SetClipboardContent
 * both overwrite the clipboard. GroupAnim_backup is another route that groups in place and copies
 * effects onto grouped members with AnimMethod.EnSameEffect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using System.Xml.Linq;
using System.Linq;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen._02BLL
{
    // GroupAnimation0静态类
    static class GroupAnimation0
    {

        /// <summary>
        /// Groups the selected shapes in place and recreates effects on the grouped members. It
        /// refuses selections that are not shapes, that have fewer than two shapes, or that contain
        /// a group.
        /// </summary>
        public static void GroupAnim_backup()
        {
            // 移除没有形状的动画
            MyMethod.RemoveEffectWithoutShape();
            PowerPoint.Selection _sel = app.ActiveWindow.Selection;
            if (_sel.Type != PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择形状后进行此操作");
            }
            else if (_sel.ShapeRange.Count < 2)
            {
                MessageBox.Show("要选择两个以上的形状才能使用组动画");
            }
            else
            {
                //保存位置
                PowerPoint.Slide _slide = app.ActiveWindow.View.Slide;
                // MainSequence is the slide's main timeline, in which effects are both searched
                // and added here.
                PowerPoint.Sequence _sequence = _slide.TimeLine.MainSequence;

                // 获取已选择项的列表
                List<PowerPoint.Shape> _selItems = new List<PowerPoint.Shape>();
                _selItems = MyMethod.GetSelItems(_sel);

                // 检查是否包含已组合过的形状
                foreach (PowerPoint.Shape _eachSelItem in _selItems)
                {
                    // Any group in the selection stops the operation before anything is copied or
                    // pasted.
                    if (_eachSelItem.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        MessageBox.Show("暂时不支持对已经组合过的形状使用组动画功能");
                        return;
                    }
                }

                // 创建保存信息的列表
                List<newGroupShapeType> _listNewGroup = new List<newGroupShapeType>();
                // The 1-based loop stores _i as the shape's position. Each shape is copied and
                // pasted, so its copy and gathered effects are kept in _listNewGroup while the
                // originals are grouped.
                for (int i = 1; i <= _selItems.Count; i++)
                {
                    int _i = i;
                    PowerPoint.Shape _shape = _selItems[i - 1];
                    bool hasEffect = false;
                    List<PowerPoint.Effect> _effects = new List<PowerPoint.Effect>();
                    _shape.Copy();
                    PowerPoint.Shape _finalShape = _slide.Shapes.Paste()[1];
                    // 检查是否具有动效
                    foreach (PowerPoint.Effect _eachEffect in _sequence)
                    {
                        // The second loop only runs when some effect targets the original shape,
                        // and the effects it gathers are those whose Shape is the pasted copy.
                        if (_eachEffect.Shape == _shape)
                        {
                            hasEffect = true;
                            break;
                        }
                    }
                    if (hasEffect == true)
                    {
                        foreach (PowerPoint.Effect _eachEffect in _sequence)
                        {
                            if (_eachEffect.Shape == _finalShape)
                            {
                                _effects.Add(_eachEffect);
                            }
                        }
                    }
                    newGroupShapeType _newGroupShape = new newGroupShapeType()
                    {
                        _shapeIndex = _i,
                        _shape = _finalShape,
                        _hasEffect = hasEffect,
                        _effects = _effects
                    };
                    _listNewGroup.Add(_newGroupShape);

                }

                // 组合形状
                PowerPoint.Shape _groupShp = _sel.ShapeRange.Group();
                _groupShp.Select();

                // 获取已经组合之后的形状
                List<PowerPoint.Shape> groupedItems = new List<PowerPoint.Shape>();
                // Read after the group is selected. The first entry is dropped below so the
                // remaining items share indices with _listNewGroup, as the effect loop expects.
                groupedItems = MyMethod.GetSelItems(_sel);

                // 从列表中移除首个形状
                groupedItems.RemoveAt(0);

                // 给组合后的形状赋予动效
                for (int i = 1; i <= _listNewGroup.Count; i++)
                {
                    if (_listNewGroup[i - 1]._hasEffect == true)
                    {
                        PowerPoint.Shape groupedItem = groupedItems[i - 1];
                        foreach (PowerPoint.Effect _eachEffect in _listNewGroup[i - 1]._effects)
                        {
                            // A custom on-click effect is added to the grouped member and then
                            // given the recorded effect's settings.
                            PowerPoint.Effect _newEffect = _sequence.AddEffect(groupedItem, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                            // 赋予一样的动效
                            AnimMethod.EnSameEffect(_eachEffect, _newEffect);
                        }
                    }
                }

                // The pasted copies are deleted last to first, once their effects have been
                // reproduced.
                for (int i = _listNewGroup.Count; i >= 1; i--)
                {
                    _listNewGroup[i - 1]._shape.Delete();
                }

            }
        }

        /// <summary>
        /// Groups the selection without losing animations by working on duplicates and a rebuilt
        /// slide. Afterwards the view moves to the new slide, which takes the old slide's place.
        /// </summary>
        public static void GroupAnim()
        {
            // 移除没有形状的动画
            MyMethod.RemoveEffectWithoutShape();

            // 设置
            PowerPoint.Selection _sel = app.ActiveWindow.Selection;
            if (_sel.Type != PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择形状后进行此操作");
            }
            else if (_sel.ShapeRange.Count < 2)
            {
                MessageBox.Show("要选择两个以上的形状才能使用组动画");
            }
            else
            {
                //保存位置
                PowerPoint.Slide _slide = app.ActiveWindow.View.Slide;
                PowerPoint.Sequence _sequence = _slide.TimeLine.MainSequence;

                /*方法：
                 * 1. 给选中的形状编号，通过剪贴板方式来进行；
                 * 2. 复制一份出来，
                 * 3. 组合复制出来的形状，获取新形状的编号，重命名，动效重新分配；
                 * 4. 剪贴板形式，粘贴到幻灯片后，保留新形状的动画，删掉旧形状的动画；
                 * 5. 删掉旧形状
                */

                List<PowerPoint.Shape> _orShapes = new List<PowerPoint.Shape>();
                List<PowerPoint.Shape> _dupShapes = new List<PowerPoint.Shape>();

                #region    1.打包好形状的编号，重命名，好以后赋予动效
                // _orIDs and _dupIDs must come out the same length and in matching order, since
                // ReplaceIDs pairs them by index.
                List<int> _orIDs = new List<int>(); //存形状的ID
                List<int> _dupIDs = new List<int>(); //存形状的ID

                // orShapes 是old原始选择的形状的集合 dupShapes则是原始形状复制的集合
                foreach (PowerPoint.Shape _orShape in _sel.ShapeRange)
                {
                    _orShapes.Add(_orShape);
                }

                // 获取之前形状的ID集合，赋值到_orIDs
                GetIDs(_sel.ShapeRange, _orIDs);

                // 复制的形状集合
                PowerPoint.ShapeRange _dupShape = _sel.ShapeRange.Duplicate();
                foreach (PowerPoint.Shape _dupShpe in _dupShape)
                {
                    _dupShapes.Add(_dupShpe);
                }
                // Reading the duplicates the same way as the originals keeps both ID lists in the
                // same element order.
                GetIDs(_dupShape, _dupIDs);
                #endregion

                #region    选中复制出来的形状
                // 选中第一个形状
                _dupShapes[0].Select();

                // 把后面的形状加入选择
                for (int i = 1; i < _orShapes.Count; i++)
                {
                    // msoFalse adds each duplicate to the current selection instead of replacing
                    // it. The bound uses _orShapes.Count, which equals the number of duplicates.
                    _dupShapes[i].Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                #endregion

                #region    groupShapes
                // 组合形状
                PowerPoint.Shape _groupShape = app.ActiveWindow.Selection.ShapeRange.Group(); ;

                // The group is named after the first duplicate's ID.
                _groupShape.Name = "组合 " + _dupIDs[0];
                // Moves the group by the offset between the first duplicate and its original, so
                // it sits where the originals were. For example, an original Left of 100 and a
                // duplicate Left of 110 turn a group Left of 110 into 100.
                _groupShape.Left = _groupShape.Left - (_dupShapes[0].Left - _orShapes[0].Left);
                _groupShape.Top = _groupShape.Top - (_dupShapes[0].Top - _orShapes[0].Top);
                #endregion

                //3.使用剪贴板的方式进行操作
                // 复制后粘贴在末尾处
                SetClipboardContent(app.ActiveWindow.View.Slide, _orIDs, _dupIDs);

                //4.重新复制，
                PowerPoint.Slide _newSlide = app.ActivePresentation.Slides.Paste(_slide.SlideIndex + 1)[1];

                //复制删除的页面的背景
                MyMethod.EnSameSlideBackground(_slide, _newSlide);

                // The original slide is removed only after its background has been copied onto the
                // new one.
                _slide.Delete();

                // 逆序删掉被粘贴得每一个原形状,此时应该要回slide中删除
                for (int i = _newSlide.Shapes.Count; i >= 1; i--)
                {
                    // Originals are matched by the IDs read earlier, so this step relies on the
                    // pasted shapes keeping those IDs. Walking backward keeps the indices valid as
                    // shapes are deleted.
                    if (_orIDs.Contains(_newSlide.Shapes[i].Id))
                    {
                        _newSlide.Shapes[i].Delete();
                    }
                }

                // 跳转到新建页面
                app.ActiveWindow.View.GotoSlide(_newSlide.SlideIndex);
                System.Windows.Forms.MessageBox.Show("完成");

            }

        }// ~GroupAnim


        /// <summary>
        /// Copies the range and reads the id attribute of each cNvPr in the copied shape XML,
        /// appending them to ids in document order. Nothing is added if the clipboard lacks the
        /// shape format.
        /// </summary>
        private static void GetIDs(PowerPoint.ShapeRange shaperange, List<int> ids)
        {
            MemoryStream _shapeStream = new MemoryStream();
            MemoryStream _xmlStream = new MemoryStream();
            MemoryStream _outputStream = new MemoryStream();
            MemoryStream _clipboardStream = new MemoryStream();
            shaperange.Copy();
            // Clearing between the two copies leaves the clipboard holding only the second copy's
            // data.
            System.Windows.Forms.Clipboard.Clear();
            shaperange.Copy();
            _shapeStream = System.Windows.Forms.Clipboard.GetData(PpXml.ShapeClipboardFormat) as MemoryStream;
            if (_shapeStream == null) return;
            _shapeStream.Seek(0L, SeekOrigin.Begin);
            // The clipboard data is a zip package. The shape XML is taken from the entry named by
            // PpXml.ShapeFilename.
            ZipFile zip = ZipFile.Read(_shapeStream);
            ZipEntry entry = zip[PpXml.ShapeFilename];
            entry.Extract(_xmlStream);
            _xmlStream.Seek(0L, SeekOrigin.Begin);
            XDocument xdoc = XDocument.Load(_xmlStream);
            string _nOfCNvPr = "";
            foreach (var elem in xdoc.Descendants())
            {
                if (elem.Name.LocalName == "cNvPr")
                {
                    // A cNvPr whose grandparent is a lockedCanvas is skipped, so its ID is not
                    // collected.
                    if (elem.Parent.Parent.Name.LocalName == "lockedCanvas")
                    {
                        continue;
                    }
                    _nOfCNvPr = elem.Attribute("id").Value;
                    ids.Add(Convert.ToInt32(_nOfCNvPr));
                }
            }
            _shapeStream.Dispose();
            _xmlStream.Dispose();
            _outputStream.Dispose();
            _clipboardStream.Dispose();
        }// ~GetIDs

        /// <summary>
        /// Appends every effect in seq whose shape ID is in shapeIds, keeping sequence order.
        /// </summary>
        private static void GetEffects(PowerPoint.Sequence seq, List<int> shapeIds, List<PowerPoint.Effect> effects)
        {
            foreach (PowerPoint.Effect eff in seq)
            {
                if (shapeIds.Contains(eff.Shape.Id))
                {
                    effects.Add(eff);
                }
            }
        }//~GetEffects

        /// <summary>
        /// Copies the slide to the clipboard, rewrites its slide XML with ReplaceIDs, and puts the
        /// repacked zip back under the slide clipboard format, ready for Slides.Paste. It returns
        /// early without rewriting if that format is absent.
        /// </summary>
        private static void SetClipboardContent(PowerPoint.Slide slide, List<int> oldIDs, List<int> newIDs)
        {
            MemoryStream _slideStream = new MemoryStream();
            MemoryStream _xmlStream = new MemoryStream();
            MemoryStream _outputStream = new MemoryStream();
            MemoryStream _clipboardStream = new MemoryStream();

            slide.Copy();
            System.Windows.Forms.Clipboard.Clear();
            slide.Copy();
            _slideStream = System.Windows.Forms.Clipboard.GetData(PpXml.SlideClipboardFormat) as MemoryStream;
            if (_slideStream == null) return;
            _slideStream.Seek(0L, SeekOrigin.Begin);
            ZipFile zip = ZipFile.Read(_slideStream);
            ZipEntry entry = zip[PpXml.SlideFilename];

            _xmlStream = new MemoryStream();
            entry.Extract(_xmlStream);
            _xmlStream.Seek(0L, SeekOrigin.Begin);
            XDocument xdoc = XDocument.Load(_xmlStream);

            ReplaceIDs(xdoc, oldIDs, newIDs);

            xdoc.Save(_outputStream);
            _outputStream.Seek(0L, SeekOrigin.Begin);

            // The edited XML replaces the slide entry, and the whole zip is saved into a fresh
            // stream for the clipboard.
            zip.UpdateEntry(PpXml.SlideFilename, _outputStream);
            zip.Save(_clipboardStream);
            _clipboardStream.Seek(0L, SeekOrigin.Begin);
            System.Windows.Forms.Clipboard.SetData(PpXml.SlideClipboardFormat, _clipboardStream);

            _slideStream.Dispose();
            _xmlStream.Dispose();
            _outputStream.Dispose();
            _clipboardStream.Dispose();
        }

        /// <summary>
        /// Pairs oldIDs[i] with newIDs[i]. A repeated old ID makes Dictionary.Add throw, and an
        /// oldIDs list shorter than newIDs throws on indexing.
        /// </summary>
        private static void ReplaceIDs(XDocument xdoc, List<int> oldIDs, List<int> newIDs)
        {
            Dictionary<int, int> IDs = new Dictionary<int, int>();

            for (int i = 0; i < newIDs.Count; i++)
            {
                IDs.Add(oldIDs[i], newIDs[i]);
            }



            // Only the first timing element is used; a slide without animations has none, and
            // then no target is rewritten (only the names below).
            XElement timing = null;
            foreach (var elem in xdoc.Descendants())
            {
                if (elem.Name.LocalName == "timing")
                {
                    timing = elem;
                    break;
                }
            }

            // Every spTgt under timing is an animation target. With no timing element, the
            // sequence is empty.
            IEnumerable<XElement> anim = from a in timing?.Descendants() ?? Enumerable.Empty<XElement>() where a.Name.LocalName == "spTgt" select a;

            string Sid = "";
            int shapeId = 0;
            foreach (var spTgt in anim)
            {
                Sid = spTgt.Attribute("spid").Value;
                shapeId = Convert.ToInt32(Sid);
                // For example, with oldIDs [4, 5] and newIDs [9, 10], spid 4 becomes 9 and an spid
                // of 7 is left unchanged.
                if (oldIDs.Contains(shapeId))
                {
                    spTgt.Attribute("spid").Value = IDs[shapeId].ToString();
                }
            }


            // Maps each new ID to its name attribute, so the next loop can write the original's
            // name onto it.
            var nameOfNew = new Dictionary<int, XAttribute>();

            foreach (XElement c in xdoc.Descendants(PpXml.XNamespaceP + "cNvPr"))
            {
                int id = Convert.ToInt32(c.Attribute("id").Value);
                if (newIDs.Contains(id))
                {
                    nameOfNew.Add(id, c.Attribute("name"));
                }
            }

            foreach (XElement c in xdoc.Descendants(PpXml.XNamespaceP + "cNvPr"))
            {
                int nOfCNvPr = Convert.ToInt32(c.Attribute("id").Value);
                if (oldIDs.Contains(nOfCNvPr))
                {
                    // Copies the old shape's name onto its paired new shape, and the old shape
                    // keeps its name too. A new ID with no p:cNvPr in the XML would throw
                    // KeyNotFoundException here.
                    nameOfNew[IDs[nOfCNvPr]].Value = c.Attribute("name").Value;
                }
            }
        }//~ReplaceIDs


        #region    类初始化
        /// <summary>
        /// Read from the add-in once, when the class is first used.
        /// </summary>
        private static PowerPoint.Application app = Globals.ThisAddIn.Application;
        #endregion

        #region    新建组时，保存原形状与原来的动效的内部类
        /// <summary>
        /// Holds per-shape data for GroupAnim_backup: the shape's position in the selection, its
        /// pasted copy, and the effects to recreate.
        /// </summary>
        private class newGroupShapeType
        {
            public int _shapeIndex { get; set; }
            public PowerPoint.Shape _shape { get; set; }
            public bool _hasEffect { get; set; }
            public List<int> _effectsIDs { get; set; }

            public List<PowerPoint.Effect> _effects { get; set; }
        }
        #endregion

    }

}
