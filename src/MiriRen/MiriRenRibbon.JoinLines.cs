/*
 * Joins the selected vector outlines on the active slide into one new freeform path, taking the
 * selection (or the child selection inside a group) in its own order. Lines and autoshapes go
 * through ShapeMethod conversion calls, freeforms are kept as they are, and any other shape type
 * is dropped; fewer than two usable outlines shows a warning and stops. A start point is chosen
 * from how the first two outlines touch. Each outline is then appended to one FreeformBuilder:
 * forward, backward, or after a straight bridge, depending on which of its ends lies within 0.1 of
 * the current path end. The new path takes the last outline's formatting with a dashed line, and
 * the source outlines are passed to Delete.
 */
#pragma warning disable CS1591

namespace MiriRen
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Microsoft.Office.Tools.Ribbon;
    using Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    using System.Drawing.Imaging;
    using Melvinia.Libs;
    using System.Windows;
    using System.Resources;
    using System.Windows.Interop;
    using Ionic.Zip;
    using System.Linq;
    using log4net;
    using Newtonsoft.Json;
    using System.Drawing.Drawing2D;
    using Microsoft.Office.Interop.PowerPoint;  
    using MsoShapeType = Microsoft.Office.Core.MsoShapeType;
    using Color = System.Drawing.Color;
    
public partial class MiriRenRibbon
{
    private void button81_Click(object sender, RibbonControlEventArgs e)
            {
                // cSlide is passed to the line conversion; sSlide below reads the same active
                // slide again.
                Slide cSlide = app.ActiveWindow.View.Slide;
                Selection s = app.ActiveWindow.Selection;
                // Any other selection type, such as text or slides, leaves the click without
                // effect.
                if (s.Type == PpSelectionType.ppSelectionShapes)
                {
                    List<Shape> shapes = new List<Shape>();
                    ShapeRange range = s.ShapeRange;
                    // Inside a group, the child selection replaces the group, so the individual
                    // outlines are joined rather than the group itself.
                    if (s.HasChildShapeRange)
                        range = s.ChildShapeRange;
                    if (range.Count < 2)
                    {
                        System.Windows.Forms.MessageBox.Show("至少选择两个矢量对象");
                        return;
                    }
                    range.ToList(1).ForEach(shape =>
                    {
                        if (shape.Type == MsoShapeType.msoLine)
                            shapes.Add(ShapeMethod.ConvertLine2Freeform(shape, cSlide, true));
                        else if (shape.Type == MsoShapeType.msoAutoShape)
                            shapes.Add(ShapeMethod.ConvertAutoshape2Freeform(shape, true));
                        else if (shape.Type == MsoShapeType.msoFreeform)
                            shapes.Add(shape);
                    });
                    // Checked again because shapes of unsupported types are skipped above, so a
                    // selection of three can still leave fewer than two outlines.
                    if (shapes.Count < 2)
                    {
                        System.Windows.Forms.MessageBox.Show("至少选择两个矢量对象");
                        return;
                    }
                    // These floats are scratch: after the first-pair test they are reused as ref
                    // outputs of LinePoint and CurverPoint, so their earlier values are not read
                    // later.
                    float ax1 = 0, ay1 = 0, ax2 = 0, ay2 = 0, asx1 = 0, asy1 = 0, asx2 = 0, asy2 = 0;
                    float bx1 = 0, by1 = 0, bx2 = 0, by2 = 0;
                    float pathEndX = 0, pathEndY = 0;
                    ax1 = shapes[0].Nodes[1].Points[1, 1];
                    ay1 = shapes[0].Nodes[1].Points[1, 2];
                    ax2 = shapes[0].Nodes[shapes[0].Nodes.Count].Points[1, 1];
                    ay2 = shapes[0].Nodes[shapes[0].Nodes.Count].Points[1, 2];
                    //第二个shape
                    bx1 = shapes[1].Nodes[1].Points[1, 1];
                    by1 = shapes[1].Nodes[1].Points[1, 2];
                    bx2 = shapes[1].Nodes[shapes[1].Nodes.Count].Points[1, 1];
                    by2 = shapes[1].Nodes[shapes[1].Nodes.Count].Points[1, 2];
                    // Endpoints match when both axes differ by less than 0.1. If the first
                    // outline's start touches either end of the second, the path begins at the
                    // first outline's far end, so the loop below walks the first outline backward
                    // and arrives at the shared point.
                    if ((Math.Abs(ax1 - bx1) < 0.1 && Math.Abs(ay1 - by1) < 0.1) ||
                        (Math.Abs(ax1 - bx2) < 0.1 && Math.Abs(ay1 - by2) < 0.1))
                    {
                        pathEndX = ax2;
                        pathEndY = ay2;

                    }
                    else if ((Math.Abs(ax2 - bx1) < 0.1 && Math.Abs(ay2 - by1) < 0.1) ||
                        (Math.Abs(ax2 - bx2) < 0.1 && Math.Abs(ay2 - by2) < 0.1))
                    {
                        // Here the first outline's end is shared, so starting at its start lets it
                        // be walked forward toward the second.
                        pathEndX = ax1;
                        pathEndY = ay1;
                    }
                    else
                    {
                        // The first two outlines do not touch: the path starts where the first one starts.
                        pathEndX = ax1;
                        pathEndY = ay1;
                    }
                    Slide sSlide = app.ActiveWindow.View.Slide;
                    // The builder holds only the start point; every later node is appended, so
                    // nodes must be added in path order.
                    FreeformBuilder fs = sSlide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, pathEndX, pathEndY);
                    Shape outline = null;
                    // Outlines are never reordered and each is matched only against the current
                    // path end; after the loop, outline holds the last one processed.
                    for (int i = 0; i < shapes.Count; i++)
                    {
                        outline = shapes[i];
                        asx1 = outline.Nodes[1].Points[1, 1];
                        asy1 = outline.Nodes[1].Points[1, 2];
                        asx2 = outline.Nodes[outline.Nodes.Count].Points[1, 1];
                        asy2 = outline.Nodes[outline.Nodes.Count].Points[1, 2];
                        if (Math.Abs(asx1 - pathEndX) < 0.1 && Math.Abs(asy1 - pathEndY) < 0.1)
                        {
                            // Node j+1's segment type tells how the segment ending at that node is
                            // drawn.
                            for (int j = 1; j < outline.Nodes.Count; j++)
                            {
                                if (outline.Nodes[j + 1].SegmentType == MsoSegmentType.msoSegmentLine)
                                {
                                    ShapeMethod.LinePoint(outline, j, ref ax1, ref ay1, ref bx2, ref by2);
                                    fs.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, bx2, by2);
                                }
                                else
                                {
                                    Bezier.CurverPoint(outline, j, ref ax1, ref ay1, ref ax2, ref ay2, ref bx1, ref by1, ref bx2, ref by2);
                                    fs.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, ax2, ay2, bx1, by1, bx2, by2);
                                    // A curve spans three entries in Nodes, two control points and
                                    // its end, so j skips two; with four nodes forming one curve,
                                    // j=1 handles it, becomes 3, then 4, and the loop ends.
                                    j += 2;
                                }
                            }
                            // The path end moves to this outline's last node for the next
                            // outline's match.
                            pathEndX = asx2;
                            pathEndY = asy2;
                            continue;
                        }
                        //如果是最后一个点
                        if (Math.Abs(asx2 - pathEndX) < 0.1 && Math.Abs(asy2 - pathEndY) < 0.1)
                        {
                            // Backward walk: each step appends the start of the segment that ends
                            // at node j.
                            for (int j = outline.Nodes.Count; j > 1; j--)
                            {
                                if (outline.Nodes[j].SegmentType == MsoSegmentType.msoSegmentLine)
                                {
                                    ShapeMethod.LinePoint(outline, j - 1, ref ax1, ref ay1, ref bx2, ref by2);
                                    fs.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, ax1, ay1);
                                }
                                else
                                {
                                    // A curve ending at node j starts three nodes earlier. Its
                                    // outputs are passed in the reverse order of the forward call
                                    // (bx1, ax2, then ax1), so the curve is traced from its end
                                    // back to its start.
                                    Bezier.CurverPoint(outline, j - 3, ref ax1, ref ay1, ref ax2, ref ay2, ref bx1, ref by1, ref bx2, ref by2);
                                    fs.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, bx1, by1, ax2, ay2, ax1, ay1);
                                    // With four nodes forming one curve, j=4 reads from node 1,
                                    // drops to 2, then to 1, and the loop ends.
                                    j -= 2;
                                }
                            }
                            pathEndX = asx1;
                            pathEndY = asy1;
                            continue;
                        }
                        // Neither end touches: a straight segment bridges the gap to this
                        // outline's first node, and the outline is then walked forward.
                        fs.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, asx1, asy1);
                        for (int j = 1; j < outline.Nodes.Count; j++)
                        {
                            if (outline.Nodes[j + 1].SegmentType == MsoSegmentType.msoSegmentLine)
                            {
                                ShapeMethod.LinePoint(outline, j, ref ax1, ref ay1, ref bx2, ref by2);
                                fs.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, bx2, by2);
                            }
                            else
                            {
                                Bezier.CurverPoint(outline, j, ref ax1, ref ay1, ref ax2, ref ay2, ref bx1, ref by1, ref bx2, ref by2);
                                fs.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, ax2, ay2, bx1, by1, bx2, by2);
                                j += 2;
                            }
                        }
                        pathEndX = asx2;
                        pathEndY = asy2;
                    }

                    PowerPoint.Shape s1 = fs.ConvertToShape();
                    // PickUp copies the last processed outline's formatting, and Apply puts it on
                    // the new path; the dash style set next overrides whatever dash was picked up.
                    outline.PickUp();
                    s1.Apply();
                    s1.Line.DashStyle = MsoLineDashStyle.msoLineDash;
                    // Runs after PickUp because outline is one of the shapes in this list.
                    shapes.Delete();
                    System.Windows.Forms.MessageBox.Show("成功");
                }
            }}
}
