/*
 * Handles a ribbon button that collects the line, autoshape and freeform shapes from the current
 * PowerPoint selection and passes them to ShapeMethod.MergeShapesByXml on the active slide. If
 * that returns a shape, the collected source shapes are deleted. Errors are shown in a message box
 * together with the stack trace.
 */
using Microsoft.Office.Tools.Ribbon;

using System;



using System.Collections.Generic;


using System.Diagnostics;

using System.Windows.Forms;


namespace MiriRen
{
public partial class MiriRenRibbon
{

#region 合并形状

// 点击按钮执行的操作

private void btnShapeCombine_Click(object sender, RibbonControlEventArgs e)

{

Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide;

Microsoft.Office.Interop.PowerPoint.Selection clipItems = app.ActiveWindow.Selection;

// This list stays empty when the selection is not shapes, but the merge is still called with it.
List<Microsoft.Office.Interop.PowerPoint.Shape> grayscaleShapesUnderGraph = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

// 只需要关注类型为线条、自选图形和任意多边形的Shape

if (clipItems.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)

{

Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange =

clipItems.ShapeRange;

// 如果选择了一个Group, 则需要通过ChildShapeRange引用范围

if (clipItems.HasChildShapeRange)

shapeRange = clipItems.ChildShapeRange;

foreach (Microsoft.Office.Interop.PowerPoint.Shape currentShape in shapeRange)

{

if ((currentShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine) ||

(currentShape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) ||

(currentShape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform))

{

grayscaleShapesUnderGraph.Add(currentShape);

}

}

}

try

{

Microsoft.Office.Interop.PowerPoint.Shape combinedShape =

ShapeMethod.MergeShapesByXml(slide, grayscaleShapesUnderGraph, false);

// A null result leaves every source shape in place and only shows a notice.
if (combinedShape != null)

{

// 删除图形

for (int idx = grayscaleShapesUnderGraph.Count - 1; idx >= 0; idx--)

{

Microsoft.Office.Interop.PowerPoint.Shape currentdShape =

grayscaleShapesUnderGraph[idx];

currentdShape.Delete();

}

MessageBox.Show("完成");

}

else

MessageBox.Show("未生成任何形状");

}

catch (Exception error)

{

// An exception thrown part way through the deletions leaves the shapes already deleted removed.
MessageBox.Show(error.Message + "\n\n\n" + error.StackTrace);

}

}

#endregion 合并形状

}

}
