namespace MiriRen._01UI
{
    partial class ShapeNodesCountAndMark
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbShapeName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbAllNodesCount = new System.Windows.Forms.Label();
            this.btnMark = new System.Windows.Forms.Button();
            this.btnClearMark = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cbWithControlPoints = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lbEditableNodesCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbIsShapeClosed = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numMarkShapeWidth = new System.Windows.Forms.NumericUpDown();
            this.numMarkFontSize = new System.Windows.Forms.NumericUpDown();
            this.btnConnectControlPoints = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkShapeWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // lbShapeName
            // 
            this.lbShapeName.AutoSize = true;
            this.lbShapeName.Location = new System.Drawing.Point(90, 14);
            this.lbShapeName.Name = "lbShapeName";
            this.lbShapeName.Size = new System.Drawing.Size(11, 12);
            this.lbShapeName.TabIndex = 0;
            this.lbShapeName.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "所有顶点数量：";
            this.toolTip1.SetToolTip(this.label2, "包含控制手柄以及闭合点的数量，如果形状中包含复合路径，该数量可能会有误差");
            // 
            // lbAllNodesCount
            // 
            this.lbAllNodesCount.AutoSize = true;
            this.lbAllNodesCount.Location = new System.Drawing.Point(133, 43);
            this.lbAllNodesCount.Name = "lbAllNodesCount";
            this.lbAllNodesCount.Size = new System.Drawing.Size(11, 12);
            this.lbAllNodesCount.TabIndex = 0;
            this.lbAllNodesCount.Text = "-";
            this.toolTip1.SetToolTip(this.lbAllNodesCount, "包含控制手柄以及闭合点的数量，如果形状中包含复合路径，该数量可能会有误差");
            // 
            // btnMark
            // 
            this.btnMark.Location = new System.Drawing.Point(19, 175);
            this.btnMark.Name = "btnMark";
            this.btnMark.Size = new System.Drawing.Size(123, 35);
            this.btnMark.TabIndex = 2;
            this.btnMark.Text = "标记";
            this.btnMark.UseVisualStyleBackColor = true;
            this.btnMark.Click += new System.EventHandler(this.btnMark_Click);
            // 
            // btnClearMark
            // 
            this.btnClearMark.Location = new System.Drawing.Point(19, 249);
            this.btnClearMark.Name = "btnClearMark";
            this.btnClearMark.Size = new System.Drawing.Size(272, 35);
            this.btnClearMark.TabIndex = 2;
            this.btnClearMark.Text = "删除所有标记";
            this.btnClearMark.UseVisualStyleBackColor = true;
            this.btnClearMark.Click += new System.EventHandler(this.btnClearMark_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "所选形状：";
            this.toolTip1.SetToolTip(this.label4, "当前所选择的形状的名称，如果选择了多个形状，只取第一个形状为有效形状");
            // 
            // cbWithControlPoints
            // 
            this.cbWithControlPoints.AutoSize = true;
            this.cbWithControlPoints.Location = new System.Drawing.Point(22, 213);
            this.cbWithControlPoints.Name = "cbWithControlPoints";
            this.cbWithControlPoints.Size = new System.Drawing.Size(120, 16);
            this.cbWithControlPoints.TabIndex = 5;
            this.cbWithControlPoints.Text = "包括曲线的控制点";
            this.cbWithControlPoints.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "可编辑顶点数量：";
            this.toolTip1.SetToolTip(this.label3, "不包含控制手柄，不包含闭合终点的数量，如果形状中包含复合路径，该数量可能会有误差");
            // 
            // lbEditableNodesCount
            // 
            this.lbEditableNodesCount.AutoSize = true;
            this.lbEditableNodesCount.Location = new System.Drawing.Point(133, 71);
            this.lbEditableNodesCount.Name = "lbEditableNodesCount";
            this.lbEditableNodesCount.Size = new System.Drawing.Size(11, 12);
            this.lbEditableNodesCount.TabIndex = 8;
            this.lbEditableNodesCount.Text = "-";
            this.toolTip1.SetToolTip(this.lbEditableNodesCount, "不包含控制手柄，不包含闭合终点的数量，如果形状中包含复合路径，该数量可能会有误差");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 95);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "形状是否闭合：";
            // 
            // lbIsShapeClosed
            // 
            this.lbIsShapeClosed.AutoSize = true;
            this.lbIsShapeClosed.Location = new System.Drawing.Point(133, 95);
            this.lbIsShapeClosed.Name = "lbIsShapeClosed";
            this.lbIsShapeClosed.Size = new System.Drawing.Size(11, 12);
            this.lbIsShapeClosed.TabIndex = 10;
            this.lbIsShapeClosed.Text = "-";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 148);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "标记形状宽度：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(162, 148);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 12;
            this.label9.Text = "标记字体大小：";
            // 
            // numMarkShapeWidth
            // 
            this.numMarkShapeWidth.Location = new System.Drawing.Point(104, 144);
            this.numMarkShapeWidth.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numMarkShapeWidth.Name = "numMarkShapeWidth";
            this.numMarkShapeWidth.Size = new System.Drawing.Size(43, 21);
            this.numMarkShapeWidth.TabIndex = 13;
            this.numMarkShapeWidth.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numMarkShapeWidth.ValueChanged += new System.EventHandler(this.numMarkShapeWidth_ValueChanged);
            // 
            // numMarkFontSize
            // 
            this.numMarkFontSize.Location = new System.Drawing.Point(248, 145);
            this.numMarkFontSize.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numMarkFontSize.Name = "numMarkFontSize";
            this.numMarkFontSize.Size = new System.Drawing.Size(43, 21);
            this.numMarkFontSize.TabIndex = 14;
            this.numMarkFontSize.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numMarkFontSize.ValueChanged += new System.EventHandler(this.numMarkFontSize_ValueChanged);
            // 
            // btnConnectControlPoints
            // 
            this.btnConnectControlPoints.Location = new System.Drawing.Point(164, 175);
            this.btnConnectControlPoints.Name = "btnConnectControlPoints";
            this.btnConnectControlPoints.Size = new System.Drawing.Size(123, 35);
            this.btnConnectControlPoints.TabIndex = 15;
            this.btnConnectControlPoints.Text = "连接曲线控制点";
            this.btnConnectControlPoints.UseVisualStyleBackColor = true;
            this.btnConnectControlPoints.Click += new System.EventHandler(this.btnConnectControlPoints_Click);
            // 
            // ShapeNodesCountAndMark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 296);
            this.Controls.Add(this.btnConnectControlPoints);
            this.Controls.Add(this.numMarkFontSize);
            this.Controls.Add(this.numMarkShapeWidth);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lbIsShapeClosed);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbEditableNodesCount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbWithControlPoints);
            this.Controls.Add(this.btnClearMark);
            this.Controls.Add(this.btnMark);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbAllNodesCount);
            this.Controls.Add(this.lbShapeName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "ShapeNodesCountAndMark";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "顶点数量和标记";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ShapeNodesChange_FormClosed);
            this.Load += new System.EventHandler(this.ShapeNodesChange_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numMarkShapeWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkFontSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbShapeName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbAllNodesCount;
        private System.Windows.Forms.Button btnMark;
        private System.Windows.Forms.Button btnClearMark;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbWithControlPoints;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lbEditableNodesCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbIsShapeClosed;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numMarkShapeWidth;
        private System.Windows.Forms.NumericUpDown numMarkFontSize;
        private System.Windows.Forms.Button btnConnectControlPoints;
    }
}
