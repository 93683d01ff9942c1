/*
 * Converts PowerPoint lines and autoshapes into freeform shapes, and counts a shape's nodes in
 * several ways, all through the PowerPoint interop object model. Line conversion gets the line's
 * endpoints from GetMsoLinePoints, rebuilds them as a two-node freeform and copies the line's
 * formatting onto the new shape. Autoshape conversion and CloneFreeformFrom duplicate the shape
 * and apply an insert-then-delete node edit to the copy. The counting extensions take a working
 * shape from CloneFreeformFrom and read its nodes. Afterwards they delete that shape only if it is
 * a new duplicate, so the caller's own shape stays on the slide.
 */
using MiriRen._02BLL;
using Microsoft.Office.Core;
using System;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    public static partial class ShapeMethod
    {
        /// <summary>
        /// 获取一个形状的克隆（如果它不是 Freeform类 型，则复制它并转换它到 Freeform）
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static Microsoft.Office.Interop.PowerPoint.Shape CloneFreeformFrom(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            PowerPoint.Shape result;
            // Only the autoshape branch creates a new shape, and the caller owns it. Callers tell
            // the two cases apart by reference: the returned shape differs from the input only
            // when a copy was made.
            if (shape.Type == MsoShapeType.msoAutoShape)
            {
                // Duplicate returns a shape range whose index 1 is the single copy. Setting Left
                // and Top puts that copy exactly over the original.
                result = shape.Duplicate()[1];
                result.Left = shape.Left;
                result.Top = shape.Top;
                // 加点后再删点，不然会导致第一个点和最后一个点相连
                result.Nodes.Insert(
                    1,
                    MsoSegmentType.msoSegmentLine,
                    MsoEditingType.msoEditingCorner,
                    0, 0,
                    0, 0, 0, 0);
                // Insert adds one node after node 1 and Delete(2) removes one node, so the copy
                // ends with the same node count it started with.
                result.Nodes.Delete(2);// 将第一个点当成最后一个点，覆盖它（它是两个重叠的点）
            }
            else
            {
                // A freeform, or any other non-autoshape type, comes back as the same object, not
                // a copy, so callers must not delete it.
                result = shape;
            }
            return result;
        }

        /// <summary>
        /// 将 线条 转换为 任意多边形
        /// </summary>
        /// <param name="msoLine"></param>
        /// <param name="slide"></param>
        /// <param name="deleteSource">是否删除原先的 线条</param>
        public static Microsoft.Office.Interop.PowerPoint.Shape ConvertLine2Freeform(Microsoft.Office.Interop.PowerPoint.Shape msoLine, Microsoft.Office.Interop.PowerPoint.Slide slide, bool deleteSource = true)
        {
            // Only straight lines are accepted, because GetMsoLinePoints throws for any other
            // shape type.
            if (msoLine.Type != MsoShapeType.msoLine)
            {
                throw new Exception("需要传入一个 msoLine 类型的 Shape 对象");
            }

            // 读取线条的坐标点
            float[,] points = GetMsoLinePoints(msoLine);

            // 建立一个 FreeformBuilder 对象（建造者模式）
            PowerPoint.FreeformBuilder freeformBuilder =
                slide.Shapes.BuildFreeform(
                    MsoEditingType.msoEditingCorner,// 顶点类型
                    points[0, 0], points[0, 1]// 顶点的坐标点
                    );
            // 添加线段（用顶点绘制的线段。 弧线是无法由顶点画出来的）
            freeformBuilder.AddNodes(
                MsoSegmentType.msoSegmentLine,// 线段类型
                MsoEditingType.msoEditingCorner,// 顶点类型
                points[1, 0], points[1, 1],// 顶点的坐标
                0, 0, 0, 0);
            // 根据已添加好的线段，建立起 Shape 对象
            Microsoft.Office.Interop.PowerPoint.Shape result = freeformBuilder.ConvertToShape();

            // 复制线条的外观
            msoLine.PickUp();
            // Apply must follow ConvertToShape, since it pastes the formatting picked up from the
            // line onto a shape that has to exist already.
            result.Apply();

            // 删除原先的线条
            if (deleteSource)
            {
                // The line is deleted only after PickUp, because deleting it first would leave no
                // formatting to copy.
                msoLine.Delete();
                msoLine = result;
            }
            return result;
        }

        /// <summary>
        /// 将 自选图形 转为 任意多边形
        /// </summary>
        /// <param name="autoshape"></param>
        /// <param name="deleteSource">是否删除原先的 自选图形</param>
        /// <returns></returns>
        public static Microsoft.Office.Interop.PowerPoint.Shape ConvertAutoshape2Freeform(Microsoft.Office.Interop.PowerPoint.Shape autoshape, bool deleteSource = true)
        {
            // Unlike CloneFreeformFrom, which hands back other shape types unchanged, this method
            // throws for them.
            if (autoshape.Type != MsoShapeType.msoAutoShape)
            {
                throw new Exception("需要传入一个 msoAutoShape 类型的 Shape 对象");
            }

            // 克隆一个 Shape 对象
            Microsoft.Office.Interop.PowerPoint.Shape result = autoshape.Duplicate()[1];
            // 设置克隆出的 Shape 对象的左上角位置
            result.Left = autoshape.Left;
            // This copies the original's position, so after the node edit the freeform sits where
            // the autoshape was.
            result.Top = autoshape.Top;
            // 加点后再删点，不然会导致第一个点和最后一个点相连
            result.Nodes.Insert(
                1,
                MsoSegmentType.msoSegmentLine,
                MsoEditingType.msoEditingCorner,
                0, 0,
                0, 0, 0, 0);
            result.Nodes.Delete(2); // 将第一个点当成最后一个点，覆盖它（它是两个重叠的点）

            // 删除原先的 自选图形
            if (deleteSource)
            {
                // The duplicate is returned whether or not the source is deleted, so the caller
                // always gets the new freeform.
                autoshape.Delete();
                autoshape = result;
            }
            return result;
        }

        /// <summary>
        /// 计算已编辑节点的数量（曲线算 1 个）
        /// </summary>
        /// <param name="shapeNodes"></param>
        /// <returns></returns>
        public static int EditedNodesCount(this Microsoft.Office.Interop.PowerPoint.ShapeNodes shapeNodes)
        {
            // The count starts at 1 for node 1, which the loop never checks. Each loop step then
            // adds one, either for a straight node or for a whole curve.
            int result = 1;
            Microsoft.Office.Interop.PowerPoint.Shape shape = (shapeNodes.Parent as Microsoft.Office.Interop.PowerPoint.Shape);
            if (shape == null) return 0;
            if (!(shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)) return 0;
            var cloned = CloneFreeformFrom(shape);
            var last = cloned.Nodes.Count;
            // Example with 4 nodes where node 2 is a curve: at i=1 the code sees the curve, jumps
            // i to 3 and sets result to 2; the next step makes i 4 and ends the loop, giving 2.
            // With 4 straight nodes the result goes 1, 2, 3, 4.
            for (int i = 1; i < last; i++)
            {
                if (cloned.Nodes[i + 1].SegmentType == MsoSegmentType.msoSegmentCurve)
                {
                    // Skipping two indexes makes node i+1 and the two nodes after it count as one
                    // curve.
                    i += 2;// 曲线只算 1 个
                }
                result++;
            }
            // Only a temporary duplicate is removed; a freeform passed in is left untouched.
            if (cloned != shape) cloned.Delete();
            return result;
        }
        /// <summary>
        /// 计算 可视的 已编辑节点的数量（有些节点是看不见的）
        /// </summary>
        /// <param name="shapeNodes"></param>
        /// <returns></returns>
        public static int VisibleEditedNodesCount(this Microsoft.Office.Interop.PowerPoint.ShapeNodes shapeNodes)
        {
            // EditedNodesCount already clones and deletes a copy, so an autoshape gets duplicated
            // twice during one call here.
            int result = EditedNodesCount(shapeNodes);
            // The tolerance is compared with node coordinates, so it is in the same units as
            // Points.
            float tolerance = 0.5f;

            Microsoft.Office.Interop.PowerPoint.Shape shape = (shapeNodes.Parent as Microsoft.Office.Interop.PowerPoint.Shape);
            if (shape == null) return 0;
            if (!(shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)) return 0;
            var cloned = CloneFreeformFrom(shape);
            var last = cloned.Nodes.Count;

            // Points is read as a 1-based array, where [1,1] is the node's x and [1,2] its y.
            float x0 = cloned.Nodes[1].Points[1, 1];
            float y0 = cloned.Nodes[1].Points[1, 2];
            float x1 = cloned.Nodes[last].Points[1, 1];
            float y1 = cloned.Nodes[last].Points[1, 2];

            float xDistance = x1 - x0;
            float yDistance = y1 - y0;
            // Example: first node at (10,10) and last node at (10.2,10.2) gives a distance of
            // about 0.28. That is under 0.5, so the two are treated as one point and the count
            // drops by 1.
            float distance = (float)Math.Sqrt((xDistance) * (xDistance) + (yDistance) * (yDistance));
            if (distance < tolerance)// 如果 起点 和 终点 没有重合，就不必要再减 1 了
            {
                result--;
            }
            if (cloned != shape) cloned.Delete();
            return result;
        }

        /// <summary>
        /// 计算全部的顶点数
        /// </summary>
        /// <param name="shapeNodes"></param>
        /// <returns></returns>
        public static int NodesCount(this Microsoft.Office.Interop.PowerPoint.ShapeNodes shapeNodes)
        {
            // This returns the raw count with no cloning and no shape-type check, unlike the other
            // counters.
            return shapeNodes.Count;
        }
        /// <summary>
        /// 可视的 全部的数量（有些顶点是看不见的）
        /// </summary>
        /// <param name="shapeNodes"></param>
        /// <returns></returns>
        public static int VisibleNodesCount(this Microsoft.Office.Interop.PowerPoint.ShapeNodes shapeNodes)
        {
            int result = 0;
            float tolerance = 0.5f;

            Microsoft.Office.Interop.PowerPoint.Shape shape = (shapeNodes.Parent as Microsoft.Office.Interop.PowerPoint.Shape);
            if (shape == null)
            {
                return 0;
            }
            if (!(shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform))
            {
                return 0;
            }
            var cloned = CloneFreeformFrom(shape);


            // The start value is every node of the working shape, curve control nodes included.
            result = cloned.Nodes.Count;
            int last = cloned.Nodes.Count;

            float x0 = cloned.Nodes[1].Points[1, 1];
            float y0 = cloned.Nodes[1].Points[1, 2];
            float x1 = cloned.Nodes[last].Points[1, 1];
            float y1 = cloned.Nodes[last].Points[1, 2];

            float xDistance = x1 - x0;
            float yDistance = y1 - y0;
            float distance = (float)Math.Sqrt((xDistance) * (xDistance) + (yDistance) * (yDistance));


            // For example, a closed freeform of 5 nodes whose last node repeats the first gives 4.
            if (distance < tolerance)// 如果 起点 和 终点 没有重合，就不必要再减 1 了
            {
                result--;
            }
            if (cloned != shape)
                cloned.Delete();
            return result;
        }
        /// <summary>
        /// 获取线条两端端点的坐标
        /// </summary>
        /// <param name="msoLine"></param>
        /// <returns>float[2, 2]，分别上端点的 [坐标x，坐标y]，下端点的 [坐标x，坐标y]</returns>
        public static float[,] GetMsoLinePoints(this Microsoft.Office.Interop.PowerPoint.Shape msoLine)
        {
            if (msoLine.Type != MsoShapeType.msoLine)
            {
                throw new Exception("传入的形状不是线条");
            }

            #region 从线条得到它的两个端点
            // 在未旋转的情况下  
            float X00 = msoLine.Left; float Y00 = msoLine.Top;
            // Corner suffixes are row then column: 00 is top-left, 01 top-right, 10 bottom-left
            // and 11 bottom-right of the unrotated box.
            float X01 = msoLine.Left + msoLine.Width; float Y01 = msoLine.Top;
            float X10 = msoLine.Left; float Y10 = msoLine.Top + msoLine.Height;
            float X11 = msoLine.Left + msoLine.Width; float Y11 = msoLine.Top + msoLine.Height;

            // 从线条的属性判断它改为水平翻转 和 垂直翻转的情形
            bool isHF = msoLine.HorizontalFlip == MsoTriState.msoTrue;//线条是否水平翻转
            bool isVF = msoLine.VerticalFlip == MsoTriState.msoTrue;//线条是否垂直翻转

            // 两端端点的坐标 float[2, 2]，分别上端点的 [坐标x，坐标y]，下端点的 [坐标x，坐标y]
            float[,] result = new float[2, 2];
            // The flip flags choose which diagonal of the box the line follows, and in which
            // direction. Equal flags give the top-left/bottom-right diagonal, reversed when both
            // are set. A single flag gives the top-right/bottom-left diagonal.
            if (isHF == isVF)
            {
                if (!isHF)//都没有水平翻转
                {
                    result[0, 0] = X00; result[0, 1] = Y00;
                    result[1, 0] = X11; result[1, 1] = Y11;
                }
                else//都水平翻转
                {
                    result[0, 0] = X11; result[0, 1] = Y11;
                    result[1, 0] = X00; result[1, 1] = Y00;
                }
            }
            else
            {
                if (isHF)
                {
                    result[0, 0] = X01; result[0, 1] = Y01;
                    result[1, 0] = X10; result[1, 1] = Y10;
                }
                else
                {
                    result[0, 0] = X10; result[0, 1] = Y10;
                    result[1, 0] = X01; result[1, 1] = Y01;
                }
            }
            #endregion

            //结果是各个端点的坐标点
            // 但是msoLine.Left, msoLine.Width这些获得的并不是旋转后的外接矩形数据。
            // 要计算出它真正的端点。 真正的端点是： 图形左上角(绕“图形自身中心”)顺时针旋转 msoLine.Rotation 后的位置
            // （注意，它是绕图形中心点，不是绕幻灯片左上角点旋转）
            // Line 的中心点的坐标
            float C0 = (result[0, 0] + result[1, 0]) / 2;
            // The midpoint of either diagonal is the center of the box, so this is the point the
            // shape rotates around.
            float C1 = (result[0, 1] + result[1, 1]) / 2;

            // Line 的直径
            float dx = result[1, 0] - result[0, 0];
            float dy = result[1, 1] - result[0, 1];
            double r = System.Math.Sqrt(dx * dx + dy * dy);
            // r is the line's full length, so R is the distance from the center to each endpoint
            // and serves as the rotation radius.
            double R = r / 2;

            float Rotation = msoLine.Rotation;//顺时针的方向为正，最大值可以达到360

            // Rotation is brought into the range 0 up to but not including 360: 450 becomes 90,
            // and -30 becomes 330 through the loop below.
            if (Rotation >= 360) Rotation %= 360;
            if (Rotation < 0)
                while (Rotation < 0)
                    Rotation += 360;

            // Each endpoint is moved the same way: YHMath.Angle gives its starting angle about the
            // center, Rotation is added, and YHMath.GetPoint places the point at radius R.
            double initialAngleA = YHMath.Angle(C0, C1, result[0, 0], result[0, 1]) ;//初始时的角度（弧度）
            FloatPoint resultPointTopLeft = YHMath.GetPoint(C0, C1, initialAngleA + Rotation, R);//绕中心点，顺时针旋转Rotation得到的

            double initialAngleB = YHMath.Angle(C0, C1, result[1, 0], result[1, 1]);//初始时的角度（弧度）
            FloatPoint resultPointDownRight = YHMath.GetPoint(C0, C1, initialAngleB + Rotation, R);//绕中心点，顺时针旋转Rotation得到的

            // The rotated endpoints replace the unrotated ones in the same array, keeping the
            // order of start point then end point.
            result[0, 0] = resultPointTopLeft.X; result[0, 1] = resultPointTopLeft.Y;

            result[1, 0] = resultPointDownRight.X; result[1, 1] = resultPointDownRight.Y;
            return result;
        }
    }

}
