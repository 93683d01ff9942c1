/*
 * Tab control that paints its own tab headers. Every tab is a fixed 100×38 box: the selected one
 * is white with a bold 15-point dark-red title, and the rest are light gray with a regular
 * 10-point black title. The constructor turns on user painting with double buffering, so OnPaint
 * draws every header on each repaint. Each repaint also copies the selected tab's title into the
 * parent's Text.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MiriRen._01UI
{
    class MelviniaEXTabControl : TabControl
    {
        public MelviniaEXTabControl()
        {
            //现重绘控件，然后在重绘时绘制背景，防止在绘制焦点框时清除原来绘制的内容
            SetStyle(
                ControlStyles.UserPaint |//由用户而不是windows操作系统来绘制
                ControlStyles.ResizeRedraw |//调整大小时重绘
                ControlStyles.SupportsTransparentBackColor |//支持透明背景色  
                ControlStyles.AllPaintingInWmPaint |//不重绘背景，减少闪烁
                ControlStyles.OptimizedDoubleBuffer,//双缓冲，自动减少闪烁
                true);
            // UpdateStyles applies the style bits set just above.
            UpdateStyles();
            // ItemSize only sets the tab size in Fixed mode, so a long title does not get a wider
            // tab.
            this.SizeMode = TabSizeMode.Fixed;
            this.ItemSize = new Size(100, 38);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush redBrush = new SolidBrush(Color.DarkRed);
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush whiteBrush = new SolidBrush(Color.White);
            SolidBrush darkGrayBrush = new SolidBrush(Color.LightGray);
            // Right-to-left direction with centred alignment on both axes puts each title in the
            // middle of its tab rectangle.
            StringFormat verticalTextFormat = new StringFormat(StringFormatFlags.DirectionRightToLeft);
            verticalTextFormat.LineAlignment = StringAlignment.Center;
            verticalTextFormat.Alignment = StringAlignment.Center;

            Font boldFont = new Font("微软雅黑", 15, FontStyle.Bold);
            Font normalFont = new Font("微软雅黑", 10, FontStyle.Regular);

            for (int i = 0; i < TabCount; i++)
            {
                TabPage tab = TabPages[i];
                string title = tab.Text;
                if (i == this.SelectedIndex)//被选中的标签
                {
                    e.Graphics.FillRectangle(whiteBrush, GetTabRect(i));
                    e.Graphics.DrawString(title, boldFont, redBrush, GetTabRect(i), verticalTextFormat);
                }
                else//没有被选中的标签
                {
                    e.Graphics.FillRectangle(darkGrayBrush, GetTabRect(i));
                    e.Graphics.DrawString(title, normalFont, blackBrush, GetTabRect(i), verticalTextFormat);
                }
            }
            // This runs on every repaint, so selecting another tab changes the parent's caption
            // once the control redraws.
            this.Parent.Text = this.SelectedTab.Text;
        }
    }
}
