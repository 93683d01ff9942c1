namespace MiriRen
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using Microsoft.Office.Tools.Ribbon;
    
    
    public partial class MiriRenRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Closes the path of each selected vector shape by adding a line from its last node back
        /// to its first.
        /// </summary>
        private void button15_Click(object sender, RibbonControlEventArgs e)
        {
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = app.ActiveWindow.Selection.SelectionVecShapeRange(true, false, false);
            float xf1 = 0;
            float yf1 = 0;
            float xf2 = 0;
            float yf2 = 0;
            double dis = 0;
            foreach (Microsoft.Office.Interop.PowerPoint.Shape sp in shapes)
            {
                if (sp.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                    sp.ConvertToFreeform(true, false);
                // The ends are read after any conversion, so autoshapes are measured by their
                // freeform nodes.
                xf1 = sp.Nodes[1].Points[1, 1];
                yf1 = sp.Nodes[1].Points[1, 2];
                xf2 = sp.Nodes[sp.Nodes.Count].Points[1, 1];
                yf2 = sp.Nodes[sp.Nodes.Count].Points[1, 2];
                dis = MiriRen._02BLL.YHMath.Distance(xf1,yf1,xf2,yf2);
                // Ends closer than 0.5 already count as joined. Clicking again on a closed shape
                // adds no extra node.
                if (dis > 0.5)
                {
                    // Inserting after the node at index Count appends the new node at the end of
                    // the path.
                    sp.Nodes.Insert(sp.Nodes.Count, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 
                        xf1, yf1);
                }
            }
        }

        /// <summary>
        /// Opens the paths of the selected vector shapes. This removes the closing segment through
        /// the clipboard XML, so the outline no longer returns to its start.
        /// </summary>
        private void button16_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("请选择一系列矢量形状");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
            if (selection.HasChildShapeRange)
            {
                shapeRange = selection.ChildShapeRange;
            }
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> list2 = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapeRange)
            {
                // Autoshapes are converted first, so the copied drawing holds path geometry that
                // the close removal can reach.
                if (item.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || item.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                {
                    if (item.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                    {
                        item.ConvertToFreeform(true, false);
                    }
                    list2.Add(item);
                }
            }
            // OpenShape deletes the originals only as its last step. A failure before that leaves
            // them on the slide alongside any pasted copies.
            try
            {
                OpenShape(list2);
                System.Windows.Forms.MessageBox.Show("完成");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\n\n\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies the shapes, strips the close elements from the copied drawing XML and pastes the
        /// result. It then gives each pasted shape the name, position and animation slot of its
        /// original and deletes the originals. The steps pair the shapes by index throughout, so
        /// that order must hold at every step.
        /// </summary>
        private void OpenShape(System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> oShapes)
        {
            int index = 0;
            string[] shapeNames = new string[oShapes.Count];
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> nShapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // The copy lists the shapes in z-order, so the originals are paired with the pasted shapes in that order.
            oShapes.Sort((a, b) => a.ZOrderPosition.CompareTo(b.ZOrderPosition));
            // Clearing the selection and then adding each shape without replacing gives a
            // selection of exactly these shapes.
            app.ActiveWindow.Selection.Unselect();
            oShapes.ForEach((Microsoft.Office.Interop.PowerPoint.Shape s) => s.Select(Microsoft.Office.Core.MsoTriState.msoFalse));
            app.ActiveWindow.Selection.Copy();
            // The shape clipboard data is read as a stream holding a zip package whose drawing XML
            // entry is edited below.
            object data = System.Windows.Forms.Clipboard.GetData(PpXml.ShapeClipboardFormat);
            using (System.IO.MemoryStream memoryStream = data as System.IO.MemoryStream)
            {
                // The stream is rewound before the zip is read from it.
                memoryStream.Seek(0L, System.IO.SeekOrigin.Begin);
                memoryStream.Flush();
                Ionic.Zip.ZipFile zipFile = Ionic.Zip.ZipFile.Read(memoryStream);
                Ionic.Zip.ZipEntry entry = zipFile[PpXml.ShapeFilename];
                using (System.IO.MemoryStream memoryStream2 = new System.IO.MemoryStream())
                {
                    entry.Extract(memoryStream2);
                    memoryStream2.Seek(0L, System.IO.SeekOrigin.Begin);
                    System.Xml.Linq.XDocument drawingXml = System.Xml.Linq.XDocument.Load(memoryStream2);
                    // The names are collected in document order, one per sp element, to be put
                    // back on the pasted shapes in the same order.
                    System.Collections.Generic.List<System.Xml.Linq.XElement> spxList = (from n in drawingXml.Descendants()
                                                                                          where n.Name.LocalName == "sp"
                                                                                          select n).ToList();
                    System.Collections.Generic.List<System.Xml.Linq.XElement> cNvPrList = (from n in spxList.Descendants()
                                                                                            where n.Name.LocalName == "cNvPr"
                                                                                            select n).ToList();
                    foreach (System.Xml.Linq.XElement item in cNvPrList)
                    {
                        foreach (System.Xml.Linq.XAttribute attribute in item.Attributes())
                        {
                            if (attribute.Name == "name")
                                shapeNames[index++] = attribute.Value;
                        }
                    }
                    System.Collections.Generic.List<System.Xml.Linq.XElement> pathList = (from n in drawingXml.Descendants()
                                                                                          where n.Name.LocalName == "path"
                                                                                          select n).ToList();
                    // Removing close from a path leaves that subpath open. The other path commands
                    // stay as they were.
                    foreach (System.Xml.Linq.XElement item in pathList)
                    {
                        (from n in item.Elements()
                         where n.Name.LocalName == "close"
                         select n).Remove();
                    }
                    System.IO.MemoryStream memoryStream4 = new System.IO.MemoryStream();
                    drawingXml.Save(memoryStream4);
                    memoryStream4.Seek(0L, System.IO.SeekOrigin.Begin);
                    memoryStream4.Flush();
                    // The zip library reads this stream when the package is saved, so it is
                    // disposed only after Save.
                    zipFile.UpdateEntry(PpXml.ShapeFilename, memoryStream4);
                    using (System.IO.MemoryStream memoryStream5 = new System.IO.MemoryStream())
                    {
                        zipFile.Save(memoryStream5);
                        memoryStream5.Flush();
                        memoryStream5.Seek(0L, System.IO.SeekOrigin.Begin);
                        // The edited package replaces the clipboard content so that the paste
                        // below uses it.
                        System.Windows.Forms.Clipboard.SetData(PpXml.ShapeClipboardFormat, memoryStream5);
                        memoryStream4.Dispose();
                        memoryStream5.Dispose();
                        Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
                        Microsoft.Office.Interop.PowerPoint.ShapeRange nShapeRange = slide.Shapes.Paste();
                        index = 0;
                        // The pasted shapes are matched to the sorted originals by index. Name and
                        // position are copied because a paste gives new names and can place shapes
                        // elsewhere.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape nShape in nShapeRange)
                        {
                            nShape.Name = shapeNames[index];
                            nShape.Left = oShapes[index].Left;
                            nShape.Top = oShapes[index].Top;
                            nShapes.Add(nShape);
                            index++;
                        }
                        index = 0;
                        while (index < oShapes.Count)
                        {
                            // Effects are copied from the original, and each new effect is moved
                            // right after its counterpart. Deleting the original then leaves the
                            // new shape in the same place in the timeline. Both effect lists must
                            // come back in the same order.
                            if (MiriRen._02BLL.Judge.IsShpHasEff(oShapes[index]))
                            {
                                oShapes[index].PickupAnimation();
                                nShapes[index].ApplyAnimation();
                                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> oEffs = MiriRen._02BLL.MyMethod.GetShapeEffects(oShapes[index]);
                                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> nEffs = MiriRen._02BLL.MyMethod.GetShapeEffects(nShapes[index]);
                                for (int i = 0; i < nEffs.Count; i++)
                                {
                                    nEffs[i].MoveAfter(oEffs[i]);
                                }
                            }
                            index++;
                        }
                        index = 0;
                        while (index < oShapes.Count)
                        {
                            // The originals go last, after their names, positions and effects have
                            // been read.
                            oShapes[index].Delete();
                            index++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the first node of each selected autoshape or freeform.
        /// </summary>
        private void btnDeleteFirstNode_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection select = app.ActiveWindow.Selection;
            if (select.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("请选择一系列矢量形状");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.ShapeRange SelectShapeRange = select.ShapeRange;
            if (select.HasChildShapeRange)
            {
                SelectShapeRange = select.ChildShapeRange;
            }
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> list = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in SelectShapeRange)
            {
                if (!(item.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape) || !(item.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform))
                {
                    if (item.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                    {
                        // The node just added after node 1 is removed again, so the outline is
                        // unchanged before the real deletion below.
                        item.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 0f, 0f);
                        item.Nodes.Delete(2);
                    }
                    list.Add(item);
                }
            }
            // Deletion runs in a second pass, after every shape has been collected.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in list)
            {
                item.Nodes.Delete(1);
            }
        }

        private void btnDeleteLastNode_Click(object sender, RibbonControlEventArgs e)
        {
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = app.ActiveWindow.Selection.SelectionVecShapeRange(true, false, false);
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
            {
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                    shape.ConvertToFreeform(true, false);
                // The last node is deleted only if enough nodes remain afterwards. A path starting
                // with a line needs more than 2, and one starting with a curve needs more than 4,
                // because a curve segment takes three nodes. Node 2 must exist for the check.
                if ((shape.Nodes[2].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentLine && shape.Nodes.Count > 2) || (shape.Nodes[2].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve && shape.Nodes.Count > 4))
                {
                    int i = shape.Nodes.Count;
                    float x = shape.Nodes[i].Points[1, 1];
                    float y = shape.Nodes[i].Points[1, 2];
                    shape.Nodes.SetPosition(i, x - 5, y - 5);
                    shape.Nodes.Delete(shape.Nodes.Count);
                }
            }
        }

        /// <summary>
        /// Turns every curve segment of each selected vector shape into a straight line.
        /// </summary>
        private void button17_Click(object sender, RibbonControlEventArgs e)
        {
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = app.ActiveWindow.Selection.SelectionVecShapeRange(true, false, false);
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
            {
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                    shape.ConvertToFreeform(true, false);
                // The segment type sits on the node that ends the segment, so i+1 runs from 2 to
                // Count. Count is read again each pass because the conversion changes the number
                // of nodes.
                for (int i = 1; i < shape.Nodes.Count; i++)
                {
                    if (shape.Nodes[i + 1].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve)
                    {
                        shape.Nodes.SetSegmentType(i + 1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine);
                    }
                }
            }
        }

        /// <summary>
        /// Exports the slide as a PNG in the temp folder and returns its path. Each gradient-filled
        /// shape is shown in the export as a PNG snapshot of itself. The slide is restored before
        /// the method returns.
        /// </summary>
        private string ExportSlideContainedGradentShape(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            string path = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".png";
            Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> gradentShapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
            {
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                    || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)
                {
                    if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                    {
                        gradentShapes.Add(shape);
                    }
                }
            }
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> fillShapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape oShape in gradentShapes)
            {
                string gradentPath = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".png";
                oShape.Export(gradentPath, Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppRelativeToSlide);
                Microsoft.Office.Interop.PowerPoint.Shape nShape = slide.Shapes.AddPicture(gradentPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, oShape.Left, oShape.Top, oShape.Width, oShape.Height);
                // Each step back moves the picture below one shape. It stops directly beneath the
                // original and takes its place in the stack.
                while (nShape.ZOrderPosition > oShape.ZOrderPosition)
                {
                    nShape.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendBackward);
                }
                fillShapes.Add(nShape);
                // The original is hidden so that only its snapshot appears in the slide export.
                oShape.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
            }
            slide.Export(path, ".png");
            // The originals and snapshots were added in the same order, so index i pairs each
            // original with its own snapshot.
            for (int i = gradentShapes.Count - 1; i >= 0; i--)
            {
                gradentShapes[i].Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                fillShapes[i].Delete();
                fillShapes.RemoveAt(i);
            }
            return path;
        }

        /// <summary>
        /// Chains the selected line, freeform and autoshape shapes in selection order, moving each
        /// shape so that its start node sits on the previous shape's end node.
        /// </summary>
        private void button22_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection select = app.ActiveWindow.Selection;
            if (select.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("请选择一系列的矢量形状");
                return;
            }
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
            Microsoft.Office.Interop.PowerPoint.ShapeRange rang = select.HasChildShapeRange ? select.ChildShapeRange : select.ShapeRange;
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in rang)
            {
                if (!((shape.Type != Microsoft.Office.Core.MsoShapeType.msoLine) && (shape.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)) || (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape))
                {
                    shapes.Add(shape);
                }
            }
            if (shapes.Count > 1)
            {
                float[] OSP1 = new float[2];
                float[] OSP2 = new float[2];
                for (int i = 1; i < shapes.Count; i++)
                {
                    // The previous shape has already been moved, so each link follows the chain
                    // built so far.
                    OSP2 = shapes[i - 1].EndNodePoints();
                    OSP1 = shapes[i].StartNodePoints();
                    // For example, a previous end at (100,50) and a start at (20,10) move the
                    // shape right by 80 and down by 40.
                    shapes[i].Left -= OSP1[0] - OSP2[0];
                    shapes[i].Top -= OSP1[1] - OSP2[1];
                    OSP2 = OSP1;
                }
            }
        }

        private void button19_Click(object sender, RibbonControlEventArgs e)
        {
            SuperGradient.Open((RibbonButton)sender);
        }

        private void btnWipe_TimeSuccessively_Click(object sender, RibbonControlEventArgs e)
        {
            MiriRen._02BLL.AnimMethod.WipeLine(false);
        }

        private void btnWipeExit_TimeSuccessively_Click(object sender, RibbonControlEventArgs e)
        {
            MiriRen._02BLL.AnimMethod.WipeLine(true);
        }

        private void btnWipe_TimeRandom_Click(object sender, RibbonControlEventArgs e)
        {
            MiriRen._02BLL.AnimMethod.WipeShape(false);
            System.Windows.Forms.MessageBox.Show("完成");
        }
    }
}
