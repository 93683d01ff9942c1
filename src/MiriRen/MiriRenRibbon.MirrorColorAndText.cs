/*
 * Ribbon click handlers for this add-in's shape tools: mirrored copies, colour picking, line
 * conversion, text splitting and text-to-shape conversion. Most handlers read the active window's
 * selection, use the child shape range when shapes inside a group are selected, filter shapes by
 * type, and show a message and return when nothing fits. The handlers then edit the shapes in
 * place or pass them to helpers such as ShapeMethod, AnimMethod, ColorPicker and AddShapeNodes.
 * They share the class's app field and the markList collection, which gets the dashed guide shapes
 * drawn by MirrorCopy. The vector-conversion handler round-trips each piece through the clipboard,
 * editing the shape XML inside the zipped clipboard data before pasting it back.
 */
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiriRen.RibbonCallback;
using System.IO;
using Ionic.Zip;
using System.Xml.Linq;
using log4net;
using MiriRen._01UI;
using MiriRen._02BLL;
using System.Linq;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen {
    public partial class MiriRenRibbon {

        /// <summary>
        /// Maps the clicked button's label to a mirror mode: 1 is left-right, 2 is up-down, 3 is a
        /// custom line axis and 4 is both axes. Any other label leaves 0, which is a point
        /// reflection through the mirror's centre. At least two shapes must be selected, and the
        /// last one selected acts as the mirror.
        /// </summary>
        private void btnMirrorCopy_Click(object sender, RibbonControlEventArgs e) {
            int mirrorId = 0;
            switch (((RibbonButton)sender).Label) {
                case "左右镜像": mirrorId = 1; break;
                case "上下镜像": mirrorId = 2; break;
                case "自定义镜像": mirrorId = 3; break;
                case "坐标轴镜像": mirrorId = 4; break;
                default:
                    break;
            }

            PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PowerPoint.PpSelectionType.ppSelectionShapes || selection.ShapeRange.Count < 2) {
                MessageBox.Show("至少选择两个对象，最后一个为镜像中心");
                return;
            }

            try {

                // Selection indices are 1-based, so items 1 through Count-1 are the shapes to
                // mirror and item Count is the mirror.
                List<Shape> shapes = selection.ShapeRange.ToList(1, selection.ShapeRange.Count - 1);
                Shape mirror = selection.ShapeRange[selection.ShapeRange.Count];
                Slide slide = app.ActiveWindow.View.Slide;
                MirrorCopy(shapes, mirror, slide, mirrorId);

            } catch (Exception ex) {

                // Errors are only written to the log. The user sees nothing, and copies made
                // before the failure stay on the slide.
                string msg = ex.Message + Environment.NewLine + ex.StackTrace;
                Logger.Instance.Error(msg);

            }


        }

        /// <summary>
        /// For each source shape, creates one mirrored copy (three in mode 4), positions and flips
        /// it, then draws dashed guide marks for modes 0, 1, 2 and 4 and adds them to markList. All
        /// positions are in slide points, taken from the shapes' Left/Top/Width/Height bounding
        /// boxes.
        /// </summary>
        private void MirrorCopy(List<Shape> shapes, Shape mirror, Slide slide, int mirrorId) {

            foreach (var shape in shapes) {


                //复制形状
                Shape dup = shape.Duplicate()[1];


                Shape dup2 = null;
                Shape dup3 = null;


                //原形状中心点;
                float sCenterX = shape.Left + shape.Width / 2;
                float sCenterY = shape.Top + shape.Height / 2;

                //原形状右下角
                float sRightX = shape.Left + shape.Width;
                float sBottomY = shape.Top + shape.Height;

                //镜子中心点
                float mCenterX = mirror.Left + mirror.Width / 2;
                float mCenterY = mirror.Top + mirror.Height / 2;

                float axis = 0;
                float newX = 0;
                float newY = 0;

                switch (mirrorId) {
                    //center
                    case 0:
                        // Point reflection of the centre: with mirror centre (200,200) and source
                        // centre (150,120), the copy's centre lands at (250,280). Adding 180 to
                        // the rotation turns the copy upside down instead of flipping it.
                        dup.Left = mCenterX * 2 - sCenterX - dup.Width / 2;
                        dup.Top = mCenterY * 2 - sCenterY - dup.Height / 2;
                        dup.Rotation = shape.Rotation + 180;
                        break;
                    //水平
                    case 1:
                        axis = mirror.Left + mirror.Width / 2;
                        // The source's right edge is reflected to become the copy's left edge.
                        // Example: Left 100 and Width 50 give a right edge of 150; with an axis at
                        // 200, newX is 250, so the copy spans 250 to 300, the reflection of 100 to
                        // 150.
                        newX = axis + (axis - sRightX);    //镜子中心点 - 自己宽度
                        dup.Top = shape.Top;
                        dup.Left = newX;
                        dup.Flip(Microsoft.Office.Core.MsoFlipCmd.msoFlipHorizontal); //自身镜像

                        break;
                    case 2:
                        axis = mirror.Top + mirror.Height / 2;
                        // Same reflection on the vertical axis. Top 40 and Height 20 give a bottom
                        // of 60; with an axis at 100, newY is 140, so the copy spans 140 to 160.
                        newY = axis + (axis - sBottomY);   //镜子中心点 - 自己高度
                        dup.Top = newY;
                        dup.Left = shape.Left;
                        dup.Flip(Microsoft.Office.Core.MsoFlipCmd.msoFlipVertical); //自身镜像

                        break;
                    case 3:

                        //必须是直线
                        if (mirror.Type != Microsoft.Office.Core.MsoShapeType.msoLine) {
                            dup.Delete();
                            MessageBox.Show("自定义的镜像轴要求为直线");
                            return;
                        }

                        // Row 0 and row 1 of the returned array hold the two endpoints as x,y
                        // pairs. They define the axis across which the source centre is reflected.
                        float[,] points = ShapeMethod.GetMsoLinePoints(mirror);

                        PointF compute = YHMath.MirrorPoint(new PointF(sCenterX, sCenterY),
                            new PointF(points[0, 0], points[0, 1]),
                            new PointF(points[1, 0], points[1, 1]));

                        // The point from YHMath.MirrorPoint becomes the copy's centre, so half the
                        // copy's size is subtracted to get its top-left corner.
                        dup.Left = compute.X - dup.Width / 2;
                        dup.Top = compute.Y - dup.Height / 2;
                        dup.Flip(Microsoft.Office.Core.MsoFlipCmd.msoFlipHorizontal); //自身镜像

                        //设置中心坐标
                        mCenterX = (sCenterX + compute.X) / 2;
                        mCenterY = (sCenterY + compute.Y) / 2;

                        //*******************设置旋转角度值

                        double degree = YHMath.Angle(points[0, 0], points[0, 1], points[1, 0], points[1, 1]) - 90;

                        double rotation = shape.Rotation;

                        double angle = 2 * degree - rotation;

                        dup.Rotation = (float)angle;

                        break;
                    // 上下 + 水平
                    case 4:

                        //水平
                        axis = mirror.Left + mirror.Width / 2;
                        newX = axis + (axis - sRightX);    //镜子中心点 - 自己宽度
                        dup.Top = shape.Top;
                        dup.Left = newX;
                        dup.Flip(Microsoft.Office.Core.MsoFlipCmd.msoFlipHorizontal); //自身镜像

                        //垂直 
                        dup2 = shape.Duplicate()[1];

                        axis = mirror.Top + mirror.Height / 2;
                        newY = axis + (axis - sBottomY);   //镜子中心点 - 自己高度
                        dup2.Top = newY;
                        dup2.Left = shape.Left;
                        dup2.Flip(Microsoft.Office.Core.MsoFlipCmd.msoFlipVertical); //自身镜像


                        //垂直对角线
                        dup3 = dup.Duplicate()[1];
                        dup3.Top = newY;
                        dup3.Left = dup.Left;
                        dup3.Flip(Microsoft.Office.Core.MsoFlipCmd.msoFlipVertical); //自身镜像
                        break;
                    default:
                        break;
                }

                Shape markLine = null;
                Shape markLine2 = null;

                switch (mirrorId) {
                    case 0:
                        // The guide circle's radius is the distance from the mirror centre to the
                        // source's top-left corner. Example: centre (200,200) and corner (170,160)
                        // give r = 50, so the oval's box starts at (150,150) and is 100 wide.
                        float rx = mCenterX - shape.Left;
                        float ty = mCenterY - shape.Top;
                        double r = Math.Sqrt(rx * rx + ty * ty);

                        float d = (float)r * 2;

                        markLine = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval, mCenterX - (float)r, mCenterY - (float)r, d, d);
                        markLine.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;

                        break;
                    case 1:
                        // The vertical guide sits on the mirror's centre x and spans only the
                        // source's height.
                        markLine = slide.Shapes.AddLine(mCenterX, shape.Top, mCenterX, shape.Top + shape.Height);
                        break;
                    case 2:
                        markLine = slide.Shapes.AddLine(shape.Left, mCenterY, shape.Left + shape.Width, mCenterY);
                        break;
                    case 3:

                        break;
                    case 4:

                        //dup2
                        if (shape.Top < dup2.Top) {
                            newY = shape.Top;
                            sBottomY = dup2.Top + dup2.Height;
                        } else {

                            newY = dup2.Top;
                            sBottomY = shape.Top + shape.Height;

                        }


                        markLine = slide.Shapes.AddLine(mCenterX, newY, mCenterX, sBottomY);


                        //dup3
                        if (shape.Left < dup.Left) {
                            newX = shape.Left;
                            sRightX = dup.Left + dup.Width;
                        } else {
                            newX = dup.Left;
                            sRightX = shape.Left + shape.Width;
                        }

                        //水平
                        markLine2 = slide.Shapes.AddLine(newX, mCenterY, sRightX, mCenterY);

                        break;
                    default:
                        break;
                }

                // Guides are dashed and collected in markList. This happens for every source
                // shape, so a selection of three shapes adds three sets of marks.
                if (markLine != null) {
                    markLine.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                    markList.Add(markLine);
                }

                if (markLine2 != null) {
                    markLine2.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
                    markList.Add(markLine2);
                }

            }

        }




        private void button5_Click(object sender, RibbonControlEventArgs e) {
            // Yes runs the fly-in with the pseudo-3D option and No runs it without. Cancel does
            // nothing and shows no completion message.
            var result = System.Windows.Forms.MessageBox.Show("是否带伪三维动画？", "提示", MessageBoxButtons.YesNoCancel);
            if (result == System.Windows.Forms.DialogResult.Yes) {
                AnimMethod.FlyFromAllAround(true);
                System.Windows.Forms.MessageBox.Show("完成");
            } else if (result == System.Windows.Forms.DialogResult.No) {
                AnimMethod.FlyFromAllAround(false);
                System.Windows.Forms.MessageBox.Show("完成");
            }
        }

        private void button6_Click(object sender, RibbonControlEventArgs e) {
            AddShapeNodes.Open(sender, e);
        }

        private void button7_Click(object sender, RibbonControlEventArgs e) {
            BreakLines.Open(sender, e);
        }

        /// <summary>
        /// The shape, line and font colour buttons all go through OnPickClr2Fill and differ only in
        /// the FillTarget they pass.
        /// </summary>
        private void btnPickClr2Shape_Click(object sender, RibbonControlEventArgs e) {
            OnPickClr2Fill(FillTarget.Shape);
        }

        private void btnPickClr2Line_Click(object sender, RibbonControlEventArgs e) {
            OnPickClr2Fill(FillTarget.Line);
        }

        private void btnPickClr2Font_Click(object sender, RibbonControlEventArgs e) {
            OnPickClr2Fill(FillTarget.Font);
        }

        /// <summary>
        /// Filters the selection down to the shapes that can take the requested kind of colour and
        /// opens the colour picker on them. An empty result shows the same message as a non-shape
        /// selection.
        /// </summary>
        private void OnPickClr2Fill(FillTarget target) {
            PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PowerPoint.PpSelectionType.ppSelectionShapes) {
                System.Windows.Forms.MessageBox.Show("请选择要填充的对象");
                return;
            }

            List<PowerPoint.Shape> shapes = new List<PowerPoint.Shape>();
            PowerPoint.ShapeRange range = selection.ShapeRange;
            // When the selection is inside a group, the group's selected members are used instead
            // of the whole group.
            if (selection.HasChildShapeRange)
                range = selection.ChildShapeRange;

            foreach (PowerPoint.Shape shape in range) {
                switch (target) {
                    case FillTarget.Shape:
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder) {
                            shapes.Add(shape);
                        }
                        break;
                    case FillTarget.Line:
                        // The line target accepts the same types as the shape target plus plain
                        // lines, since lines have an outline but no fill.
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder) {
                            shapes.Add(shape);
                        }
                        break;
                    // For fonts, the listed types are taken whether or not they hold text. Any
                    // other shape type is taken only if it has a text frame with text in it. The
                    // inner break ends the switch so such a shape is not added twice.
                    case FillTarget.Font:
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup
                            || shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder) {
                            shapes.Add(shape);
                            break;
                        }
                        if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) {
                            if (shape.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue) {
                                shapes.Add(shape); ;
                            }
                        }

                        break;
                }
            }

            if (shapes.Count == 0) {
                System.Windows.Forms.MessageBox.Show("请选择要填充的对象");
                return;
            }

            // ColorPicker receives the filtered shapes together with the target, so it knows
            // whether to set fill, line or font colour.
            ColorPicker.Open(shapes, target);
        }

        private void btnNodesDouble_Click(object sender, RibbonControlEventArgs e) {
            AddShapeNodes.InsertNodeInHalfDistance();
        }

        /// <summary>
        /// Replaces each selected straight line with the shape produced by
        /// ShapeMethod.ConvertLine2Rectangle. Conversion runs before Delete because it reads the
        /// line, and every non-line in the selection is ignored.
        /// </summary>
        private void OnConvertLine() {
            PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PowerPoint.PpSelectionType.ppSelectionShapes) {
                System.Windows.Forms.MessageBox.Show("请选择线条类型的对象");
                return;
            }

            PowerPoint.ShapeRange range = selection.ShapeRange;
            if (selection.HasChildShapeRange)
                range = selection.ChildShapeRange;

            List<PowerPoint.Shape> shapes = new List<PowerPoint.Shape>();

            foreach (PowerPoint.Shape shape in range) {
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine) {
                    shapes.Add(shape);
                }
            }
            if (shapes.Count == 0) {
                System.Windows.Forms.MessageBox.Show("请选择线条类型的对象");
                return;
            }

            foreach (var item in shapes) {

                ShapeMethod.ConvertLine2Rectangle(item);
                item.Delete();

            }


        }

        /// <summary>
        /// Exceptions from the outline tool are logged and never shown to the user.
        /// </summary>
        private void button10_Click(object sender, RibbonControlEventArgs e) {
            try {
                GroupShape.GetOutLine();
            } catch (Exception ex) {
                string msg = ex.Message + Environment.NewLine + ex.StackTrace;
                Logger.Instance.Error(msg);
            }
        }

        /// <summary>
        /// Lays out a separate text box for each character of every selected text shape, roughly
        /// where that character sat. It wraps to a new line when a box passes the source's right
        /// margin. The source shapes are left in place.
        /// </summary>
        private void btnSplitWords_Click(object sender, RibbonControlEventArgs e) {
            PowerPoint.Application app = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PowerPoint.PpSelectionType.ppSelectionShapes) {
                System.Windows.Forms.MessageBox.Show("请选择文本框");
                return;
            }

            var shapes = new List<PowerPoint.Shape>();
            Microsoft.Office.Interop.PowerPoint.ShapeRange range = selection.ShapeRange;
            if (selection.HasChildShapeRange) range = selection.ChildShapeRange;
            foreach (PowerPoint.Shape item in range) {
                if (item.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) {
                    if (item.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue) {
                        shapes.Add(item);
                    }
                }

            }

            if (shapes.Count == 0) {
                System.Windows.Forms.MessageBox.Show("请选择一个文本框");
                return;
            }
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            var orientation = Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal;
            for (int i = 0; i < shapes.Count; i++) {
                PowerPoint.Shape shape = shapes[i];
                var list = new List<PowerPoint.Shape>();
                var textRange = shape.TextFrame2.TextRange;
                var pg = textRange.ParagraphFormat;
                // The wrap limit is the shape's right edge minus its right text margin.
                var shapeRight = shape.Left + shape.Width - shape.TextFrame2.MarginRight;
                var srcWordsCount = textRange.get_Characters().Count;
                var lineCount = 1;
                // The first character starts after the left margin plus the first-line indent.
                // Wrapped lines start at the left margin only, without the indent.
                var leftOffset = shape.Left + shape.TextFrame2.MarginLeft + shape.TextFrame2.TextRange.ParagraphFormat.FirstLineIndent;
                var topOffset = shape.Top + shape.TextFrame2.MarginTop;
                // Character indices in TextRange2 are 1-based, so the loop runs from 1 to the
                // character count.
                for (int ix = 1; ix <= srcWordsCount; ix++) {
                    string str = shape.TextFrame2.TextRange.get_Characters(ix).Text;
                    var font = shape.TextFrame2.TextRange.get_Characters(ix).Font;
                    // The 1 by 10 size is only a starting box; auto-size below resizes it to the
                    // character once the text is set.
                    var charBox = slide.Shapes.AddTextbox(orientation, leftOffset, topOffset, 1, 10);
                    // PickUp copies the source shape's formatting and Apply puts it on the new
                    // box, so each character keeps the source's look.
                    shape.PickUp(); charBox.Apply();
                    charBox.NoMargin();
                    charBox.TextFrame2.AutoSize = Microsoft.Office.Core.MsoAutoSize.msoAutoSizeShapeToFitText;
                    charBox.TextFrame2.TextRange.Text = str;
                    charBox.TextFrame2.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;
                    list.Add(charBox);
                    // The box is tested after auto-sizing, so its real width decides whether it
                    // crosses the right margin.
                    if (charBox.Left + charBox.Width > shapeRight) {
                        switch (str) {
                            case " ":
                            case ",":
                            case ".":
                            case "!":
                            case "|":
                                // Spaces and these punctuation marks are allowed to hang past the
                                // margin. continue also skips the offset update, so the next
                                // character starts at the same leftOffset.
                                continue;
                            default:
                                break;
                        }
                        charBox.Left = shape.Left + shape.TextFrame2.MarginLeft;
                        // list[ix - 1] is the box just added, so a wrapped line moves down by
                        // 0.991 times this character's own height.
                        charBox.Top += list[ix - 1].Height * 0.991f;
                        lineCount++;
                        leftOffset = charBox.Left;
                        topOffset = charBox.Top;
                    }
                    leftOffset += charBox.Width;
                    // Consecutive boxes overlap slightly to tighten spacing. At font size 24 the
                    // next box starts 0.192 points before this one's right edge.
                    leftOffset -= font.Size * 0.008f;
                }
            }
        }

        /// <summary>
        /// For each selected text box, puts a borderless rectangle of the same bounds behind it and
        /// subtracts the text from it, leaving a cut-out. The rectangle copies the text colour and
        /// transparency only when the text fill is solid.
        /// </summary>
        private void button11_Click(object sender, RibbonControlEventArgs e) {
            PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PowerPoint.PpSelectionType.ppSelectionShapes) {
                System.Windows.Forms.MessageBox.Show("请选择一个文本框");
                return;
            }

            PowerPoint.ShapeRange range = selection.ShapeRange;
            if (selection.HasChildShapeRange)
                range = selection.ChildShapeRange;

            List<PowerPoint.Shape> shapes = new List<PowerPoint.Shape>();

            foreach (PowerPoint.Shape shape in range) {
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox) {
                    shapes.Add(shape);
                }
            }
            if (shapes.Count == 0) {
                System.Windows.Forms.MessageBox.Show("请选择文本框对象");
                return;
            }

            foreach (PowerPoint.Shape item in shapes) {
                PowerPoint.Slide slide = selection.SlideRange[1];
                PowerPoint.Shape shape2 = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, item.Left, item.Top, item.Width, item.Height);
                shape2.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;

                if (item.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid) {
                    shape2.Fill.ForeColor.RGB = item.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                    shape2.Fill.Transparency = item.TextFrame2.TextRange.Font.Fill.Transparency;
                }

                // Both shapes get fresh GUID names so Shapes.Range can pick exactly this pair by
                // name, even if other shapes share their old names.
                item.Name = Guid.NewGuid().ToString();
                shape2.Name = Guid.NewGuid().ToString();

                PowerPoint.ShapeRange shapeRange = slide.Shapes.Range(new string[] { shape2.Name, item.Name });

                // Subtract is called with the rectangle as the primary shape, so the rectangle is
                // the part that remains. A false return only shows a message, and the loop goes on
                // to the next text box.
                if (!shapeRange.MergeShapesEx(Microsoft.Office.Core.MsoMergeCmd.msoMergeSubtract, shape2)) {
                    MessageBox.Show("请在 PowerPoint 2013 及以上版本上使用此功能");
                }

            }
        }


        /// <summary>
        /// Smooths every selected freeform with ShapeMethod.SmoothShape. A shape's own text, if it
        /// parses as a number, is used as the smoothing amount.
        /// </summary>
        private void button12_Click_1(object sender, RibbonControlEventArgs e) {
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PowerPoint.PpSelectionType.ppSelectionShapes) {
                MessageBox.Show("请选择矢量形状");
                return;
            }

            var shapes = new List<PowerPoint.Shape>();

            PowerPoint.ShapeRange range = selection.ShapeRange;
            if (selection.HasChildShapeRange)
                range = selection.ChildShapeRange;

            foreach (PowerPoint.Shape shape in range) {
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) {
                    // A node is inserted and another deleted on each autoshape before the freeform
                    // test below. An autoshape whose type reads as freeform after this edit is
                    // therefore collected too.
                    shape.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    shape.Nodes.Delete(2);
                }
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform) {
                    shapes.Add(shape);
                }
            }
            if (shapes.Count == 0) {
                MessageBox.Show("请选择矢量形状");
                return;
            }

            try {
                foreach (PowerPoint.Shape shape in shapes) {
                    double precent = 1;

                    if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue) {
                        // TryParse leaves 0 on failure, so precent is reset to 1. Text "0.5" gives
                        // 0.5, while "abc" or an empty frame gives 1.
                        if (!double.TryParse(shape.TextFrame2.TextRange.Text.Trim(), out precent)) {
                            precent = 1;
                        }
                    }
                    ShapeMethod.SmoothShape(shape, precent);
                }
                MessageBox.Show("完成");
            } catch (Exception ex) {
                // Any failure shows the message and stack trace and stops the loop. Shapes
                // smoothed before the failure keep their changes.
                MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
                return;
            }


        }

        /// <summary>
        /// Turns each selected text box into filled vector pieces. The text goes out as an enhanced
        /// metafile, is ungrouped into drawing objects, and each piece is copied back through the
        /// clipboard with its shape-lock XML removed, then pasted, coloured and placed.
        /// </summary>
        internal void button13_Click(object sender, RibbonControlEventArgs e) {


            PowerPoint.Selection selection = app.ActiveWindow.Selection;
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;

            if (selection.Type != PowerPoint.PpSelectionType.ppSelectionShapes) {
                System.Windows.Forms.MessageBox.Show("请选择含有文本的对象");
                return;
            }

            Microsoft.Office.Interop.PowerPoint.ShapeRange range = selection.ShapeRange;
            if (selection.HasChildShapeRange)
                range = selection.ChildShapeRange;
            // spLocks is the local name of the DrawingML element that holds a shape's editing
            // locks. Removing it leaves the pasted pieces editable.
            string lockString = "spLocks";
            List<Shape> shapeList = new List<Shape>();
            foreach (PowerPoint.Shape item in range) {
                if (item.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox) {
                    shapeList.Add(item);
                }

            }
            // Walking backwards means deleting each source text box at the end does not shift the
            // entries still to be handled.
            for (int i = shapeList.Count - 1; i >= 0; i--) {
                var shape = shapeList[i];
                // The solid font colour is read before the outline change below and later used to
                // fill every piece. A non-solid font leaves 0, which fills the pieces black.
                int fillcolor = 0;
                if (shape.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid) {
                    fillcolor = shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                }

                // A thin black outline is added to the glyphs before export. This changes only the
                // source box, which is deleted at the end.
                shape.TextFrame2.TextRange.Font.Line.ForeColor.RGB = 0;
                shape.TextFrame2.TextRange.Font.Line.Weight = 0.1f;

                //paste
                shape.Copy();
                // Pasting as an enhanced metafile turns the text into a picture; the first shape
                // of the returned range is that picture.
                var copyShape = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteEnhancedMetafile, Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "", Microsoft.Office.Core.MsoTriState.msoFalse)[1];

                //ungroup
                Shape groupShape = null;
                try {

                    // Ungrouping the metafile picture yields a group of drawing objects, and item
                    // 1 of the result is used as that group.
                    groupShape = copyShape.Ungroup()[1];

                } catch {
                    MessageBox.Show("解组失败");
                    return;
                }

                groupShape.Left = shape.Left;
                groupShape.Top = shape.Top;
                // With the aspect ratio locked, setting Width scales the height too, so the group
                // matches the text box's width at the box's position.
                groupShape.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
                groupShape.Width = shape.Width;
                List<Shape> vectorPieces = new List<Shape>();

                // Group items are 1-based and visited from last to first, so deleting an item does
                // not move the ones still to be checked. Items named with AutoShape are discarded,
                // and the rest are collected in reverse order.
                for (int ii = groupShape.GroupItems.Count; ii >= 1; ii--) {
                    if (groupShape.GroupItems[ii].Name.Contains("AutoShape")) {
                        groupShape.GroupItems[ii].Delete();
                    } else {
                        vectorPieces.Add(groupShape.GroupItems[ii]);
                    }
                }
                // The group is dissolved only when more than two pieces remain.
                if (vectorPieces.Count > 2) {
                    groupShape.Ungroup();
                }
                List<Shape> pastedPieces = new List<Shape>();

                // vectorPieces was filled in reverse, so walking it backwards handles the pieces
                // in their original group order.
                for (int ii = vectorPieces.Count - 1; ii >= 0; ii--) {

                    var item = vectorPieces[ii];

                    // Clearing first means the format read below comes from this piece's copy and
                    // not from older clipboard contents.
                    Clipboard.Clear();
                    item.Copy();
                    // The shape clipboard format holds a zip package. The entry named by
                    // PpXml.ShapeFilename is the shape XML that gets edited.
                    object data = Clipboard.GetData(PpXml.ShapeClipboardFormat);
                    MemoryStream mss = data as MemoryStream;

                    ZipFile zip = ZipFile.Read(mss);
                    if (zip != null) {
                        var x = zip[PpXml.ShapeFilename];
                        if (x != null && !x.IsDirectory) {
                            //先解压到内存流这里
                            MemoryStream tmp = new MemoryStream();
                            x.Extract(tmp);
                            tmp.Seek(0, SeekOrigin.Begin);
                            //这样就可以使用linq to xml来处理这个xml文档了
                            XDocument xml = XDocument.Load(tmp);
                            // Only the first spLocks element is removed; the break stops after one
                            // match.
                            foreach (var q in xml.Descendants().Where(node => (node.Name.LocalName == lockString))) {
                                q.Remove();
                                break;
                            }

                            //保存修改的xml文档
                            MemoryStream nxml = new MemoryStream();
                            xml.Save(nxml);
                            nxml.Flush();
                            nxml.Seek(0, SeekOrigin.Begin);
                            // The edited XML replaces the entry in the zip, and the re-saved zip
                            // is put back on the clipboard in the same format, so Paste reads the
                            // unlocked version.
                            zip.UpdateEntry(PpXml.ShapeFilename, nxml);
                            //保存zip包
                            MemoryStream finalStream = new MemoryStream();
                            zip.Save(finalStream);
                            System.Windows.Forms.Clipboard.SetData(PpXml.ShapeClipboardFormat, finalStream);
                            //然后使用粘贴矢量图形形式的方法来粘贴它
                            var shape2 = slide.Shapes.Paste();
                            var shape3 = shape2[1];
                            shape3.Left = item.Left;
                            shape3.Top = item.Top;

                            shape3.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                            // Each pasted piece gets the text's solid colour as its fill and loses
                            // its outline.
                            shape3.Fill.ForeColor.RGB = fillcolor;
                            shape3.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;

                            pastedPieces.Add(shape3);

                        }
                    }


                    // The unpasted source piece is deleted whether or not its XML was found, so
                    // only pasted copies remain.
                    item.Delete();
                }

                //delete
                for (int rm = pastedPieces.Count - 1; rm > 0; rm--) {
                    pastedPieces[rm].Delete();
                    pastedPieces.RemoveAt(rm);
                    rm--;
                }

                //group                        
                pastedPieces[0].Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                for (int ig = 1; ig < pastedPieces.Count; ig++) {
                    pastedPieces[ig].Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                if (pastedPieces.Count > 2) {
                    //该组合是多余的，但是如果删除就会导致矢量动画或者图形形状出现问题。
                    groupShape = app.ActiveWindow.Selection.ShapeRange.Group();
                    // The group's width is set to the text area inside the left and right margins,
                    // which rescales all pieces together before the group is dissolved.
                    groupShape.Width = shape.Width - shape.TextFrame2.MarginLeft - shape.TextFrame2.MarginRight;
                    groupShape.Ungroup();
                }

                // The source text box is removed, leaving only the vector pieces on the slide.
                shape.Delete();
            }

        }
    }
}
