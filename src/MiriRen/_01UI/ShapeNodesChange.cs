/*
 * Dialog that works on the first shape of PowerPoint's current selection, or of the child
 * selection inside a group, and rebuilds a closed outline so that it starts at a vertex number the
 * user types. Load subscribes to selection changes, and each change runs ShowSel, which refreshes
 * the name, the node counts and the closed state, and enables the button only for closed shapes;
 * FormClosed removes that subscription. The click handler reads the selection again, maps the
 * typed number to a node index, and feeds the nodes from there, wrapping around, into a
 * FreeformBuilder. The new shape takes the source's formatting and is placed 10 points to its
 * right. AutoShapes are read through a temporary node-edited duplicate that is deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiriRen._02BLL;

namespace MiriRen._01UI
{
    public partial class ShapeNodesChange : Form
    {
        /// <summary>
        /// Set in Load. FormClosed unsubscribes from this same instance, and the click handler
        /// reads the active window through it.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application app;
        List<Microsoft.Office.Interop.PowerPoint.Shape> markList = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
        List<PointF> points = new List<PointF>();

        public ShapeNodesChange(List<Microsoft.Office.Interop.PowerPoint.Shape> mark)
        {
            InitializeComponent();
            markList = mark;
        }

        /// <summary>
        /// PowerPoint raises this on every selection change while the form is subscribed, so the
        /// labels follow the user's selection.
        /// </summary>
        void app_WindowSelectionChange(Microsoft.Office.Interop.PowerPoint.Selection Sel)
        {
            ShowSel(Sel);
        }

        /// <summary>
        /// 窗体加载：获取PowerPoint，跟踪选择的变化，并显示当前选择的形状
        /// </summary>
        private void ShapeNodesChange_Load(object sender, EventArgs e)
        {
            app = Globals.ThisAddIn.Application;
            app.WindowSelectionChange += app_WindowSelectionChange;
            ShowSel(app.ActiveWindow.Selection);
        }

        /// <summary>
        /// 点击x按钮关闭窗口时的功能
        /// </summary>
        private void ShapeNodesChange_FormClosed(object sender, FormClosedEventArgs e)
        {
            app.WindowSelectionChange -= app_WindowSelectionChange;
            // Re-enables button8 on the add-in's ribbon and hands focus back to PowerPoint.
            Globals.Ribbons.MiriRenRibbon.button8.Enabled = true;
            Globals.ThisAddIn.Application.Activate();
        }

        private void ShowSel(Microsoft.Office.Interop.PowerPoint.Selection sel)
        {
            // Everything is reset first, so any path that does not reach the closed-shape branch
            // leaves the labels blank and the button disabled.
            this.lbShapeName.Text = "没有选择任何形状，请进行选择";
            this.lbAllNodesCount.Text = string.Empty;
            this.lbEditableNodesCount.Text = string.Empty;
            this.lbIsShapeClosed.Text = string.Empty;
            this.btnChange.Enabled = false;
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange tempSRange = sel.ShapeRange;
                // When shapes inside a group are selected, the child range is used so that the
                // inner shape is read rather than the group.
                if (sel.HasChildShapeRange)
                {
                    tempSRange = sel.ChildShapeRange;
                }
                // COM collections are 1-based, so this is the first selected shape; any other
                // selected shapes are ignored.
                Microsoft.Office.Interop.PowerPoint.Shape tempShape = tempSRange[1];
                Microsoft.Office.Interop.PowerPoint.Shape tempDuplicateShape = null;
                // Only AutoShapes and freeforms are treated as vector shapes here.
                if (tempShape.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape && tempShape.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)
                {
                    this.lbShapeName.Text = "没有选择矢量形状！ 请选择一个矢量形状";
                    this.lbAllNodesCount.Text = string.Empty;
                    this.btnChange.Enabled = false;
                }
                else
                {
                    this.lbShapeName.Text = tempShape.Name;
                    tempDuplicateShape = tempShape;
                    if (tempDuplicateShape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)//如果是自选图形，先复制一个出来
                    {
                        // The copy is edited, never the original. Insert places the new node after
                        // node 1, so it becomes node 2, and Delete(2) removes it again: the
                        // outline is unchanged, but the copy's node list has been edited.
                        tempDuplicateShape = tempShape.Duplicate()[1];
                        tempDuplicateShape.Left = tempShape.Left;
                        tempDuplicateShape.Top = tempShape.Top;
                        tempDuplicateShape.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                        tempDuplicateShape.Nodes.Delete(2);
                    }
                    points.Clear();
                    for (int i = 1; i <= tempDuplicateShape.Nodes.Count; i++)
                    {
                        // Points[1,1] and Points[1,2] are the x and y of the node's point.
                        points.Add(new PointF(tempDuplicateShape.Nodes[i].Points[1, 1], tempDuplicateShape.Nodes[i].Points[1, 2]));
                    }
                    int allNodeCount = tempDuplicateShape.Nodes.Count;
                    int editableNodeCount = ShapeMethod.GetShapeNodesCount(tempDuplicateShape);
                    bool isShapeClose = Judge.IsShapeClose(tempDuplicateShape);
                    // The temporary copy is removed once the counts are read, so browsing
                    // selections leaves no extra shapes on the slide.
                    if (tempDuplicateShape != tempShape)
                        tempDuplicateShape.Delete();

                    this.lbAllNodesCount.Text = allNodeCount.ToString();
                    this.lbEditableNodesCount.Text = editableNodeCount.ToString();

                    if (isShapeClose)
                    {
                        this.lbIsShapeClosed.Text = "闭合";
                        this.btnChange.Enabled = true;
                    }
                    else
                    {
                        this.lbIsShapeClosed.Text = "不闭合";
                        this.btnChange.Enabled = false;
                    }
                }
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            int allNodesCount = 0;
            int newFirestVertice = 0;
            // This label holds a number only after ShowSel accepted a vector shape; blank text
            // fails the parse.
            bool parseResult = int.TryParse(this.lbAllNodesCount.Text, out allNodesCount);
            if (!parseResult)
            {
                MessageBox.Show("请选择矢量形状后进行此操作");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Selection sel = this.app.ActiveWindow.Selection;
            // The live selection is used here, not a cached shape, under the same first-shape and
            // child-range rules as ShowSel.
            Microsoft.Office.Interop.PowerPoint.Shape tempShape = sel.ShapeRange[1];
            if (sel.HasChildShapeRange)
            {
                tempShape = sel.ChildShapeRange[1];
            }
            // An AutoShape is read through a converted duplicate, as in ShowSel.
            Microsoft.Office.Interop.PowerPoint.Shape sourceShape = tempShape;
            if (sourceShape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
            {
                tempShape = sourceShape.Duplicate()[1];
                tempShape.Left = sourceShape.Left;
                tempShape.Top = sourceShape.Top;
                tempShape.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                tempShape.Nodes.Delete(2);
            }
            parseResult = Judge.IsShapeClose(tempShape);
            if (!parseResult)
            {
                MessageBox.Show("请选择一个闭合的形状");
            }
            // The count is taken again from the shape itself, replacing the value parsed from the
            // label.
            allNodesCount = tempShape.Nodes.Count;

            parseResult = int.TryParse(this.textBox1.Text, out newFirestVertice);
            if (!parseResult)
            {
                MessageBox.Show("请输入要设置为起始的点的编号");
                if (tempShape != sourceShape)
                    tempShape.Delete();
                return;
            }
            else if (newFirestVertice <= 0)
            {
                MessageBox.Show("请输入一个正整数");
                if (tempShape != sourceShape)
                    tempShape.Delete();
                return;
            }

            float[,] subPoints = new float[allNodesCount, 2];
            for (int i = 1; i <= allNodesCount; i++)
            {
                subPoints[i - 1, 0] = tempShape.Nodes[i].Points[1, 1];
                subPoints[i - 1, 1] = tempShape.Nodes[i].Points[1, 2];
            }
            // Converts the typed vertex number into a node index. Every visited node counts once,
            // and when the next node is a curve, i skips ahead two extra nodes. Example: node 1 is
            // a line and nodes 2–4 are a curve. Vertex 1 is node 1; then node 2 is a curve, so i
            // becomes 3 and the loop moves on to 4, making vertex 2 node 4.
            int count = 0;
            bool found = false;
            for (int i = 1; i <= tempShape.Nodes.Count; i++)
            {
                count++;
                if (count == newFirestVertice)
                {
                    newFirestVertice = i;
                    found = true;
                    break;
                }
                if (i < tempShape.Nodes.Count && tempShape.Nodes[i + 1].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve)
                {
                    i += 2;
                }
            }
            // The typed number is larger than the number of vertices counted.
            if (!found)
            {
                MessageBox.Show("输入的编号超出顶点数量");
                if (tempShape != sourceShape)
                    tempShape.Delete();
                return;
            }

            Microsoft.Office.Interop.PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;
            // subPoints is 0-based, hence the -1. The outline starts at the chosen node's point.
            Microsoft.Office.Interop.PowerPoint.FreeformBuilder builder = currentSlide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingCorner, subPoints[newFirestVertice - 1, 0], subPoints[newFirestVertice - 1, 1]);

            // j walks the nodes after the start. Past the last node it wraps to node 2, not node
            // 1. Example: 5 nodes starting at node 3 give j = 4, 5, 2, 3.
            int j = newFirestVertice;
            for (int i = 2; i <= allNodesCount; i++)
            {
                ++j;
                if (j == allNodesCount + 1)
                {
                    j = 2;
                }
                if (tempShape.Nodes[j].SegmentType == Microsoft.Office.Core.MsoSegmentType.msoSegmentLine)
                {
                    float x1 = subPoints[j - 1, 0];
                    float y1 = subPoints[j - 1, 1];
                    // When the walk comes back to the start node, a line node at that point is
                    // added twice.
                    if (j == newFirestVertice)
                    {
                        builder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x1, y1, 0, 0, 0, 0);
                        builder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x1, y1, 0, 0, 0, 0);
                    }
                    else
                    {
                        builder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x1, y1, 0, 0, 0, 0);
                    }
                }
                else
                {
                    // A curve takes three consecutive nodes (j, j+1 and j+2, stored at j-1, j and
                    // j+1): two control points and an end point. Both counters then skip past
                    // them.
                    float x1 = subPoints[j - 1, 0];
                    float y1 = subPoints[j - 1, 1];
                    float x2 = subPoints[j, 0];
                    float y2 = subPoints[j, 1];
                    float x3 = subPoints[j + 1, 0];
                    float y3 = subPoints[j + 1, 1];
                    builder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x1, y1, x2, y2, x3, y3);
                    i += 2;
                    j += 2;
                }
            }
            Microsoft.Office.Interop.PowerPoint.Shape newShape = builder.ConvertToShape();
            // PickUp copies the source's formatting (the duplicate carries the same formatting),
            // and Apply puts it on the new shape.
            tempShape.PickUp();
            newShape.Apply();
            // The new shape sits 10 points to the right of the source's right edge, aligned with
            // its top.
            newShape.Left = tempShape.Left + tempShape.Width + 10;
            newShape.Top = tempShape.Top;
            if (tempShape != sourceShape)
                tempShape.Delete();
            MessageBox.Show("执行完毕");
        }
    }
}
