/*
 * Splits each selected vector shape into its separate subpaths and draws each one as its own
 * dashed, unfilled outline on the current slide. The click handler copies every eligible shape,
 * converting auto shapes to freeforms, then walks each copy's nodes together with the per-node
 * segment types from PpXml.MelviniaSegmentTypeList. A MoveTo or a Close starts a new
 * FreeformBuilder, and each finished builder becomes a shape. The copies are only read from and
 * are deleted at the end, whether the walk succeeds or throws, so the selected shapes themselves
 * are left as they were.
 */
using MiriRen._02BLL;
using MiriRen.Properties;
using Microsoft.CSharp;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using log4net;
using RibbonControl = Microsoft.Office.Tools.Ribbon.RibbonControl;

namespace MiriRen {
    public partial class MiriRenRibbon {
        private void button14_Click(object sender, RibbonControlEventArgs e) {
            Selection sel = app.ActiveWindow.Selection;
            // Any selection other than shapes shows a prompt asking for vector shapes and stops
            // here.
            if (sel.Type != PpSelectionType.ppSelectionShapes) {
                MessageBox.Show("请选择矢量形状");
                return;
            }

            List<Shape> list = new List<Shape>();
            ShapeRange shapeRange = sel.ShapeRange;
            // When members inside a group are selected, only those children are processed.
            if (sel.HasChildShapeRange) {
                shapeRange = sel.ChildShapeRange;
            }
            foreach (Shape shape in shapeRange) {
                if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform) {
                    // The copy is set to the original's Left and Top so that node coordinates read
                    // later line up with the original.
                    Shape shape1 = shape.Duplicate()[1];
                    shape1.Left = shape.Left;
                    shape1.Top = shape.Top;
                    // Auto shapes are converted so their nodes can be walked the same way as a
                    // freeform's.
                    if (shape1.Type == MsoShapeType.msoAutoShape) {
                        shape1.ConvertToFreeform(true, false);
                    }
                    list.Add(shape1);
                }
            }
            Slide slide = app.ActiveWindow.View.Slide;
            try {
                foreach (var item in list) {
                    // types is indexed by node number, since types[i] is read for i from 2 up to
                    // the node count; an empty list skips the shape.
                    var types = PpXml.MelviniaSegmentTypeList(item);
                    if (types.Count > 0) {
                        // left and top hold the current subpath's start point, which the Close
                        // branches use to close it.
                        float left = item.Nodes[1].Points[1, 1];
                        float top = item.Nodes[1].Points[1, 2];

                        // x and y keep the last end point read; x1 to y3 receive a curve's two
                        // control points and end point.
                        float x = 0, y = 0, x1 = 0, x2 = 0, y1 = 0, y2 = 0, x3 = 0, y3 = 0;
                        var builder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, left, top);
                        List<Shape> subShapeList = new List<Shape>();
                        // Node 1 is already the builder's start, so the walk begins at node 2.
                        for (int i = 2, count = item.Nodes.Count; i <= count; i++) {
                            if (types[i] == MelviniaSegmentType.MoveTo) {
                                // A MoveTo right after a Close needs nothing saved, because the
                                // Close branch already converted that subpath; otherwise the open
                                // subpath built so far becomes a shape.
                                if (types[i - 1] != MelviniaSegmentType.Close) {
                                    var s = builder.ConvertToShape();
                                    subShapeList.Add(s);
                                }
                                left = item.Nodes[i].Points[1, 1];
                                top = item.Nodes[i].Points[1, 2];
                                builder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, left, top);
                            } else if (types[i] == MelviniaSegmentType.Line || types[i] == MelviniaSegmentType.Close) {
                                x = item.Nodes[i].Points[1, 1];
                                y = item.Nodes[i].Points[1, 2];
                                builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, x, y);
                                // If the closed subpath ends more than 0.1 from its start, a line
                                // back to the start is inserted: start (10,10) and end (10,12)
                                // give distance 2 and get the line, while an end at (10,10.05) is
                                // left as is.
                                if (types[i] == MelviniaSegmentType.Close) {
                                    var shape1 = builder.ConvertToShape();
                                    x1 = shape1.Nodes[shape1.Nodes.Count].Points[1, 1];
                                    y1 = shape1.Nodes[shape1.Nodes.Count].Points[1, 2];
                                    if (YHMath.Distance(left, top, x1, y1) > 0.1) {
                                        shape1.Nodes.Insert(shape1.Nodes.Count, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, left, top);
                                    }
                                    subShapeList.Add(shape1);
                                }
                            } else if (types[i] == MelviniaSegmentType.Control) {
                                // i points at the first control node, and CurverPoint reads from
                                // node i-1, the segment's start.
                                Bezier.CurverPoint(item, i - 1, ref x, ref y, ref x1, ref y1, ref x2, ref y2, ref x3, ref y3);
                                builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, x1, y1, x2, y2, x3, y3);
                                // A curve spans three nodes, two control points and an end, so i
                                // moves to the end node, which the checks below then test.
                                i += 2;
                                if (i <= item.Nodes.Count && types[i] == MelviniaSegmentType.Close) {
                                    var shape1 = builder.ConvertToShape();
                                    x1 = shape1.Nodes[shape1.Nodes.Count].Points[1, 1];
                                    y1 = shape1.Nodes[shape1.Nodes.Count].Points[1, 2];
                                    if (YHMath.Distance(left, top, x1, y1) > 0.1) {
                                        shape1.Nodes.Insert(shape1.Nodes.Count, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, left, top);
                                    }
                                    subShapeList.Add(shape1);
                                }
                            }
                            // After a Close that is not the last node, a new builder starts at
                            // that node's point, so drawing continues from there even without a
                            // MoveTo.
                            if (i < count && types[i] == MelviniaSegmentType.Close) {
                                x = item.Nodes[i].Points[1, 1];
                                y = item.Nodes[i].Points[1, 2];
                                builder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, x, y);
                            } else if (i == count && types[i] != MelviniaSegmentType.Close) {
                                x = item.Nodes[i].Points[1, 1];
                                y = item.Nodes[i].Points[1, 2];
                                builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, x, y);
                                subShapeList.Add(builder.ConvertToShape());
                                break;
                            }
                        }

                        // Each extracted subpath gets no fill and a 0.5 point dashed line in
                        // RGB(91, 155, 213), and its node 2 is moved 0.001 to the right.
                        for (int i = 0; i < subShapeList.Count; i++) {
                            var shape1 = subShapeList[i];
                            shape1.Nodes.SetPosition(2, shape1.Nodes[2].Points[1, 1] + 0.001f, shape1.Nodes[2].Points[1, 2]);
                            shape1.Fill.Visible = MsoTriState.msoFalse;
                            shape1.Line.DashStyle = MsoLineDashStyle.msoLineDash;
                            shape1.Line.ForeColor.RGB = MyConvert.GetRGB(91, 155, 213);
                            shape1.Line.Weight = 0.5f;
                        }
                    }
                }
            } catch {
                for (int i = list.Count - 1; i >= 0; i--) {
                    list[i].Delete();
                }
                return;
            }
            for (int i = list.Count - 1; i >= 0; i--) {
                list[i].Delete();
            }
        }
    }
}
