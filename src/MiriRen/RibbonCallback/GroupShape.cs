/*
 * Builds outline shapes around the stroke of selected PowerPoint vector shapes. GetOutLine0 does
 * the work itself: it duplicates each freeform or autoshape and walks its nodes. It offsets each
 * straight-segment end and each sampled Bézier point by half the line weight on both sides, draws
 * the offset paths as thin red freeforms, and then deletes the duplicate. GetOutLine instead hands
 * each shape to ShapeMethod.ShapeOutline with the same 0.01 sampling step, selects all results
 * and, if the add-in setting asks for it, deletes the source shapes. Both read the active window's
 * selection and prefer the selected shapes inside a group.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using MiriRen._02BLL;
using MiriRen._03MyClass;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using MsoTriState = Microsoft.Office.Core.MsoTriState;

namespace MiriRen.RibbonCallback
{
	public static class GroupShape
	{
		/// <summary>
		/// 获取轮廓线,应用条件：直线，任意多边形，自由多边形，无线条只有填充，无渐变,无封装，轮廓不相交,转曲的图形 仅支持直线加曲线
		/// </summary>
		public static void GetOutLine0()
		{
			// Only a shape selection is handled; any other selection type stops here with a
			// prompt.
			Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
			if (sel.Type != PpSelectionType.ppSelectionShapes)
			{
				MessageBox.Show("请选择矢量形状");
				return;
			}

			ShapeRange shpRg = sel.ShapeRange;
			// When shapes inside a group are selected, those children are processed instead of the
			// whole group.
			if (sel.HasChildShapeRange) shpRg = sel.ChildShapeRange;
			List<Shape> shps = new List<Shape>();
			foreach (Shape item in shpRg)
			{
				// Only freeforms and autoshapes are kept for the node walk; other shape types are
				// dropped without notice.
				if (item.Type == MsoShapeType.msoFreeform ||
					item.Type == MsoShapeType.msoAutoShape)
				{
					shps.Add(item);
				}
			}

			if (shps.Count == 0)
			{
				MessageBox.Show("请选择矢量形状");
				return;
			}

			int Splits = 100;
			// Each Bézier segment is sampled in parameter steps of 1/100.
			float step = 1f / Splits;
			Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
			List<Shape> shps2 = new List<Shape>();
			for (int i = 0; i < shps.Count; i++)
			{
				Shape shp = shps[i];
				// Work is done on a duplicate placed exactly over the original, so the node edit
				// below leaves the source shape untouched.
				Shape newShp = shp.Duplicate()[1];
				newShp.Left = shp.Left;
				newShp.Top = shp.Top;
				// A hidden or zero-weight line has no stroke to trace; the duplicate is removed
				// and the shape is skipped in that case.
				if (newShp.Line.Visible == MsoTriState.msoFalse || newShp.Line.Weight == 0)
				{
					newShp.Delete();
					continue;
				}
				// The outline sits half the stroke weight from the path on each side, e.g. a 4 pt
				// line gives offsets of 2 pt.
				double width = newShp.Line.Weight / 2;
				// Insert adds a corner node after node 1 and Delete(2) removes that same node, so
				// the point list ends up unchanged before the walk below reads the nodes.
				if (newShp.Type == MsoShapeType.msoAutoShape)
				{
					newShp.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0f, 0f,
						0f, 0f, 0, 0);
					newShp.Nodes.Delete(2);
				}

				// Points offset at angle + 270 go to outside and points at angle + 90 go to
				// inside; each segment adds the same number to both lists.
				List<ShapeNodeEx> outside = new List<ShapeNodeEx>();
				List<ShapeNodeEx> inside = new List<ShapeNodeEx>();
				ShapeNodeEx lowerRight = new ShapeNodeEx();
				ShapeNodeEx upperLeft = new ShapeNodeEx();
				ShapeNodeEx lowerLeft = new ShapeNodeEx();
				ShapeNodeEx upperRight = new ShapeNodeEx();
				ShapeNodeEx upperRightInside = new ShapeNodeEx();
				ShapeNodeEx lowerRightInside = new ShapeNodeEx();
				ShapeNodeEx upperLeftInside = new ShapeNodeEx();
				ShapeNodeEx lowerLeftInside = new ShapeNodeEx();
				float endY = 0, startX, nextX, startY, nextY, ctrl2X, ctrl2Y, endX;
				ctrl2Y = startX = 0;
				endX = nextY = 0;
				startY = ctrl2X = nextX = 0;
				endY = 0;

				// The last node is never a loop start, because each segment reads its start node
				// together with the nodes after it.
				for (int i1 = 1; i1 < newShp.Nodes.Count; i1++)
				{
					ShapeNode node = newShp.Nodes[i1];
					if (node.SegmentType == MsoSegmentType.msoSegmentCurve)
					{
						//获取现在的和下一个点
						Bezier.CurverPoint(newShp, i1, ref startX, ref startY, ref nextX, ref nextY, ref ctrl2X, ref ctrl2Y, ref endX, ref endY);
						//得到第一个点的位置
						float i2X,i2Y;
						float tempX1 = startX, tempY1 = startY; //后面计算的时候记录为上一个点
						float curStep = step;
						double angle;
						// The start point is offset perpendicular to the direction toward the next
						// point, and angles are wrapped into 0–360, e.g. 120 + 270 = 390 becomes
						// 30.
						angle = YHMath.Angle(startX, startY, nextX, nextY);
						double angle1 = angle + 270;
						if (angle1 >= 360) angle1 = angle1 - 360;
						FloatPoint fp = YHMath.GetPoint(startX, startY, angle1, width);
						fp.Round();
						ShapeNodeEx outPoint = new ShapeNodeEx(fp.X, fp.Y);
						outside.Add(outPoint);
						double angle2 = angle + 90;
						if (angle2 >= 360) angle2 = angle2 - 360;
						FloatPoint fpt = YHMath.GetPoint(startX, startY, angle2, width);
						fpt.Round();
						ShapeNodeEx insidePoint = new ShapeNodeEx(fpt.X, fpt.Y);
						inside.Add(insidePoint);
						FloatPoint fe;
						// The sample at t = 0.01 only becomes the previous point here; its offset
						// is emitted in the loop's first pass.
						i2X = (float) Bezier.Bezier3(startX, nextX, ctrl2X, endX, curStep); //第二个点
						i2Y = (float) Bezier.Bezier3(startY, nextY, ctrl2Y, endY, curStep);
						tempX1 = i2X;
						tempY1 = i2Y;
						curStep += step;
						// Each pass evaluates the curve at curStep but offsets the previous
						// sample, using the direction from it to the new sample; the pass at 0.99
						// raises curStep to about 1 and breaks, so offsets cover t = 0 to 0.98
						// plus the end point.
						while (curStep <= 1)
						{
							i2X = (float) Bezier.Bezier3(startX, nextX, ctrl2X, endX, curStep); //第二个点
							i2Y = (float) Bezier.Bezier3(startY, nextY, ctrl2Y, endY, curStep);
							//得到第一个点的位置
							angle = YHMath.Angle(tempX1, tempY1, i2X, i2Y);
							angle1 = angle + 270;
							if (angle1 >= 360) angle1 = angle1 - 360;
							fe = YHMath.GetPoint(tempX1, tempY1, angle1, width);
							fe.Round();
							ShapeNodeEx outPoint1 = new ShapeNodeEx(fe.X, fe.Y);
							outside.Add(outPoint1);
							angle2 = angle + 90;
							if (angle2 >= 360) angle2 = angle2 - 360;
							FloatPoint fe1 = YHMath.GetPoint(tempX1, tempY1, angle2, width);
							fe1.Round();
							ShapeNodeEx insidePoint1 = new ShapeNodeEx(fe1.X, fe1.Y);
							inside.Add(insidePoint1);
							tempX1 = i2X;
							tempY1 = i2Y; //记录上一个点的值
							curStep = curStep + step;
							// Repeated additions of 0.01f rarely sum to exactly 1, so a tolerance
							// compare ends the loop.
							if (Math.Abs(1 - curStep) < 0.00001)
							{
								break;
							}
						}

						// The end point is offset along the direction from the second control
						// point to the end.
						angle = YHMath.Angle(ctrl2X, ctrl2Y, endX, endY);
						angle1 = angle + 270;
						if (angle1 >= 360) angle1 = angle1 - 360;
						fp = YHMath.GetPoint(endX, endY, angle1, width);
						fp.Round();
						lowerRight = new ShapeNodeEx(fp.X, fp.Y);
						outside.Add(lowerRight);
						angle2 = angle + 90;
						if (angle2 >= 360) angle2 = angle2 - 360;
						fp = YHMath.GetPoint(endX, endY, angle2, width);
						fp.Round();
						lowerRightInside = new ShapeNodeEx(fp.X, fp.Y);
						inside.Add(lowerRightInside);
						// A curve spans three nodes, so two are skipped here and the loop's own
						// increment reaches the next segment's start.
						i1 = i1 + 2;
					}
					else
					{
						//得到现在的点和下一个点
						ShapeMethod.LinePoint(newShp, i1, ref startX, ref startY, ref nextX, ref nextY);
						//计算向哪一侧偏移
						double angle; //向左侧偏移
						angle = YHMath.Angle(startX, startY, nextX, nextY);
						// angle1 is (angle + 270) mod 360 and angle2 below is (angle + 90) mod
						// 360, e.g. angle 100 gives 10 and 190, and angle 0 gives 270 and 90.
						double angle1 = angle >= 90 ? angle - 90 : angle + 270;
						FloatPoint fp = YHMath.GetPoint(startX, startY, angle1, width);
						fp.Round();
						ShapeNodeEx outPoint = new ShapeNodeEx(fp.X, fp.Y);
						outside.Add(outPoint);
						// Both ends of a straight segment use the same offset angle, so each line
						// adds two points per side.
						fp = YHMath.GetPoint(nextX, nextY, angle1, width);
						fp.Round();
						ShapeNodeEx outPoint1 = new ShapeNodeEx(fp.X, fp.Y);
						outside.Add(outPoint1);
						double angle2 = angle >= 270 ? angle - 270 : angle + 90;
						FloatPoint fpt = YHMath.GetPoint(startX, startY, angle2, width);
						fpt.Round();
						ShapeNodeEx insidePoint = new ShapeNodeEx(fpt.X, fpt.Y);
						inside.Add(insidePoint);
						FloatPoint fpt1 = YHMath.GetPoint(nextX, nextY, angle2, width);
						fpt1.Round();
						ShapeNodeEx insidePoint1 = new ShapeNodeEx(fpt1.X, fpt1.Y);
						inside.Add(insidePoint1);
					}
				}
				// The distance between the first and last node decides closure: under 2 counts as
				// closed, e.g. ends 1.5 apart give two separate rings.
				float x = newShp.Nodes[1].Points[1, 1];
				float y = newShp.Nodes[1].Points[1, 2];
				float x00 = newShp.Nodes[newShp.Nodes.Count].Points[1, 1];
				float y00 = newShp.Nodes[newShp.Nodes.Count].Points[1, 2];
				float x0 = x00 - x;
				float y0 = y00 - y;
				double length = Math.Sqrt(x0 * x0 + y0 * y0);
				if (length < 2) //首点与尾点相交,形成闭合图形
				{
					// A closed path yields an outer and an inner ring, each closed by inserting a
					// node back at its first point.
					FreeformBuilder outerBuilder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, outside[0].X,outside[0].Y);
					for (int i1 = 1; i1 < outside.Count; i1++)
					{
						outerBuilder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
							outside[i1].X, outside[i1].Y, 0f, 0f, 0f, 0f);
					}

					Shape shp1 = outerBuilder.ConvertToShape();
					shp1.Nodes.Insert(shp1.Nodes.Count, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
						outside[0].X, outside[0].Y, 0f, 0f, 0f, 0f);
					shp1.Fill.Visible = MsoTriState.msoFalse;
					shp1.Line.Visible = MsoTriState.msoTrue;
					// RGB 255 makes the outline red, drawn at a 0.01 pt weight.
					shp1.Line.ForeColor.RGB = 255;
					shp1.Line.Weight = 0.01F;
					// A file-time stamp keeps the names distinct so the Range lookup by name below
					// finds these two shapes.
					shp1.Name = $"{shp.Name} 轮廓1 {DateTime.Now.ToFileTime()}";
					FreeformBuilder innerBuilder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner,
						inside[0].X, inside[0].Y);
					// Bounded by outside.Count, which equals inside.Count because each segment
					// adds equally to both lists.
					for (int i1 = 1; i1 < outside.Count; i1++)
					{
						innerBuilder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
							inside[i1].X, inside[i1].Y, 0f, 0f, 0f, 0f);
					}

					Shape shp2 = innerBuilder.ConvertToShape();
					shp2.Nodes.Insert(shp2.Nodes.Count, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
						inside[0].X, inside[0].Y, 0f, 0f, 0f, 0f);
					shp2.Fill.Visible = MsoTriState.msoFalse;
					shp2.Line.Visible = MsoTriState.msoTrue;
					shp2.Line.ForeColor.RGB = 255;
					shp2.Line.Weight = 0.01F;
					//合并形状 
					shp2.Name = $"{shp.Name} 轮廓2 {DateTime.Now.ToFileTime()}";
					// The two rings are grouped, and the group is named after the source shape.
					Shape shp3 = slide.Shapes.Range(new string[] {shp1.Name, shp2.Name,}).Group();
					shp3.Name = shp.Name + " 轮廓";
					shps2.Add(shp3);
				}
				else
				{
					// An open path becomes one band: the outside points in order, then the inside
					// points in reverse, so the outline runs along one side and back along the
					// other.
					FreeformBuilder outlineBuilder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner,
						outside[0].X, outside[0].Y);
					for (int i1 = 1; i1 < outside.Count; i1++)
					{
						outlineBuilder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
							outside[i1].X, outside[i1].Y, 0f, 0f, 0f, 0f);
					}

					for (int i1 = inside.Count - 1; i1 >= 0; i1--)
					{
						outlineBuilder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
							inside[i1].X, inside[i1].Y, 0f, 0f, 0f, 0f);
					}

					Shape shp4 = outlineBuilder.ConvertToShape();
					shp4.Nodes.Insert(shp4.Nodes.Count, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
						outside[0].X, outside[0].Y, 0f, 0f, 0f, 0f);
					shp4.Fill.Visible = MsoTriState.msoFalse;
					shp4.Line.Visible = MsoTriState.msoTrue;
					shp4.Line.ForeColor.RGB = 255;
					shp4.Line.Weight = 0.01F;
					shps2.Add(shp4);
				}

				// The working duplicate is deleted here for every shape that had a stroke; the
				// others were deleted earlier.
				newShp.Delete();
			}

			if (shps2.Count == 0) return;

			// The first result replaces the current selection, and Select(msoFalse) adds each of
			// the rest.
			shps2[0].Select();

			for (int i = 1; i < shps2.Count; i++)
			{
				shps2[i].Select(MsoTriState.msoFalse);
			}
		}
		
		/// <summary>
		/// 获取轮廓线2,应用条件：直线，任意多边形，自由多边形，无线条只有填充，无渐变,无封装，轮廓不相交,转曲的图形 
		/// </summary>
		public static void GetOutLine()
		{
			Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
			if (sel.Type != PpSelectionType.ppSelectionShapes)
			{
				MessageBox.Show("请选择矢量形状");
				return;
			}
			ShapeRange shpRg = sel.ShapeRange;
			if (sel.HasChildShapeRange) shpRg = sel.ChildShapeRange;
			List<Shape> shps = new List<Shape>();
			foreach (Shape item in shpRg)
			{
				// Unlike GetOutLine0, straight lines are also accepted, and shapes with a hidden
				// stroke are filtered out here.
				if ((item.Type == MsoShapeType.msoFreeform || item.Type == MsoShapeType.msoAutoShape||item.Type==MsoShapeType.msoLine) && item.Line.Visible == MsoTriState.msoTrue && item.Line.Weight >= 0) shps.Add(item);
			}
			if (shps.Count == 0)
			{
				MessageBox.Show("请选择矢量形状");
				return;
			}
			int Splits = 100;
			float step = 1f / Splits;
			Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
			List<Shape> shps2 = new List<Shape>();
			List<Shape> shps3 = new List<Shape>();
			for (int i = 0; i < shps.Count; i++)
			{
				Shape shp = shps[i];
				// Only source shapes that produced at least one outline shape are kept as
				// candidates for deletion.
				List<Shape> list = ShapeMethod.ShapeOutline(shp, step,slide);
				if (list.Count > 0)
				{
					shps2.AddRange(list);
					shps3.Add(shp);
				}
			}
			PpExtensions.Select2(shps2, MsoTriState.msoTrue);
			if (MyAssembly.AddinSetting.deleteAfterGetSketch)
			{
				// Source shapes are deleted only after all outlines exist and are selected,
				// walking the list from its end.
				for (int i = shps3.Count - 1; i >= 0; i--)
				{
					shps3[i].Delete();
				}
			}
		}
	}
}
