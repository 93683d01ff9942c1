/*
 * Finds, on the slide shown in the active window, the shape that an animation effect targets.
 * GetEffShp compares eff.Shape against each shape returned by MyMethod.GetSldShapes. When none
 * matches, it shows an error message and returns a new line shape added to that slide.
 */
using System.Collections.Generic;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen._02BLL
{
    // Get静态类
    public static class Get
    {
        // 根据动效获取相应的形状
        public static PowerPoint.Shape GetEffShp(PowerPoint.Effect eff)
        {
            PowerPoint.Slide slides = MyMethod.GetApp().ActiveWindow.View.Slide;

            #region    slides中图形列表shapes,应该属于函数模块比较适合
            List<PowerPoint.Shape> shapes = new List<PowerPoint.Shape>();
            shapes.Clear();
            shapes = MyMethod.GetSldShapes(slides);
            #endregion

            #region
            foreach (PowerPoint.Shape shape in shapes)
            {
                if (eff.Shape == shape)
                {
                    return shape;
                }
            }
            System.Windows.Forms.MessageBox.Show("该动画没有对应的形状\n\n错误发生在方法【GetEffShp】里");
            return slides.Shapes.AddLine(0,0,100,100);
            #endregion



        }

    }
}
