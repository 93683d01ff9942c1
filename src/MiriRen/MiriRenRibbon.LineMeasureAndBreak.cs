/*
 * Provides three PowerPoint ribbon actions for line shapes: measuring the lengths of selected
 * lines, breaking selected shapes into separate lines, and splitting freeform curves into equal
 * parts. OnBreakLines_Click first takes a copy of the selected shapes. It then calls
 * btnBreakLines_Click_0, which builds the new lines and selects them. Only when that call succeeds
 * are the originals hidden, deleted or kept, as the saved backup setting says. When the selection
 * lies inside a group, the break and split actions work on the selected child shapes rather than
 * on the whole group.
 */
using System;
using System.Collections.Generic;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Ppt = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Windows.Forms;


namespace MiriRen
{
    using _02BLL;
    using _03MyClass;
    using static MiriRen.MyAssembly;
    using System.Text;

    public  partial class MiriRenRibbon
    {

        /// <summary>
        /// 线条测量
        /// </summary>
        private void button99_Click(object sender, RibbonControlEventArgs e)
        {
            // Only a shape selection fills the list; with text or nothing selected, the list stays
            // empty and the handler returns without any message.
            var sel = app.ActiveWindow.Selection;
            List<Ppt.Shape> lines = new List<Ppt.Shape>();
            if (sel.Type == Ppt.PpSelectionType.ppSelectionShapes)
                foreach (Ppt.Shape item in sel.ShapeRange)
                {
                    // Lines, autoshapes and freeforms are measured; all other shape types are
                    // skipped.
                    if (item.Type == Office.MsoShapeType.msoLine
                        || item.Type == Office.MsoShapeType.msoAutoShape
                        || item.Type == Office.MsoShapeType.msoFreeform)
                        lines.Add(item);
                }
            if (lines.Count == 0) return;

            var slide = app.ActiveWindow.View.Slide;
            List<double> lenList = new List<double>(); // 长度列表
            foreach (var item in lines)
            {
                // Each length is read from the shape's Line format. lenList stays index-aligned
                // with lines, so the name and length pairing below matches.
                double len = ShapeMethod.Length(item.Line);
                lenList.Add(len);
            }
            // With exactly one shape, the length is shown in a message box and nothing is added to
            // the slide.
            if (lenList.Count == 1)
            {
                MessageBox.Show(string.Format("所选形状线条的长度为：{0}", lenList[0]));
                return;
            }
            // 如果选择的线条大于一个，则在文本框中插入结果文本
            StringBuilder sb = new StringBuilder();
            sb.Append("所选线条长度");
            // Each shape gets its own line of name, tab and length. For example, lines A and B of
            // lengths 100 and 50 give "所选线条长度\nA：\t100\nB：\t50".
            for (int i = 0; i < lines.Count; i++)
                sb.AppendFormat("\n{0}：\t{1}", lines[i].Name, lenList[i]);
            // 文本框
            Ppt.Shape textbox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 400, 100);
            // The textbox sits at the slide's top-left corner and is 400 by 100 points.
            textbox.TextFrame.TextRange.Text = sb.ToString();

        }

        private void OnBreakLines_Click(object sender, RibbonControlEventArgs e)
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != Ppt.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择形状后进行此操作");
                return;
            }
            Ppt.ShapeRange shapeRange = sel.ShapeRange;
            // Inside a group, only the selected members are processed, not the whole group.
            if (sel.HasChildShapeRange)
            {
                shapeRange = sel.ChildShapeRange;
            }
            List<Ppt.Shape> shapes = new List<Ppt.Shape>();
            foreach (Ppt.Shape item in shapeRange)
            {
                shapes.Add(item);
            }
            // Collect the originals before this call, because it replaces the selection with the
            // generated lines and the original shapes could no longer be read from it. When it
            // fails, the originals stay as they are.
            if (!btnBreakLines_Click_0(sender, e)) return;
            // The stored integer is cast to BackupOption. Any value without a named case falls to
            // default and leaves the originals visible.
            switch ((BackupOption)Properties.Settings.Default.breaklineBackupOption)
            {
                case BackupOption.Hide:
                    // Hide keeps the originals on the slide but invisible, so they can be restored
                    // later.
                    shapes.ForEach(s => s.Visible = Office.MsoTriState.msoFalse);
                    break;
                case BackupOption.Delete:
                    shapes.Foreach2(s => s.Delete());
                    break;
                case BackupOption.Show:
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns false only when an exception is caught, after showing its message. A selection
        /// that is not shapes does nothing and still returns true.
        /// </summary>
        private bool btnBreakLines_Click_0(object sender, RibbonControlEventArgs e)
        {
            try
            {
                var sel = app.ActiveWindow.Selection;
                Ppt.Slide slide = app.ActiveWindow.View.Slide;
                if (sel.Type == Ppt.PpSelectionType.ppSelectionShapes)
                {
                    List<Ppt.Shape> msList = new List<Ppt.Shape>();
                    Ppt.ShapeRange shapeRange = sel.ShapeRange;
                    if (sel.HasChildShapeRange)
                    {
                        shapeRange = sel.ChildShapeRange;
                    }
                    foreach (Ppt.Shape item in shapeRange)
                    {
                        // Generated lines from every source shape are gathered, so that all of
                        // them can be selected together afterwards.
                        msList.AddRange(MyMethod.GetLinesFromShapeline(slide, item));
                    }
                    // The old selection is cleared first. Selecting with msoFalse then adds each
                    // new shape to the selection instead of replacing it, so all generated lines
                    // end up selected.
                    sel.Unselect();
                    // 选中生成形状
                    foreach (Ppt.Shape item in msList)
                        item.Select(Office.MsoTriState.msoFalse);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 矢量线等分
        /// </summary>
        private void btnSplitCurveEquality_Click(object sender, RibbonControlEventArgs e)
        {
            // 呼出窗体
            bool show = AddinSetting.splitCurveShowForm;
            // With the form setting on, a dialog collects curves and options first. Otherwise
            // SplitCurveEquality runs directly, and any exception is shown with its stack trace.
            if (show)
            {
                Ppt.Application app = Globals.ThisAddIn.Application;
                Ppt.Slide slide = app.ActiveWindow.View.Slide;
                int n = Properties.Settings.Default.splitLineEqualityCount;
                List<Ppt.Shape> curves = new List<Ppt.Shape>();
                Ppt.Selection sel = app.ActiveWindow.Selection;
                if (sel.Type == Ppt.PpSelectionType.ppSelectionShapes)
                {
                    Ppt.ShapeRange shapeRange = sel.ShapeRange;
                    if (sel.HasChildShapeRange)
                        shapeRange = sel.ChildShapeRange;
                    foreach (Ppt.Shape item in shapeRange)
                    {
                        if (item.Type == Office.MsoShapeType.msoAutoShape)
                        {
                            // An autoshape is edited through its Nodes: a corner node is inserted
                            // after node 1 and node 2 is then deleted. The type is checked again
                            // afterwards, so the shape is collected if it now reports as a
                            // freeform.
                            item.Nodes.Insert(1, Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                            item.Nodes.Delete(2);
                        }
                        if (item.Type == Office.MsoShapeType.msoFreeform)
                        {
                            curves.Add(item);
                        }
                    }
                }
                // With no freeform in the selection, the dialog is never opened.
                if (curves.Count == 0)
                {
                    MessageBox.Show("请选择矢量形状");
                    return;
                }
                FrmSplitLineEquality frm = new FrmSplitLineEquality(curves);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // 修改按钮上面的文字
                    this.btnSplitCurveEquality.Label = "线条 " + Properties.Settings.Default.splitLineEqualityCount + " 等分";
                    SplitCurveEquality();
                    frm.Close();
                }
            }
            else
            {
                try
                {
                    SplitCurveEquality();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
                }

            }

        }

    }
}
