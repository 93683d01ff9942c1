/*
 * Picture box that works as a color swatch, with BackColor holding the chosen color. A left click
 * opens the system color dialog, while holding the right button starts a timer that on every tick
 * reads the screen pixel under the cursor through GDI, paints it into BackColor and, if a label
 * was supplied, writes its RGB values there. Releasing the button stops the timer and restores the
 * default cursor, which also re-enables the left-click dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace MiriRen
{
    class PictureBoxEX : PictureBox
    {

        //获取屏幕像素颜色
        [DllImport("User32", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr h);
        [DllImport("User32", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("gdi32", EntryPoint = "GetPixel")]
        public static extern uint GetPixel(IntPtr h, System.Drawing.Point p);

        //计时器
        Timer tm;
        //显示颜色值的Label
        Label label;

        ToolTip tooltip;

        //为透明Form制作一个类
        private class OpacityForm : Form
        {
            /// <summary>
            /// Borderless, maximized window at 0.005 opacity with a cross cursor over the primary
            /// screen; a click anywhere closes it.
            /// </summary>
            public OpacityForm()
            {
                BackColor = Color.FromArgb(255, 255, 255);
                Opacity = 0.005d;
                MaximizedBounds = Screen.PrimaryScreen.Bounds;
                WindowState = FormWindowState.Maximized;
                MaximizeBox = false;
                MinimizeBox = false;
                FormBorderStyle = FormBorderStyle.None;
                Cursor = System.Windows.Forms.Cursors.Cross;
            }

            protected override void OnClick(EventArgs e)
            {
                this.Close();
            }
        }


        public PictureBoxEX()
        {
            label = null;
        }

        public PictureBoxEX(Label label)
        {
            this.label = label;
        }

        //鼠标悬浮
        protected override void OnMouseHover(EventArgs e)
        {
            // The tooltip is built on the first hover and reused afterwards.
            if (tooltip == null)
            {
                tooltip = new ToolTip();
                string s = string.Empty;
                s = "1.单击鼠标左键使用系统颜色对话框\n";
                s += "2.按住鼠标右键不放并进行移动使用取色器取色，松开取色成功";
                tooltip.SetToolTip(this, s);
            }
            base.OnMouseHover(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //如果不是取色器取色状态，则打开系统颜色对话框
                if (this.Cursor == Cursors.Default)
                {
                    // The cursor is Cross while a pick is running, so a left click then skips the
                    // dialog.
                    ColorDialog cd = new ColorDialog();
                    DialogResult dr = cd.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        this.BackColor = cd.Color;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                //开启取色器取色状态
                //使用计时器进行取色操作
                //获取的像素值会显示在Label上
                tm = new Timer();
                // Each right press creates and starts a new timer.
                tm.Interval = 1;
                tm.Tick += new EventHandler(tm_Tick);
                tm.Enabled = true;
                Cursor = System.Windows.Forms.Cursors.Cross;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            #region 取色器松开鼠标即关闭计时器
            if (tm != null && tm.Enabled)
            {
                tm.Enabled = false;
                Cursor = System.Windows.Forms.Cursors.Default;
            }
            #endregion
            base.OnMouseUp(e);
        }

        //计时器事件
        private void tm_Tick(object sender, EventArgs e)
        {
            System.Drawing.Point p = new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y);
            //如果点击就获取指定点的颜色值
            IntPtr hdc = GetDC(new IntPtr(0));
            uint color = GetPixel(hdc, p);
            ReleaseDC(IntPtr.Zero, hdc);
            // GetPixel returns a COLORREF laid out as 0x00BBGGRR, e.g. 0x00336699 gives red 153,
            // green 102, blue 51.
            uint red = color&0x000000FF;
            uint green = (color&0x0000FF00)/0x100;
            uint blue = (color&0x00FF0000)/0x10000;

            BackColor = Color.FromArgb((int)red, (int)green, (int)blue);
            if (label != null)
            {
                label.Text = string.Format("RGB：{0},{1},{2}", red, green, blue);
            }
        }
    }
}
