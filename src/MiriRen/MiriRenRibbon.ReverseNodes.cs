/*
 * Reverses the drawing direction of the selected freeform and autoshape paths on a slide. The
 * click handler gathers matching shapes from the selection, or from the selected children inside a
 * group. It rebuilds each one with a FreeformBuilder by walking its nodes from last to first. It
 * copies the old formatting onto the rebuilt shape, moves that shape into the old one's name and
 * stacking slot, and deletes the original. A last pass nudges the first curve node of each new
 * freeform.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Melvinia;
using Microsoft.Office.Interop.PowerPoint;
using System.Linq;

namespace MiriRen
{
    public partial class MiriRenRibbon
    {

        private void btnReverseNodes_Click(object sender, RibbonControlEventArgs e)
        {
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择矢量形状");
                return;
            }
            List<Shape> shapes = new List<Shape>();
            ShapeRange range = sel.ShapeRange;
            // The child range takes over so that shapes selected inside a group are processed, not
            // the group itself.
            if (sel.HasChildShapeRange)
                range = sel.ChildShapeRange;
            foreach (Shape shape in range)
            {
                if (shape.Type == MsoShapeType.msoFreeform || shape.Type == MsoShapeType.msoAutoShape)
                {
                    shapes.Add(shape);
                }
            }
            // The same prompt appears whether nothing was selected as shapes or none of the
            // selected shapes is a freeform or autoshape.
            if (shapes.Count < 1)
            {
                MessageBox.Show("请选择矢量形状");
                return;
            }
            // Only the first shape's parent is checked, and if it is not a Slide the handler
            // returns without any message.
            Slide slide = shapes[0].Parent as Slide;
            if (slide == null)
                return;
            List<Shape> newShapes = new List<Shape>();
            foreach (Shape shape in shapes)
            {
                if (shape.Type == MsoShapeType.msoAutoShape)
                {
                    //将自动形状转换成自由曲线便于处理
                    shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    shape.Nodes.Delete(2);
                }
                int nodeNum = shape.Nodes.Count;
                //初始化起始点
                float ptX = shape.Nodes[nodeNum].Points[1, 1];
                float ptY = shape.Nodes[nodeNum].Points[1, 2];
                // The new path starts at the old last node, so the builder traces the outline
                // backward from there.
                FreeformBuilder build = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, ptX, ptY);
                float x = 0;
                float y = 0;
                float x1 = 0;
                float y1 = 0;
                float x2 = 0;
                float y2 = 0;
                //倒着数，生成新的顶点
                for (int i = nodeNum; i > 1; i--)
                {
                    // The code treats node i's segment type as the segment arriving at node i, so
                    // a line is reversed by drawing straight back to node i-1.
                    if (shape.Nodes[i].SegmentType == MsoSegmentType.msoSegmentLine)
                    {
                        x = shape.Nodes[i - 1].Points[1, 1];
                        y = shape.Nodes[i - 1].Points[1, 2];
                        // When i is 2 the target is node 1, the old start point, and it is added a
                        // second time to close the reversed path.
                        build.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                        //这里是针对自由曲线的起止顶点闭合
                        if (i == 2)
                            build.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                    }
                    else
                    {
                        //曲线的需要4组数据才能构成一个完整的曲线
                        //第一组最后的顶点为新数组的起始点
                        x = shape.Nodes[i - 1].Points[1, 1];
                        y = shape.Nodes[i - 1].Points[1, 2];
                        //第二组为倒数第二个，用来设置控制点的逆值
                        x1 = shape.Nodes[i - 2].Points[1, 1];
                        y1 = shape.Nodes[i - 2].Points[1, 2];
                        //第三组是倒数第三个，申明为新数组的起始点的控制点
                        x2 = shape.Nodes[i - 3].Points[1, 1];
                        y2 = shape.Nodes[i - 3].Points[1, 2];
                        // Curve data comes in threes (control, control, end), so read backward,
                        // nodes i-1 and i-2 become the controls and node i-3 the end point, which
                        // needs i to be at least 4.
                        build.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, x, y, x1, y1, x2, y2);
                        // Together with the loop's own decrement, i drops by three per curve; for
                        // example, with nodeNum 4 and a curve at node 4, nodes 3, 2 and 1 are used
                        // and the loop ends.
                        i -= 2;
                    }
                }
                Shape newShape = build.ConvertToShape();
                for (int i = 1; i <= newShape.Nodes.Count; i++)
                {
                    float signX1 = newShape.Nodes[i].Points[1, 1];
                    float signY1 = newShape.Nodes[i].Points[1, 2];
                }
                // PickUp followed by Apply copies the original's formatting onto the rebuilt
                // shape.
                shape.PickUp();
                newShape.Apply();
                newShapes.Add(newShape);
            }

            //覆盖老形状
            for (int i = newShapes.Count - 1; i >= 0; i--)
            {
                // shapes[i] and newShapes[i] line up because each source shape produced exactly
                // one new shape, in order.
                Shape oldShape = shapes[i];
                Shape shape = newShapes[i];
                shape.Name = oldShape.Name;
                // The rebuilt shape starts above the original, and stepping it backward until it
                // is no longer above leaves it in the original's slot once the original is
                // deleted.
                while (shape.ZOrderPosition > oldShape.ZOrderPosition)
                {
                    shape.ZOrder(MsoZOrderCmd.msoSendBackward);
                }
                oldShape.Delete();
            }


            for (int i = 0; i < newShapes.Count; i++)
            {
                var newShape = newShapes[i];
                if (newShape.Type == MsoShapeType.msoFreeform)
                {
                    //调整曲线控制点
                    for (int j = 1; j <= newShape.Nodes.Count; j++)
                    {
                        if (newShape.Nodes[j].SegmentType == MsoSegmentType.msoSegmentCurve)
                        {
                            // Only the first curve node of each freeform moves right by 0.001,
                            // then the break leaves the loop, and shapes with no curve nodes stay
                            // as built.
                            float px = newShape.Nodes[j].Points[1, 1] + .001f;
                            float py = newShape.Nodes[j].Points[1, 2];
                            newShape.Nodes.SetPosition(j, px, py);
                            break;
                        }
                    }
                }
            }

            // Shown once, after every selected shape has been replaced.
            MessageBox.Show("完成");
        }
    }
}
