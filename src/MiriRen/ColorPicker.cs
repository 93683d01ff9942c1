using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using MiriRen._02BLL;

namespace MiriRen
{
    /// <summary>
    /// 取色器：选一个颜色（常用色或“其他颜色”），按FillTarget设为形状的填充、线条或文字颜色。
    /// </summary>
    public class ColorPicker : Form
    {
        private static readonly Color[] Swatches =
        {
            Color.Black, Color.White, Color.Gray, Color.FromArgb(192, 0, 0), Color.Red, Color.FromArgb(255, 192, 0),
            Color.Yellow, Color.FromArgb(146, 208, 80), Color.FromArgb(0, 176, 80), Color.FromArgb(0, 176, 240),
            Color.FromArgb(0, 112, 192), Color.FromArgb(0, 32, 96), Color.FromArgb(112, 48, 160)
        };

        private readonly List<Shape> _shapes;
        private readonly FillTarget _target;
        private Panel panelColor;
        private Button btnMore;
        private Button btnOK;

        public ColorPicker(List<Shape> shapes, FillTarget target)
        {
            _shapes = shapes;
            _target = target;
            InitializeComponent();
            panelColor.BackColor = CurrentColor(shapes[0], target);
        }

        public static void Open(List<Shape> shapes, FillTarget target)
        {
            using (var form = new ColorPicker(shapes, target))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    Apply(shapes, target, form.panelColor.BackColor);
            }
        }

        private void InitializeComponent()
        {
            Text = _target == FillTarget.Shape ? "填充颜色" : _target == FillTarget.Line ? "线条颜色" : "文字颜色";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(250, 130);

            var swatchPanel = new FlowLayoutPanel { Location = new System.Drawing.Point(10, 10), Size = new Size(230, 56) };
            foreach (Color color in Swatches)
            {
                var swatch = new Button { Size = new Size(24, 24), BackColor = color, FlatStyle = FlatStyle.Flat, Margin = new Padding(1) };
                swatch.Click += (s, e) => panelColor.BackColor = swatch.BackColor;
                swatchPanel.Controls.Add(swatch);
            }
            Controls.Add(swatchPanel);

            Controls.Add(new Label { Text = "当前", Location = new System.Drawing.Point(10, 76), AutoSize = true });
            panelColor = new Panel { Location = new System.Drawing.Point(45, 72), Size = new Size(40, 22), BorderStyle = BorderStyle.FixedSingle };
            Controls.Add(panelColor);
            btnMore = new Button { Text = "其他颜色…", Location = new System.Drawing.Point(100, 71), Width = 90 };
            btnMore.Click += (s, e) =>
            {
                using (var dlg = new ColorDialog { Color = panelColor.BackColor, FullOpen = true })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK) panelColor.BackColor = dlg.Color;
                }
            };
            Controls.Add(btnMore);

            btnOK = new Button { Text = "确定", Location = new System.Drawing.Point(80, 100), Width = 75, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "取消", Location = new System.Drawing.Point(165, 100), Width = 75, DialogResult = DialogResult.Cancel };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private static Color CurrentColor(Shape shape, FillTarget target)
        {
            try
            {
                int rgb = target == FillTarget.Shape ? shape.Fill.ForeColor.RGB
                    : target == FillTarget.Line ? shape.Line.ForeColor.RGB
                    : shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                int[] c = MyConvert.GetR_G_B(rgb);
                return Color.FromArgb(c[0], c[1], c[2]);
            }
            catch
            {
                // Groups and shapes without text have no single colour to start from.
                return Color.White;
            }
        }

        private static void Apply(IEnumerable<Shape> shapes, FillTarget target, Color color)
        {
            int rgb = MyConvert.GetRGB(color.R, color.G, color.B);
            foreach (Shape shape in shapes)
            {
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    var items = new List<Shape>();
                    foreach (Shape item in shape.GroupItems) items.Add(item);
                    Apply(items, target, color);
                    continue;
                }
                switch (target)
                {
                    case FillTarget.Shape:
                        if (shape.Type == MsoShapeType.msoLine) break;
                        shape.Fill.Visible = MsoTriState.msoTrue;
                        shape.Fill.Solid();
                        shape.Fill.ForeColor.RGB = rgb;
                        break;
                    case FillTarget.Line:
                        shape.Line.Visible = MsoTriState.msoTrue;
                        shape.Line.ForeColor.RGB = rgb;
                        break;
                    case FillTarget.Font:
                        if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
                            shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = rgb;
                        break;
                }
            }
        }
    }
}
