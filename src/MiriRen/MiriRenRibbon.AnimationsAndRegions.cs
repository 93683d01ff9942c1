/*
 * Ribbon click handlers on a partial class that work on the active PowerPoint window: wipe and
 * tween animations, removing collinear vertices from a freeform, region tools driven by a bound
 * shape, dot-grid forms and SVG import. Most handlers read app.ActiveWindow.Selection, check its
 * type and count, and then act on the shapes of the slide in the current view. The tween handler
 * splits an even selection into two halves and pairs them by index. The region tools take each
 * shape's bounding-box centre and test those points against a bound vector shape through
 * MyMethod.IsPointsInShape. Their results are read by position, so point lists and shape lists are
 * always built in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using MiriRen._02BLL;
using System.Diagnostics;
using System.Xml;
using System.Xml.Linq;

namespace MiriRen
{
    public partial class MiriRenRibbon
    {
        private void btnWipeExit_TimeRandom_Click(object sender, RibbonControlEventArgs e)
        {
            // The true argument is passed on to AnimMethod.WipeShape unchanged, and the message
            // box appears only after that call returns.
            AnimMethod.WipeShape(true);
            MessageBox.Show("完成");
        }

        /// <summary>
        /// 删除共线的顶点
        /// </summary>
        private void button30_Click(object sender, RibbonControlEventArgs e)
        {
            // Calls DeleteNodes with fixed settings: tolerance 0.5, distance check on at 15, angle
            // 30, and the "corner" angle mode.
            DeleteNodes(0.5, true, 15, 30, "corner");
        }
        
        /// <summary>
        /// 删除共线的顶点
        /// </summary>
        /// <param name="accuracy">共线误差度</param>
        /// <param name="disOption">是否判定距离</param>
        /// <param name="dis">距离数值</param>
        /// <param name="angle2">角度数值</param>
        /// <param name="angleOption">向夹角或邻角或直径角度判定</param>
        private void DeleteNodes(double accuracy = 0.5, bool disOption = false, double dis = 15, double angle2 = 60, string angleOption = "corner")
        {
            // Only ShapeRange[1] is processed, so any further selected shapes are ignored.
            PowerPoint.Selection select = app.ActiveWindow.Selection;
            if (select.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.Shape shape = select.ShapeRange[1];
                // The helper returns a second shape, or null. The original stays on the slide
                // until the node counts have been compared.
                PowerPoint.Shape shape2 = ShapeMethod.DeleteNodesOnSameStraightLine(shape, accuracy, disOption,dis,angle2,angleOption);
                if (shape2 != null)
                {
                    var n1 = shape.Nodes.Count;
                    var n2 = shape2.Nodes.Count;
                    // The new shape is kept only when it has strictly fewer nodes. For example, n1
                    // = 40 and n2 = 31 deletes the original and reports 9 removed vertices. An
                    // equal or higher count deletes the new shape and leaves the original as it
                    // was.
                    if (n1 > n2)
                    {
                        shape.Delete();
                        shape2.Select(Office.MsoTriState.msoTrue);
                        MessageBox.Show($@"完成！ 共删除 {n1 - n2} 个顶点");
                    }
                    else
                    {
                        shape2.Delete();
                        MessageBox.Show($@"没有减少顶点");
                    }
                }
                else
                    MessageBox.Show("没有减少顶点");
            }
            else
                MessageBox.Show("请选择一个矢量形状");
        }
        
        private void button31_Click(object sender, RibbonControlEventArgs e)
        {
            // The form receives DeleteNodes as a delegate, so its settings run through the same
            // code as the fixed-setting button.
            ReduceNodes.Open((RibbonButton)sender, DeleteNodes);
        }

        private void btnTweenAnimation_Click(object sender, RibbonControlEventArgs e)
        {
            PowerPoint.Selection select = app.ActiveWindow.Selection;
            if (select.Type != PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择多个对象,例如ABCDEF六个对象,将添加 A-D,B-E,C-F路径动画");
                return;
            }
            PowerPoint.ShapeRange range = select.ShapeRange;
            // When shapes inside a group are selected, the child range is used so that the grouped
            // shapes themselves are paired.
            if (select.HasChildShapeRange) range = select.ChildShapeRange;
            if (range.Count % 2 != 0)
            {
                MessageBox.Show("请选择偶数个数量的对象");
                return;
            }
            // For six selected shapes A–F, n = 3, and the pairs become A-D, B-E and C-F. The n ==
            // 0 check catches a selection with no shapes, which passes the even-count test.
            int n = range.Count / 2;
            if (n == 0)
            {
                MessageBox.Show("请至少选择两个对象");
                return;
            }
            // The button name selects the mode. Every name other than btnTweenAnim1 runs
            // TweenAnimation2.
            string btnName = ((RibbonButton)sender).Name;

            List<PowerPoint.Shape> shapes1 = new List<PowerPoint.Shape>();
            List<PowerPoint.Shape> shapes2 = new List<PowerPoint.Shape>();
            // The index bounds given here are 1..n and n+1..2n, so shapes1[i] and shapes2[i] form
            // pair i in selection order.
            range.Foreach(s => shapes1.Add(s), 1, n);
            range.Foreach(s => shapes2.Add(s), n + 1, n * 2);

            if (btnName == "btnTweenAnim1")
            {
                TweenAnimation1(shapes1, shapes2);

                // Mode 1 moves the first shape of each pair onto its target. The target shapes are
                // then hidden so that only the moving shape is seen, and the first half is left
                // selected.
                shapes2.ForEach(s => s.Visible = Office.MsoTriState.msoFalse);
                PpExtensions.Select2(shapes1, Office.MsoTriState.msoTrue);
                MessageBox.Show("完成，已将目标位置的对象隐藏，如果需要请打开对象窗格将其设置为显示");
            }
            else
            {
                TweenAnimation2(shapes1, shapes2);
            }
        }

        private void TweenAnimation1(List<PowerPoint.Shape> shapes1, List<PowerPoint.Shape> shapes2)
        {
            // Both lists are indexed together by i below, so unequal lengths would cause an
            // out-of-range access.
            if (shapes1.Count != shapes2.Count)
            {
                throw new Exception("要添加动画的形状的数量和目标形状的数量不相等");
            }
            int n = shapes1.Count;

            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            var seq = slide.TimeLine.MainSequence;

            // Motion paths and the width and height end values are written as fractions of the
            // slide size, so the slide dimensions are read once before the loop.
            var slideWidth = app.ActivePresentation.PageSetup.SlideWidth;
            var slideHeight = app.ActivePresentation.PageSetup.SlideHeight;
            float dx = 0;
            float dy = 0;
            string strX = "";
            string strY = "";
            for (int i = 0; i < n; i++)
            {
                // dx and dy are the offsets between the two centres in points. For example,
                // centres (100,100) and (580,370) on a 960x540 slide give 480 and 270, which
                // become 0.5 and 0.5 in the path.
                dx = shapes2[i].Left + shapes2[i].Width / 2 - (shapes1[i].Left + shapes1[i].Width / 2);
                dy = shapes2[i].Top + shapes2[i].Height / 2 - (shapes1[i].Top + shapes1[i].Height / 2);
                strX = (dx / slideWidth).ToStr3();
                strY = (dy / slideHeight).ToStr3();

                PowerPoint.Effect eff = seq.AddEffect(shapes1[i],
                PowerPoint.MsoAnimEffect.msoAnimEffectPathRight,
                PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                // The effect is added as on-click and then switched to with-previous, so every
                // pair moves together when the sequence starts.
                eff.Timing.TriggerType =
                    PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                eff.Timing.Duration = 1;
                // The path is relative to the shape's own position: it starts at 0 0 and ends at
                // the target centre offset.
                eff.Behaviors[1].MotionEffect.Path = $"M 0 0 L {strX} {strY}";

                // A width behaviour is added only when the widths differ. It animates from the
                // current width (#ppt_w) to the target width expressed as a fraction of the slide
                // width.
                if (shapes2[i].Width != shapes1[i].Width)
                {
                    var behavior1 = eff.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeProperty);
                    behavior1.PropertyEffect.Property =
                    PowerPoint.MsoAnimProperty.msoAnimWidth;
                    var pt1 = behavior1.PropertyEffect.Points.Add();
                    var pt2 = behavior1.PropertyEffect.Points.Add();
                    pt1.Time = 0f; pt1.Value = "#ppt_w";
                    pt2.Time = 1f; pt2.Value = (shapes2[i].Width / slideWidth).ToString();
                }

                // The height behaviour works like the width behaviour, using #ppt_h and the slide
                // height.
                if (shapes2[i].Height != shapes1[i].Height)
                {
                    var behavior2 = eff.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeProperty);
                    behavior2.PropertyEffect.Property =
                    PowerPoint.MsoAnimProperty.msoAnimHeight;
                    var pt1 = behavior2.PropertyEffect.Points.Add();
                    var pt2 = behavior2.PropertyEffect.Points.Add();
                    pt1.Time = 0f; pt1.Value = "#ppt_h";
                    pt2.Time = 1f; pt2.Value = (shapes2[i].Height / slideHeight).ToString();

                }

                // The rotation is chosen so that the shape turns the short way round. For example,
                // r1 = 10 and r2 = 350 gives By = -20, while r1 = 350 and r2 = 10 gives By = 20. A
                // difference of exactly 180 falls through to an explicit From/To pair.
                if (shapes2[i].Rotation != shapes1[i].Rotation)
                {
                    var rotation = eff.Behaviors.Add
                    (PowerPoint.MsoAnimType.msoAnimTypeRotation);
                    var r1 = shapes1[i].Rotation;
                    var r2 = shapes2[i].Rotation;
                    if (r2 - r1 > 0 && r2 - r1 < 180) rotation.RotationEffect.By = r2 - r1;
                    else if (r2 - r1 > 180) rotation.RotationEffect.By = r2 - r1 - 360;
                    else if (r1 - r2 > 0 && r1 - r2 < 180) rotation.RotationEffect.By = r2 - r1;
                    else if (r1 - r2 > 180) rotation.RotationEffect.By = 360 - r1 + r2;
                    else
                    {
                        rotation.RotationEffect.From = r1;
                        rotation.RotationEffect.To = r2;
                    }
                }


            }
        }

        private void TweenAnimation2(List<PowerPoint.Shape> shapes1, List<PowerPoint.Shape> shapes2)
        {
            // Both lists are indexed together by i below, so they must have the same length.
            if (shapes1.Count != shapes2.Count)
            {
                throw new Exception("要添加动画的形状的数量和目标形状的数量不相等");
            }
            int n = shapes1.Count;

            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            var seq = slide.TimeLine.MainSequence;

            // Each source shape gets an Appear effect marked as an exit, so the source shapes
            // disappear as their targets take over.
            shapes1.ForEach(s => {
                var eff1 = seq.AddEffect(s, PowerPoint.MsoAnimEffect.msoAnimEffectAppear);
                eff1.Exit = Office.MsoTriState.msoTrue;
            });

            var slideWidth = app.ActivePresentation.PageSetup.SlideWidth;
            var slideHeight = app.ActivePresentation.PageSetup.SlideHeight;
            float dx = 0;
            float dy = 0;
            string strX = "";
            string strY = "";
            for (int i = 0; i < n; i++)
            {
                // The offset here runs from the target centre back to the source centre, which is
                // the reverse of TweenAnimation1.
                dx = shapes1[i].Left + shapes1[i].Width / 2 - (shapes2[i].Left + shapes2[i].Width / 2);
                dy = shapes1[i].Top + shapes1[i].Height / 2 - (shapes2[i].Top + shapes2[i].Height / 2);
                strX = (dx / slideWidth).ToStr3();
                strY = (dy / slideHeight).ToStr3();

                // The target first appears with the previous effect, and then runs the motion
                // below at that same moment.
                var eff1 = seq.AddEffect(shapes2[i], PowerPoint.MsoAnimEffect.msoAnimEffectAppear);
                eff1.Timing.TriggerType =
                    PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;

                PowerPoint.Effect eff = seq.AddEffect(shapes2[i],
                PowerPoint.MsoAnimEffect.msoAnimEffectPathRight,
                PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                eff.Timing.TriggerType =
                    PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                eff.Timing.Duration = 1;
                // The path starts at the source offset and ends at 0 0, so the target shape flies
                // from where the source was into its own position.
                eff.Behaviors[1].MotionEffect.Path = $"M {strX} {strY} L 0 0";

                if (shapes2[i].Width != shapes1[i].Width)
                {
                    var behavior1 = eff.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeProperty);
                    behavior1.PropertyEffect.Property =
                    PowerPoint.MsoAnimProperty.msoAnimWidth;
                    var pt1 = behavior1.PropertyEffect.Points.Add();
                    var pt2 = behavior1.PropertyEffect.Points.Add();
                    // Width and height run the other way from TweenAnimation1: from the source
                    // size, as a fraction of the slide, to the target's own size (#ppt_w and
                    // #ppt_h).
                    pt1.Time = 0f; pt1.Value = (shapes1[i].Width / slideWidth).ToString();
                    pt2.Time = 1f; pt2.Value = "#ppt_w";
                }

                if (shapes2[i].Height != shapes1[i].Height)
                {
                    var behavior2 = eff.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeProperty);
                    behavior2.PropertyEffect.Property =
                    PowerPoint.MsoAnimProperty.msoAnimHeight;
                    var pt1 = behavior2.PropertyEffect.Points.Add();
                    var pt2 = behavior2.PropertyEffect.Points.Add();
                    pt1.Time = 0f; pt1.Value = (shapes1[i].Height / slideHeight).ToString();
                    pt2.Time = 1f; pt2.Value = "#ppt_h";

                }

                if (shapes2[i].Rotation != shapes1[i].Rotation)
                {
                    var rotation = eff.Behaviors.Add
                    (PowerPoint.MsoAnimType.msoAnimTypeRotation);
                    var r1 = shapes1[i].Rotation;
                    var r2 = shapes2[i].Rotation;
                    // The rotation runs from the relative angle r1 - r2 to 0, ending at the
                    // target's own rotation without choosing a short direction.
                    rotation.RotationEffect.From = r1 - r2;
                    rotation.RotationEffect.To = 0;
                }


            }
        }

        private void btnFrameAnim_Click(object sender, RibbonControlEventArgs e)
        {
            // Calls RibbonCallback.GroupAnimation.FrameAnimation with no arguments, so everything
            // it acts on comes from that call.
            RibbonCallback.GroupAnimation.FrameAnimation();
        }

        private void btnCreatLowPolyTriangle_Click(object sender, RibbonControlEventArgs e)
        {
            // Calls LowPoly.CreatTriangles with no arguments. No selection check is made here.
            LowPoly.CreatTriangles();
        }

        private void btnDeleteOuterShape_Click(object sender, RibbonControlEventArgs e)
        {
            PowerPoint.Selection select = app.ActiveWindow.Selection;
            if (select.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange range = select.ShapeRange;
                if (select.HasChildShapeRange) range = select.ChildShapeRange;
                PowerPoint.Shape boundShape = null;
                List<PowerPoint.Shape> shapes = new List<PowerPoint.Shape>();
                // With a single selected shape, that shape is the bound, and every other shape on
                // the slide is tested against it. With two or more, the last shape in the
                // selection is the bound and the earlier ones are tested.
                if (range.Count < 2)
                {
                    // This reads select.ShapeRange[1] and not range[1], so in the single-shape
                    // case the bound comes from the top-level selection.
                    boundShape = select.ShapeRange[1];

                    PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        if (slide.Shapes[i] != boundShape)
                        {
                            shapes.Add(slide.Shapes[i]);
                        }
                    }
                }
                else
                {
                    boundShape = range[range.Count];
                    for (int i = 1; i < range.Count; i++)
                    {
                        shapes.Add(range[i]);
                    }
                }
                // Only autoshapes and freeforms are accepted as bounds, because the inside test
                // needs a vector outline.
                if (boundShape.Type != Office.MsoShapeType.msoAutoShape &&
                    boundShape.Type != Office.MsoShapeType.msoFreeform)
                {
                    MessageBox.Show("错误：【边界形状不是矢量图形】\n请至少选择两个形状\n要求最后一个为矢量形状，\n将中心在最后一个形状外部的形状删除。");
                    return;
                }

                List<PointF> points = new List<PointF>();
                float x = 0;
                float y = 0;
                for (int i = 0; i < shapes.Count; i++)
                {
                    // Each shape is represented by the centre of its bounding box. Only that point
                    // decides whether the shape is kept, so a shape that is partly outside
                    // survives if its centre is inside.
                    x = shapes[i].Left + shapes[i].Width / 2;
                    y = shapes[i].Top + shapes[i].Height / 2;
                    points.Add(new PointF(x, y));
                }

                // isInside[i] answers for shapes[i], so both lists must stay in the same order.
                var isInside = MyMethod.IsPointsInShape(boundShape, points);

                // Shapes whose centre lies outside the bound are deleted. The bound shape itself
                // is never in the list, so it always remains.
                for (int i = shapes.Count - 1; i >= 0; i--)
                {
                    if (!isInside[i])
                    {
                        shapes[i].Delete();
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择多个形状，要求最后一个为矢量形状，\n将中心在最后一个形状外部的形状删除。\n或者只选择一个形状，将当前幻灯片内形状中心不在选择形状内部的删除掉");
            }
        }


        private void btnSelectShapeRegion_Click(object sender, RibbonControlEventArgs e)
        {
            PowerPoint.Selection select = app.ActiveWindow.Selection;
            // The selection must consist of shapes and its first shape must be an autoshape or
            // freeform. That first shape becomes the bound.
            if (select.Type != PowerPoint.PpSelectionType.ppSelectionShapes ||
                select.ShapeRange.Count > 2 ||
                (select.ShapeRange[1].Type != Office.MsoShapeType.msoAutoShape &&
                    select.ShapeRange[1].Type != Office.MsoShapeType.msoFreeform))
            {
                MessageBox.Show("请选择一个矢量形状");
                return;
            }
            PowerPoint.Shape boundShape = select.ShapeRange[1];
            List<PowerPoint.Shape> shapes = new List<PowerPoint.Shape>();

            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            for (int i = 1; i <= slide.Shapes.Count; i++)
            {
                // Hidden shapes are skipped, so they are neither tested nor selected.
                if (slide.Shapes[i].Visible == Office.MsoTriState.msoTrue && slide.Shapes[i] != boundShape)
                    shapes.Add(slide.Shapes[i]);
            }

            List<PointF> points = new List<PointF>();
            float x = 0;
            float y = 0;
            for (int i = 0; i < shapes.Count; i++)
            {
                x = shapes[i].Left + shapes[i].Width / 2;
                y = shapes[i].Top + shapes[i].Height / 2;
                points.Add(new PointF(x, y));
            }

            var isInside = MyMethod.IsPointsInShape(boundShape, points);

            // The current selection is cleared first. Each Select call with msoFalse then adds to
            // the selection, so that at the end exactly the shapes whose centres are inside are
            // selected.
            app.ActiveWindow.Selection.Unselect();
            for (int i = 0; i < shapes.Count; i++)
            {
                if (isInside[i])
                    shapes[i].Select(Office.MsoTriState.msoFalse);
            }

            // The bound is hidden after the selection is made, so it does not cover the selected
            // shapes. It stays on the slide and can be shown again from the selection pane.
            boundShape.Visible = Office.MsoTriState.msoFalse;
        }

        /// <summary>
        /// 将中心在边界形状外部的形状随机分布到其内部
        /// </summary>
        private void btnInnerDistribution_Click(object sender, RibbonControlEventArgs e)
        {
            PowerPoint.Selection select = app.ActiveWindow.Selection;
            if (select.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange range = select.ShapeRange;
                if (select.HasChildShapeRange) range = select.ChildShapeRange;
                PowerPoint.Shape boundShape = null;
                List<PowerPoint.Shape> shapes = new List<PowerPoint.Shape>();
                if (range.Count < 2)
                {
                    // The bound is chosen the same way as in btnDeleteOuterShape: a lone shape is
                    // bound against the whole slide, otherwise the last selected shape is the
                    // bound.
                    boundShape = select.ShapeRange[1];

                    PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        if (slide.Shapes[i] != boundShape)
                        {
                            shapes.Add(slide.Shapes[i]);
                        }
                    }
                }
                else
                {
                    boundShape = range[range.Count];
                    for (int i = 1; i < range.Count; i++)
                    {
                        shapes.Add(range[i]);
                    }
                }
                // Only autoshapes and freeforms are accepted as bounds, because the inside test
                // needs a vector outline.
                if (boundShape.Type != Office.MsoShapeType.msoAutoShape &&
                    boundShape.Type != Office.MsoShapeType.msoFreeform)
                {
                    MessageBox.Show("错误：【边界形状不是矢量图形】\n请至少选择两个形状\n要求最后一个为矢量形状，\n将其他形状随机分布在最后一个形状的内部");
                    return;
                }

                List<PointF> points = new List<PointF>();
                float x = 0;
                float y = 0;
                for (int i = 0; i < shapes.Count; i++)
                {
                    x = shapes[i].Left + shapes[i].Width / 2;
                    y = shapes[i].Top + shapes[i].Height / 2;
                    points.Add(new PointF(x, y));
                }

                // This first test decides which shapes must move. Shapes whose centre is already
                // inside are never touched.
                var isInside = MyMethod.IsPointsInShape(boundShape, points);

                List<PowerPoint.Shape> shapesOut = new List<PowerPoint.Shape>();

                float width = boundShape.Width;
                float height = boundShape.Height;
                float centerX = boundShape.Left + boundShape.Width / 2;
                float centerY = boundShape.Top + boundShape.Height / 2;
                // r is half the bounding box's diagonal. For example, width 300 and height 400
                // give a diagonal of 500, so r = 250.
                float r = (float)Math.Sqrt(width * width + height * height) / 2;
                float rr = r;
                Random random = new Random(DateTime.Now.Millisecond);
                // pass counts attempts. The loop condition allows at most 11 passes, because the
                // check pass <= 10 runs after the increment.
                int pass = 0;
                int outsideCount = 0;
                do
                {
                    pass++;
                    shapesOut.Clear();
                    // The list is built in reverse index order. stillInside is therefore indexed by
                    // shapesOut, not by the earlier shapes list.
                    for (int i = shapes.Count - 1; i >= 0; i--)
                    {
                        if (!isInside[i])
                        {
                            shapesOut.Add(shapes[i]);
                        }
                    }
                    // The square is shrunk by 10% before each placement, so the first pass already
                    // uses 0.9r. With r = 250, the first pass scatters centres within a 450-point
                    // square around the bound's centre, and later passes use 0.9^k of r.
                    r *= 0.9f;
                    float x1 = centerX - r;
                    float y1 = centerY - r;
                    float x2 = centerX + r;
                    float y2 = centerY + r;
                    // Only the shapes that are still outside are passed on, so shapes that landed
                    // inside on an earlier pass keep their positions.
                    MyMethod.RandomDistribute(shapesOut, x1, y1, x2, y2);

                    List<PointF> points2 = new List<PointF>();
                    x = 0; y = 0;
                    for (int i = 0; i < shapesOut.Count; i++)
                    {
                        x = shapesOut[i].Left + shapesOut[i].Width / 2;
                        y = shapesOut[i].Top + shapesOut[i].Height / 2;
                        points2.Add(new PointF(x, y));
                    }
                    // The moved shapes are tested again at their new centres. Any that still fall
                    // outside, for example in the corners of the square but outside a round bound,
                    // are moved again on the next pass.
                    var stillInside = MyMethod.IsPointsInShape(boundShape, points2);
                    outsideCount = 0;
                    for (int i = 0; i < stillInside.Length; i++)
                    {
                        if (!stillInside[i])
                        {
                            outsideCount++;
                        }
                    }

                    // shapes and isInside are replaced together so that isInside[i] keeps describing
                    // shapes[i] on the next pass.
                    shapes.Clear();
                    foreach (var s in shapesOut)
                    {
                        shapes.Add(s);
                    }
                    // stillInside is copied element by element into a new array, so isInside
                    // matches the new shapes list in length and order.
                    isInside = new bool[stillInside.Length];
                    for (int i = 0; i < stillInside.Length; i++)
                    {
                        isInside[i] = stillInside[i];
                    }
                } while (outsideCount > 0 && pass <= 10);
            }
            else
            {
                MessageBox.Show("请选择多个形状，要求最后一个为矢量形状，\n将其他形状随机分布在最后一个形状的内部");
            }
        }

        /// <summary>
        /// 设置点阵 2种方法
        /// </summary>
        private void btnDotGrid_Click(object sender, RibbonControlEventArgs e)
        {
            DotGrid dotGrid = null;
            // A new DotGrid form is created and shown each time this branch runs. It is owned by
            // the window found from the process's main window handle.
            if (dotGrid == null || dotGrid.IsDisposed)
            {
                dotGrid = new DotGrid((RibbonControl)sender, app);
                IWin32Window temp = MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle);
                dotGrid.Show(temp);
            }
        }

        /// <summary>
        /// 制作点阵 2种方法
        /// </summary>
        private void btnDotGrid2_Click(object sender, RibbonControlEventArgs e)
        {
            // Each click opens a new DotGrid2 form, owned by the window found from the process's
            // main window handle.
            var form = new DotGrid2((RibbonButton)sender);
            IWin32Window temp = MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle);
            form.Show(temp);
        }

        /// <summary>
        /// 导入SVG文件
        /// </summary>
        private void btnImportSVG_Click(object sender, RibbonControlEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "SVG文件|*.svg";
            dialog.Title = "请选择一个SVG文件";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
                var slideWidth = app.ActivePresentation.PageSetup.SlideWidth;
                var slideHeight = app.ActivePresentation.PageSetup.SlideHeight;
                string path = dialog.FileName;
                // DTDs are parsed, but with a null XmlResolver, so external entities and DTDs
                // referenced by the file are not fetched.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
                XDocument xDocument;
                using (var reader = XmlReader.Create(path, settings))
                {
                    // The whole file is loaded into memory before the reader is closed. Shape
                    // creation on the current slide happens afterwards, in GetShapesFromXDocument.
                    xDocument = XDocument.Load(reader);
                }
                GetShapesFromXDocument(slide, xDocument);
            }
        }
    }
}
