/*
 * Tool window that edits a list of gradient stops and an angle. Each stop is a colour button plus
 * a 0 to 100 position box, kept at matching indexes in stopColors and stopPositions. Applying
 * gives every eligible shape in the selection a gradient fill. A preset first puts the fill into
 * gradient mode. The stop collection is then grown or shrunk to the stop count, and each stop's
 * colour, position and opacity is written in position order. The form starts with two stops, white
 * at 0 and a blue at 100, and RemoveLastStop keeps at least two.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using MiriRen._02BLL;

namespace MiriRen
{
    /// <summary>
    /// 超级渐变：给选中的形状设置多个色标（颜色、位置）和角度的线性渐变填充。
    /// </summary>
    public class SuperGradient : DraggableForm
    {
        private readonly RibbonButton _button;
        /// <summary>
        /// stopColors[i], stopPositions[i] and panelStops.Controls[i] describe the same stop, and
        /// AddStop and RemoveLastStop change all three together.
        /// </summary>
        internal readonly List<Button> stopColors = new List<Button>();
        internal readonly List<NumericUpDown> stopPositions = new List<NumericUpDown>();
        internal FlowLayoutPanel panelStops;
        internal NumericUpDown nudAngle;
        internal Button btnAddStop;
        internal Button btnRemoveStop;
        internal Button btnOK;

        public SuperGradient(RibbonButton button)
        {
            _button = button;
            button.Enabled = false;
            InitializeComponent();
            AddStop(Color.White, 0);
            AddStop(Color.FromArgb(68, 114, 196), 100);
            FormClosed += (s, e) => _button.Enabled = true;
        }

        public static void Open(RibbonButton button)
        {
            SuperGradient form = new SuperGradient(button);
            // The form is shown modelessly, with the host's main window as owner.
            IWin32Window window = MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
            form.Show(window);
        }

        private void InitializeComponent()
        {
            Text = "超级渐变";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 300);

            Controls.Add(new Label { Text = "色标（颜色、位置%）", Location = new System.Drawing.Point(10, 10), AutoSize = true });
            panelStops = new FlowLayoutPanel
            {
                Location = new System.Drawing.Point(10, 30),
                Size = new Size(240, 170),
                AutoScroll = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                BorderStyle = BorderStyle.FixedSingle
            };
            Controls.Add(panelStops);

            btnAddStop = new Button { Text = "增加色标", Location = new System.Drawing.Point(10, 205), Width = 80 };
            btnAddStop.Click += (s, e) => AddStop(Color.Gray, 100);
            btnRemoveStop = new Button { Text = "删除色标", Location = new System.Drawing.Point(100, 205), Width = 80 };
            btnRemoveStop.Click += (s, e) => RemoveLastStop();
            Controls.Add(btnAddStop);
            Controls.Add(btnRemoveStop);

            Controls.Add(new Label { Text = "角度", Location = new System.Drawing.Point(10, 240), AutoSize = true });
            nudAngle = new NumericUpDown { Location = new System.Drawing.Point(50, 237), Width = 60, Minimum = 0, Maximum = 359 };
            Controls.Add(nudAngle);

            btnOK = new Button { Text = "应用", Location = new System.Drawing.Point(170, 265), Width = 80 };
            btnOK.Click += (s, e) => ApplyToSelection();
            Controls.Add(btnOK);
        }

        internal void AddStop(Color color, decimal position)
        {
            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            var colorButton = new Button { Width = 60, BackColor = color, FlatStyle = FlatStyle.Flat };
            // The button's BackColor is the stop colour itself, and cancelling the dialog leaves
            // it unchanged.
            colorButton.Click += (s, e) =>
            {
                using (var dlg = new ColorDialog { Color = colorButton.BackColor, FullOpen = true })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK) colorButton.BackColor = dlg.Color;
                }
            };
            // position must already be within 0..100, or setting Value throws.
            var position2 = new NumericUpDown { Width = 60, Minimum = 0, Maximum = 100, Value = position };
            row.Controls.Add(colorButton);
            row.Controls.Add(position2);
            panelStops.Controls.Add(row);
            stopColors.Add(colorButton);
            stopPositions.Add(position2);
        }

        private void RemoveLastStop()
        {
            // A gradient needs at least two stops.
            if (stopColors.Count <= 2) return;
            // Removing at the same last index keeps the panel rows and both lists aligned.
            int last = stopColors.Count - 1;
            panelStops.Controls.RemoveAt(last);
            stopColors.RemoveAt(last);
            stopPositions.RemoveAt(last);
        }

        private void ApplyToSelection()
        {
            Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择要填充的形状");
                return;
            }
            // Child shapes are used when shapes inside a group are selected.
            ShapeRange range = sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange;
            // The stops are written in ascending position order.
            var stops = Enumerable.Range(0, stopColors.Count)
                .Select(i => new { Color = stopColors[i].BackColor, Position = (float)stopPositions[i].Value / 100f })
                .OrderBy(s => s.Position)
                .ToList();
            foreach (Shape shape in range)
            {
                if (shape.Type == MsoShapeType.msoLine || shape.Type == MsoShapeType.msoPicture) continue;
                FillFormat fill = shape.Fill;
                fill.Visible = MsoTriState.msoTrue;
                // The preset only switches the fill to a gradient, and its stops are overwritten
                // below.
                fill.PresetGradient(MsoGradientStyle.msoGradientHorizontal, 1, MsoPresetGradientType.msoGradientEarlySunset);
                // GradientStops is 1-based. Extra stops are deleted from the end, and missing ones
                // are inserted as black at position 1 until the counts match. A preset with 4
                // stops and 2 form stops deletes stops 4 and 3.
                GradientStops gs = fill.GradientStops;
                while (gs.Count > stops.Count) gs.Delete(gs.Count);
                while (gs.Count < stops.Count) gs.Insert(0, 1f);
                for (int i = 0; i < stops.Count; i++)
                {
                    Color c = stops[i].Color;
                    // Stop i+1 takes the i-th sorted stop, so the lowest position comes first, and
                    // each stop is made fully opaque.
                    gs[i + 1].Color.RGB = MyConvert.GetRGB(c.R, c.G, c.B);
                    gs[i + 1].Position = stops[i].Position;
                    gs[i + 1].Transparency = 0f;
                }
                // The angle box allows 0 to 359 degrees.
                fill.GradientAngle = (float)nudAngle.Value;
            }
        }
    }
}
