/*
 * Straightens runs of nearly collinear nodes in selected freeform and autoshape shapes by spacing
 * each run's inner nodes evenly between its two end nodes, and opens a node-alignment window. The
 * click handler gathers the shapes and walks each shape's nodes in order. It collects the current
 * straight run in a list and hands each finished run to UniformLinenode, together with the shape
 * index of the node just before the run's first node. UniformLinenode moves only the inner nodes
 * and always empties the list, so the caller must take anything it still needs from the list
 * before calling it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using MiriRen._01UI;
using System.Diagnostics;
using System.Linq;
using log4net.Repository.Hierarchy;
using System.Drawing.Drawing2D;
using System.Runtime;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Office = Microsoft.Office.Core;
using Ionic.Zip;
using Newtonsoft.Json;
using MiriRen._02BLL;
using MessageBox = System.Windows.Forms.MessageBox;

namespace MiriRen
{
    public partial class MiriRenRibbon
    {
        private void btnUniformLinenode_Click(object sender, RibbonControlEventArgs e)
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                var shapeRange = sel.ShapeRange;
                // When shapes inside a group are selected, only those child shapes are processed
                // rather than the whole group.
                if (sel.HasChildShapeRange) shapeRange = sel.ChildShapeRange;
                List<Shape> shapeList = new List<Shape>();
                foreach (Shape shape in shapeRange)
                {
                    // Groups are opened one level deep; only autoshape and freeform members are
                    // kept, and other members, nested groups included, are skipped.
                    if (shape.Type == MsoShapeType.msoGroup)
                    {
                        foreach (Shape shapeItem in shape.GroupItems)
                        {
                            if (shapeItem.Type == MsoShapeType.msoAutoShape || shapeItem.Type == MsoShapeType.msoFreeform)
                            {
                                shapeList.Add(shapeItem);
                            }
                        }
                    }
                    else
                    {
                        if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
                        {
                            shapeList.Add(shape);
                        }
                    }
                }
                if (shapeList.Count == 0)
                {
                    MessageBox.Show("请选择矢量形状");
                    return;
                }
                foreach (Shape item in shapeList)
                {
                    if (item.Type == MsoShapeType.msoAutoShape) item.ConvertToFreeform(true);
                    var segTypeList = PpXml.MelviniaSegmentTypeList(item);
                    var tempNodes = new List<ShapeNode>();//保存可拉直节点
                    // Node indices are 1-based, and segTypeList is read with the same index i.
                    for (int i = 1; i <= item.Nodes.Count; i++)
                    {
                        // A segment type of 0 or a Control point ends the current run, which
                        // occupies the tempNodes.Count nodes just before i.
                        if (segTypeList[i] == 0 || segTypeList[i] == MelviniaSegmentType.Control)
                        {
                            UniformLinenode(item, i - tempNodes.Count, tempNodes);
                            if (segTypeList[i] == MelviniaSegmentType.MoveTo) tempNodes.Add(item.Nodes[i]);
                            else if (segTypeList[i] == MelviniaSegmentType.Control)
                            {
                                // A curve here is a control point, a second control point and an
                                // end node; the jump lands on the end node, which starts the next
                                // run, so control points never join a run.
                                i = i + 2; //跳过单曲线
                                tempNodes.Add(item.Nodes[i]);
                            }
                        }
                        else
                        {
                            // Two nodes are needed to know the run's direction, so the first two
                            // are taken without a test.
                            if (tempNodes.Count <= 1)
                            {
                                tempNodes.Add(item.Nodes[i]);
                                continue;
                            }
                            float v1x = tempNodes[tempNodes.Count - 2].Points[1, 1];
                            float v1y = tempNodes[tempNodes.Count - 2].Points[1, 2];
                            float v2x = tempNodes[tempNodes.Count - 1].Points[1, 1];
                            float v2y = tempNodes[tempNodes.Count - 1].Points[1, 2];

                            float v3x = item.Nodes[i].Points[1, 1];
                            float v3y = item.Nodes[i].Points[1, 2];
                            double ag = YHMath.Angle(v1x, v1y, v2x, v2y);
                            double angle = YHMath.Angle(v2x, v2y, v3x, v3y);
                            // The direction of the last collected pair is compared with the step
                            // to the new node; a difference under 5 or over 355 counts as the same
                            // line, e.g. 358 and 2 differ by 356 and the node joins.
                            if (Math.Abs(ag - angle) < 5 || Math.Abs(ag - angle) > 355) tempNodes.Add(item.Nodes[i]);
                            else
                            {
                                // The bend ends the straight run, and the corner before the
                                // bending node starts a new one with it.
                                var corner = tempNodes[tempNodes.Count - 1];
                                // The run ends at i-1, so subtracting the count gives the index
                                // just before its first node, the base that UniformLinenode adds 1
                                // to for the first inner node.
                                UniformLinenode(item, i - tempNodes.Count, tempNodes);
                                tempNodes.Add(corner);
                                tempNodes.Add(item.Nodes[i]);
                            }
                        }
                    }
                    // The run still open at the end occupies the last nodes, e.g. 10 nodes and a
                    // run of 4 give a base of 7, covering nodes 7 to 10.
                    UniformLinenode(item, item.Nodes.Count + 1 - tempNodes.Count, tempNodes);
                }
                MessageBox.Show("完成");
            }
            else
            {
                MessageBox.Show("请选择矢量形状");
                return;
            }
        }
        /// <summary>
        /// Runs shorter than three nodes have no inner node and are only cleared.
        /// </summary>
        private void UniformLinenode(Shape shape, int startIndex, List<ShapeNode> nodes)
        {
            if (nodes.Count >= 3)
            {
                var node1 = nodes[0];
                var node2 = nodes[nodes.Count - 1];
                float node1_x = node1.Points[1, 1];
                float node1_y = node1.Points[1, 2];
                float node2_x = node2.Points[1, 1];
                float node2_y = node2.Points[1, 2];
                // Example: ends (0,0) and (30,0) with 4 nodes give a step of 10, so the inner
                // nodes go to (10,0) and (20,0).
                float cut_x = (node2_x - node1_x) / (nodes.Count - 1);
                float cut_y = (node2_y - node1_y) / (nodes.Count - 1);
                for (int j = 1; j <= nodes.Count - 2; j++)
                {
                    shape.Nodes.SetPosition(startIndex + j, node1_x + cut_x * j, node1_y + cut_y * j);
                }
            }
            nodes.Clear();
        }

        private void button80_Click(object sender, RibbonControlEventArgs e)
        {
            AlignShapeNodes align = null;
            // align is a fresh local, so each click builds and shows a new AlignShapeNodes window,
            // owned by the window MyAssembly.OwnerWindow returns for the host process's main
            // window handle.
            if (align == null || align.IsDisposed)
            {
                align = new AlignShapeNodes(button80);
                IWin32Window Window = MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle);
                align.Show(Window);
            }
        }

    }
}
