/*
 * Lays out the second and later selected shapes along the outline of the first selected shape,
 * which must be a line, autoshape or freeform, or a group made only of those. The click handler
 * turns lines into temporary freeforms and closes open ends of closed paths, then feeds each path
 * in order to GetShapeLineSplitPoint, carrying the returned start position forward, to collect
 * positions and rotations. A FrmDisplayShape dialog then places the shapes. If the dialog is not
 * confirmed, the recorded positions and rotations are restored. The temporary freeforms are
 * deleted in both cases.
 */
using Microsoft.Office.Tools.Ribbon;
using MiriRen.Properties;
using Microsoft.Office.Core;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Linq;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using System.Collections.Generic;
using Ionic.Zip;
using Newtonsoft.Json;
using log4net;
using System.Drawing;
namespace MiriRen
{
    public partial class MiriRenRibbon
    {
		/// <summary>
		/// 沿着形状线条分布
		/// </summary>
		private void btnAlongLineWithOption_Click(object sender, RibbonControlEventArgs e)
		{
			PowerPoint.Application app = Globals.ThisAddIn.Application;
			PowerPoint.Selection sel = app.ActiveWindow.Selection;
			PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
			// At least three shapes are required: the path shape plus at least two shapes to
			// distribute.
			if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes && sel.ShapeRange.Count > 2)
			{
				List<PowerPoint.Shape> shapes = new List<PowerPoint.Shape>();
				List<PowerPoint.Shape> delShapes = new List<PowerPoint.Shape>();
				// Takes the selected shapes from the second to the last; these are the shapes
				// moved along the path.
				List<PowerPoint.Shape> ppShapeList = sel.ShapeRange.ToList(2, sel.ShapeRange.Count);
				
				if (sel.ShapeRange[1].Type == MsoShapeType.msoGroup ||
					sel.ShapeRange[1].Type == MsoShapeType.msoLine ||
					sel.ShapeRange[1].Type == MsoShapeType.msoAutoShape ||
					sel.ShapeRange[1].Type == MsoShapeType.msoFreeform)
				{

					if (sel.ShapeRange[1].Type == MsoShapeType.msoGroup)
					{
						foreach (PowerPoint.Shape item in sel.ShapeRange[1].GroupItems)
						{
							shapes.Add(item);
						}
					}
					else
					{
						shapes.Add(sel.ShapeRange[1]);
					}

					foreach (PowerPoint.Shape item in shapes)
					{
						// Every path member must be a line, autoshape or freeform, and the check
						// runs before any shape is changed, so a rejected group leaves the slide
						// untouched.
						if (item.Type != MsoShapeType.msoLine && item.Type != MsoShapeType.msoAutoShape && item.Type != MsoShapeType.msoFreeform)
						{
							MessageBox.Show("要求组合里的形状全部是矢量形状");
							return;
						}
					}

					for (int i = 0; i < shapes.Count; i++)
					{
						PowerPoint.Shape s = shapes[i];
						// 线条形状转化为任意多边形
						if (s.Type == MsoShapeType.msoLine)
						{
							float[,] linePoints = ShapeMethod.GetMsoLinePoints(s);
							PowerPoint.FreeformBuilder freeformBuilder = slide.Shapes.BuildFreeform(
								MsoEditingType.msoEditingCorner, linePoints[0, 0], linePoints[0, 1]);
							freeformBuilder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, linePoints[1, 0], linePoints[1, 1]);
							PowerPoint.Shape ppShape = freeformBuilder.ConvertToShape();
							delShapes.Add(ppShape);
							// Replacing the line in place keeps the path order and the loop index
							// valid, and delShapes records the temporary freeform so it is removed
							// at the end.
							shapes.RemoveAt(i);
							shapes.Insert(i, ppShape);
						}
						else
						{
							if (s.Type == MsoShapeType.msoAutoShape)
							{
								// Inserts a node after node 1 and deletes node 2 again, so the
								// node count is unchanged before the path XML is read.
								s.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
								s.Nodes.Delete(2);
							}

							// 解析并获得分支path节点连接线段的节点集合
							XElement pathLst = PpXml.GetShapePathLstXml(s, true);
							// Only the first path element of the shape's path list is examined.
							XElement path = pathLst.Elements().Where(ele => ele.Name.LocalName == "path").ToList()[0];
							if(path.Elements().Where(c => c.Name.LocalName == "close").Count() > 0)
							{
								float firstX = (float)s.Nodes[1].Points.GetValue(1, 1);
								float firstY = (float)s.Nodes[1].Points.GetValue(1, 2);
								float lastX = (float)s.Nodes[s.Nodes.Count].Points.GetValue(1, 1);
								float lastY = (float)s.Nodes[s.Nodes.Count].Points.GetValue(1, 2);
								// 如果首尾节点的x和y坐标只有有一个不相同
								if(Math.Abs((firstX - lastX)*(firstX - lastX) + (firstY - lastY)*(firstY - lastY)) > 1 )
								{
									s.Nodes.Insert(s.Nodes.Count, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, firstX, firstY);
								}
							}
						}
					}
					// isHead becomes true only for a single path whose first and last nodes
					// coincide within a squared distance of 1, and it is passed to both the split
					// calculation and the dialog.
					bool isHead = false;
					if (shapes.Count == 1)
					{
						float firstHeadX = (float)shapes[0].Nodes[1].Points.GetValue(1, 1);
						float firstHeadY = (float)shapes[0].Nodes[1].Points.GetValue(1, 2);
						float firstTailX = (float)shapes[0].Nodes[shapes[0].Nodes.Count].Points.GetValue(1, 1);
						float firstTailY = (float)shapes[0].Nodes[shapes[0].Nodes.Count].Points.GetValue(1, 2);
						if (Math.Abs((firstHeadX - firstTailX) * (firstHeadX - firstTailX) + (firstHeadY - firstTailY) * (firstHeadY - firstTailY)) < 1)
						{
							isHead = true;
						};
					}

					// 初始化分支形状左上角点集合
					// 初始化分支形状旋转角度集合
					List<float> shapeLeftList = new List<float>();
					List<PointF> pointFList = new List<PointF>();
					List<float> rotationList = new List<float>();

					// 计算路径上的分左上角点及旋转角度
					float startPosition = 0;

					foreach (PowerPoint.Shape ppShape in shapes)
					{
						// Each call starts where the previous path ended, so the members of a
						// group form one continuous sequence in the shared lists.
						startPosition = GetShapeLineSplitPoint(ppShape, startPosition, shapeLeftList, pointFList, isHead, rotationList);
					}

					// 初始化形状集合初始左上角坐标
					List<PointF> iniLefttops = new List<PointF>();
					// The original positions and rotations are kept so that a cancelled dialog can
					// undo the layout.
					ppShapeList.ForEach(s =>iniLefttops.Add(new PointF(s.Left, s.Top)));

					// 初始化形状集合初始化旋转角度
					List<float> iniRotations = new List<float>();
					ppShapeList.ForEach(s => iniRotations.Add(s.Rotation));

					// 以给定布局方式在路径上布局形状
					FrmDisplayShape frmDisplayShape = new FrmDisplayShape(
						(RibbonButton)sender,app,isHead,ppShapeList,shapeLeftList,pointFList,rotationList,
						iniLefttops,iniRotations
						);
					IWin32Window parent = MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle);
					// Any result other than OK restores every distributed shape from the recorded
					// values, index by index.
					if (frmDisplayShape.ShowDialog() == DialogResult.OK) { frmDisplayShape.Close(); }
					else
					{
						// 还原形状位置
						for (int i=0; i<ppShapeList.Count; i ++)
						{
							ppShapeList[i].Left = iniLefttops[i].X;
							ppShapeList[i].Top = iniLefttops[i].Y;
							ppShapeList[i].Rotation = iniRotations[i];
						}
					}

					// 删除转化的形状
					for (int i = delShapes.Count -1; i >= 0; i-- )
					{
						delShapes[i].Delete();
					}
					return;

				}
				else
				{
					MessageBox.Show("要求选择的第一个对象为矢量形状或者一个组合，其他的形状将沿着第一个形状的线条分布");
					return;
				}
			}
			else
			{
				MessageBox.Show("请选择多个对象，且第一个对象为矢量形状或者一个组合，其他的形状将沿着第一个形状的线条分布");
				return;
			}
		}          
					
	}
}
