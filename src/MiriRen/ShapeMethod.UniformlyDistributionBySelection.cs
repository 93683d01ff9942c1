/*
 * Spreads the other selected PowerPoint shapes evenly along the first selected shape, which serves
 * as the path. A non-group path is passed with the remaining shapes to the shape-list overload of
 * UniformlyDistribution. A group path is split into its line, autoshape and freeform members, and
 * the shapes are shared among them in proportion to each member's length from Length. When the
 * path is a group, the grouped shapes themselves are neither counted nor moved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using Interop = Microsoft.Office.Interop;

namespace MiriRen
{
    public static partial class ShapeMethod
    {
        /// <summary>
        /// 沿着一个预新建的路径均匀分布
        /// 形状理论上可以任意多个，理解不限形状类型
        /// 选择的第一个为路径，后面的为排布对象
        /// </summary>
        public static void UniformlyDistribution(bool autoRotate = true, string center = "center")
        {
            var application = Globals.ThisAddIn.Application;
            var select = application.ActiveWindow.Selection;
            if (select.Type != Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
                MessageBox.Show("请选择对象，且第一个对象为矢量形状或者一个组合，其他的形状将沿着第一个形状的线条均匀分布");
            else
            {
                var shapes = select.ShapeRange;
                // When shapes inside a group are selected, the child range is used, so the indexes
                // below refer to those shapes.
                if (select.HasChildShapeRange)
                    shapes = select.ChildShapeRange;
                // ShapeRange indexes are 1-based, so item 1 is the path and items 2 onward are the
                // shapes to place.
                var line = shapes[1];
                if (line.Type != Microsoft.Office.Core.MsoShapeType.msoGroup && line.Type != Microsoft.Office.Core.MsoShapeType.msoLine
                && line.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape && line.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)
                    MessageBox.Show("要求选择的第一个对象为矢量形状或者一个组合，其他的形状将沿着第一个形状的线条均匀分布");
                else
                {
                    if (line.Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        var shapesList = new List<Interop.PowerPoint.Shape>();
                        for (int i = 2; i <= shapes.Count; i++)
                            shapesList.Add(shapes[i]);
                        UniformlyDistribution(line, shapesList, autoRotate, center);
                    }
                    else
                    {
                        //获取所有矢量线条，和所有被排布元素
                        var lines = new List<Interop.PowerPoint.Shape>();
                        // Group members of any other type are ignored as paths. If the group has
                        // none of the accepted types, count is zero and no shape is moved.
                        var shapesList = new List<Interop.PowerPoint.Shape>();
                        foreach (Interop.PowerPoint.Shape item in line.GroupItems)
                        {
                            if (item.Type == Microsoft.Office.Core.MsoShapeType.msoLine
                                || item.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                                || item.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)//自由曲线貌似算矢量对象，itemType为自由曲线
                            {
                                lines.Add(item);
                            }
                        }
                        for (int i = 2; i <= shapes.Count; i++)
                            shapesList.Add(shapes[i]);

                        var count = lines.Count;
                        //计算每个小组合的长度
                        var len = new double[count];
                        var sum = 0.0;
                        for (int i = 0; i < count; i++)
                        {
                            len[i] = Length(lines[i].Line);
                            sum += len[i];
                        }
                        //根据长度比例计算铺放的数目
                        var len_sum = 0;
                        for (int i = 0; i < lines.Count; i++)//遍历比例
                        {
                            // Adding 0.5 before truncation rounds to the nearest count. For
                            // lengths 30 and 10 with 5 shapes, the first segment gets
                            // (int)(0.75*5+0.5)=4.
                            int n = (int)((len[i] / sum) * shapesList.Count + 0.5);
                            // Rounding can ask for more shapes than remain, so the count is capped
                            // at those not yet assigned.
                            n = Math.Min(n, shapesList.Count - len_sum);
                            // The last segment takes the remainder, so rounding never leaves a
                            // shape out. In the example above it receives 5-4=1.
                            if (i == lines.Count - 1) n = shapesList.Count - len_sum;//最后一个小组合，放置剩下的所有图形
                            //生成将要均匀分布的List
                            var l = new List<Interop.PowerPoint.Shape>();
                            // len_sum is the running start index, so each segment gets a
                            // consecutive, non-overlapping slice of the shape list.
                            for (int j = len_sum; j < len_sum + n; j++)
                                l.Add(shapesList[j]);
                            UniformlyDistribution(lines[i], l, autoRotate, center);//步长由小组合长度和总数共同决定
                            len_sum += n;
                        }
                    }
                    // Reselects the path shape, replacing the previous selection.
                    line.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                }
            }
        }
    }
}
