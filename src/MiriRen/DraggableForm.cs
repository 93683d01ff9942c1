/*
 * Base form that the user can move by dragging its client area with the left mouse button.
 * MouseDown records the cursor and form positions in screen coordinates, MouseMove shifts the form
 * by how far the cursor has travelled since then, and MouseUp ends the drag. The three handlers
 * are attached in InitializeComponent, so the constructor has to call it for dragging to work.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiriRen
{
    public class DraggableForm : Form
    {
        private IContainer components = null;

        //记录鼠标按下去的坐标
        private Point _mouseClickPosition;
        //记录form窗体当前的坐标
        private Point _lastFormPosition;
        //鼠标当前坐标
        private Point _mouseCurrentLocation;
        //判断鼠标是否按下
        private bool _mouseClick = false;

        public DraggableForm()
        {
            //窗体初始化
            this.InitializeComponent();
        }

        //鼠标摁下则记录鼠标位置和窗体位置
        private void DraggableForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _mouseClick = true;
                //把客户区的点换算成为屏幕坐标，因为客户区的原点是随着窗口的移动而改变的，不是一个定值。
                _mouseClickPosition = PointToScreen(e.Location);
                _lastFormPosition = Location;
            }
        }

        //鼠标抬起标志置为false
        private void DraggableForm_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any mouse button ends the drag, not only the left one.
            _mouseClick = false;
        }

        //鼠标移动窗口跟着移动
        private void DraggableForm_MouseMove(object sender, MouseEventArgs e)
        {
            //这里一定得按下鼠标左键才行，否则只要鼠标在窗体内移动就会执行。
            if (_mouseClick)
            {
                //当前鼠标位置减去刚摁下的位置加上刚摁下时窗体的位置得到窗体要移动的位置
                _mouseCurrentLocation = this.PointToScreen(e.Location);
                // E.g. pressed at screen (100,100) with the form at (50,40); with the cursor now
                // at (130,90) the form moves to (80,30).
                int x = _mouseCurrentLocation.X - _mouseClickPosition.X + _lastFormPosition.X;
                int y = _mouseCurrentLocation.Y - _mouseClickPosition.Y + _lastFormPosition.Y;
                //设置窗体的位置为计算得到坐标值
                this.Location = new System.Drawing.Point(x, y);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 262);
            Name = "DraggableForm";
            Text = "DraggableForm";
            MouseDown += new MouseEventHandler(DraggableForm_MouseDown);
            MouseMove += new MouseEventHandler(DraggableForm_MouseMove);
            MouseUp += new MouseEventHandler(DraggableForm_MouseUp);
            ResumeLayout(false);
        }
    }
}
