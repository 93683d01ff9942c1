/*
 * Extension helpers used elsewhere in the add-in: enum-to-display-text lookup, fixed-format number
 * and time strings, and PowerPoint helpers that collect vector shapes from the current selection
 * and randomly jitter node positions or shape placement. The shape list built from a selection is
 * the natural input for the jitter methods, though nothing here calls them together.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using MiriRen._02BLL;

namespace MiriRen
{
    /// <summary>
    /// 定义一些扩展方法
    /// </summary>
    public static class MyExtensions
    {

        #region 对 Enum 进行终结

        /// <summary>
        /// 将枚举的 Description 作为其字符串返回
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string Description(this Enum t)
        {
            // Reads the EnumDescription attribute from the enum member's field; without one the
            // plain member name is returned.
            Type type = t.GetType();
            string name = Enum.GetName(type, t);
            object[] objs = type.GetField(name).GetCustomAttributes(false);

            EnumDescription desEnum = objs.FirstOrDefault(p => p.GetType().Equals(typeof(EnumDescription))) as EnumDescription;

            return desEnum == null ? name : desEnum.Description;
        }
        #endregion

        /// <summary>
        ///  格式化doubel为string(123.057)
        /// </summary>
        public static string ToStr3(this double num)
        {
            // "f3" always gives three decimals, so 123.05678 becomes "123.057" and 5 becomes
            // "5.000".
            return num.ToString("f3");
        }

        /// <summary>
        /// 格式化float为string（123.057）
        /// </summary>
        public static string ToStr3(this float num)
        {
            return num.ToString("f3");
        }

        /// <summary>
        /// 将double转换为float
        /// </summary>
        public static float ToFloat(this double d)
        {
            // Narrowing cast; precision beyond float is dropped, and values beyond float range
            // become infinity.
            return (float)d;
        }

        /// <summary>
        /// 将str转换为float
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static float ToFloat(this string s)
        {
            double d = 0;
            // Unlike the other helpers, non-numeric input throws instead of returning a default.
            if (!double.TryParse(s, out d))
            {
                throw new Exception("传入的字符串不能转化为数字");
            }
            return (float)d;
        }

        /// <summary>
        /// 将now换为str类型
        /// <para/>示例：2020-06-08 01-27-05
        /// </summary>
        public static string ToStr(this DateTime now)
        {
            string result = string.Empty;
            return now.ToString("yyyy-MM-dd HH-mm-ss");
        }

        /// <summary>
        /// 将now换为str类型，以给定的分隔符相格式化
        /// <para/>示例（分隔符为“:”）：2020-06-08 01:27:05
        /// </summary>
        public static string ToStr(this DateTime now, string delimeter)
        {
            string result = string.Empty;
            // The delimiter goes only between hour, minute and second; the date part keeps its
            // hyphens.
            return now.ToString(string.Format("yyyy-MM-dd HH{0}mm{0}ss", delimeter));
        }

        /// <summary>
        /// 将当前Selection对象中的形状读取出来
        /// </summary>
        /// <param name="sel">PPT中的Selection对象</param>
        /// <param name="judgeChild">当已选中的形状中存在ChildShapeRange时，是否读取子形状</param>
        /// <param name="withLine">是否读取线条</param>
        /// <param name="convertAutoShape2Freeform">true:将AutoShape变为Freeform</param>
        /// <returns></returns>
        public static List<Shape> SelectionVecShapeRange(this Selection sel, bool judgeChild = true, bool withLine = false, bool convertAutoShape2Freeform = false)
        {
            List<Shape> shapeList = new List<Shape>();
            // Any selection that is not shapes (text, slides, none) yields an empty list.
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapeSelected = sel.ShapeRange;
                if (judgeChild)
                {
                    // When shapes inside a group are selected, their child range replaces the
                    // selected groups.
                    if (sel.HasChildShapeRange) shapeSelected = sel.ChildShapeRange;
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeSelected)
                {
                    // Lines are kept only when withLine is true; pictures, text boxes, groups and
                    // other types are always skipped.
                    if (shape.Type == MsoShapeType.msoLine & withLine)
                    {
                        shapeList.Add(shape);
                    }
                    else if (shape.Type == MsoShapeType.msoAutoShape)
                    {
                        if (convertAutoShape2Freeform)
                        {
                            // Inserts a corner node after node 1 and at once deletes that new node
                            // 2, leaving the node count unchanged while editing the shape through
                            // its Nodes collection.
                            shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                            shape.Nodes.Delete(2);
                        }
                        shapeList.Add(shape);
                    }
                    else if (shape.Type == MsoShapeType.msoFreeform)
                    {
                        shapeList.Add(shape);
                    }
                }
            }
            return shapeList;

        }

        /// <summary>
        /// 抖动feform的拐点
        /// <para/><param/>
        /// <c>randRange</c>
        /// <para/>[in] ：随机值范围（randRange*width）
        /// </summary>
        /// <param name="nodes"></param>
        public static void ShapeNodeNoise(this ShapeNodes nodes, double randRange = 0.05)
        {
            // Only nodes owned by a Shape can be jittered, since the jitter range comes from the
            // shape's size.
            Shape shape = nodes.Parent as Shape;
            if (shape == null) return; // 当前抖动对象不是形状

            float width = shape.Width;
            float height = shape.Height;

            // Range scales with the shape: a 200-point-wide shape with randRange 0.05 gives randW
            // 10, so each X moves by less than 10 points either way.
            double randW = width * randRange;
            double randH = height * randRange;
            int[] signumArray = { 1, -1 };
            Random rdW = new Random();
            Random rdSignumW = new Random();

            float x11 = nodes[1].Points[1, 1];
            float y11 = nodes[1].Points[1, 2];
            float x21 = nodes[nodes.Count].Points[1, 1];
            float y21 = nodes[nodes.Count].Points[1, 2];
            bool isClose = false;
            double dis = YHMath.Distance(x11, y11, x21, y21);
            // Closure is judged before any node moves: first and last nodes within 0.5 points of
            // each other count as one closed path.
            if (dis < 0.5) isClose = true;


            float tempX = 0;
            float tempY = 0;
            for (int i = 1; i <= nodes.Count; i++)
            {
                // Sign and magnitude are drawn separately: a random ±1 times randW times a value
                // in [0,1).
                tempX = (float)(nodes[i].Points[1, 1] + signumArray[rdSignumW.Next(2)] * randW * rdW.NextDouble());
                tempY = (float)(nodes[i].Points[1, 2] + signumArray[rdSignumW.Next(2)] * randH * rdW.NextDouble());
                nodes.SetPosition(i, tempX, tempY);
            }

            // 当操作的线条是封闭的，则第一个和最后一个要保持一致，否则会造成线条断开的现象
            if (isClose)
            {
                // Snaps the last node onto the first node's new, already jittered position so a
                // closed outline stays joined.
                nodes.SetPosition(nodes.Count, nodes[1].Points[1, 1], nodes[1].Points[1, 2]);
            }


        }

        /// <summary>
        /// 抖动形状的位置
        /// <para/><param/>
        /// <c>randWidth,randHeight</c>
        /// <para/>[in] ：随机值范围
        /// </summary>
        /// <param name="shape"></param>
        public static void ShapePositionNoise(this Microsoft.Office.Interop.PowerPoint.Shape shape, float randWidth = 10, float randHeight = 10)
        {
            Random rd = new Random();
            // The sign comes from the parity of a random number; the offset magnitude stays below
            // half the range, so the default 10 moves the shape by less than 5 points each way.
            float offsetW = (float)((rd.Next(1000) % 2 == 0 ? -1 : 1) * rd.NextDouble() * randWidth / 2);
            float offsetH = (float)((rd.Next(1000) % 2 == 0 ? -1 : 1) * rd.NextDouble() * randHeight / 2);
            shape.Left += offsetW;
            shape.Top += offsetH; ;
        }


    }


}
