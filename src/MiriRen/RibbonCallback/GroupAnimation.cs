/*
 * Ribbon entry that turns the selected shapes into a frame-by-frame animation on the current slide
 * through AnimMethod.FrameAnimation.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MiriRen._02BLL;
using Microsoft.Office.Interop.PowerPoint;

namespace MiriRen.RibbonCallback
{
    /// <summary>
    /// Ribbon callbacks of the animation group.
    /// </summary>
    public static class GroupAnimation
    {
        /// <summary>
        /// 帧动画：所选形状按选择顺序逐帧出现，每帧0.1秒，最后一帧保留。
        /// </summary>
        public static void FrameAnimation()
        {
            Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            List<Shape> shapes = new List<Shape>();
            // A selection that is not shapes leaves the list empty, and the count check below then
            // reports it.
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                // 组合内选中的形状作为各帧
                ShapeRange shpRg = sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange;
                foreach (Shape item in shpRg)
                {
                    shapes.Add(item);
                }
            }
            if (shapes.Count < 2)
            {
                MessageBox.Show("请至少选择两个对象");
                return;
            }

            Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            // Frames follow the ShapeRange order, and the shapes are passed as they were
            // collected.
            AnimMethod.FrameAnimation(slide, shapes, 0f, 0.1f, 0f, true);
        }
    }
}
