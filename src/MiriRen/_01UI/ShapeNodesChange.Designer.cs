namespace MiriRen._01UI
{
    partial class ShapeNodesChange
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbShapeName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbAllNodesCount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lbEditableNodesCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbIsShapeClosed = new System.Windows.Forms.Label();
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
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 169);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "将第";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(55, 165);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(41, 21);
            this.textBox1.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(98, 169);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(173, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "个顶点变为起点，新建一个形状";
            // 
            // btnChange
            // 
            this.btnChange.Enabled = false;
            this.btnChange.Location = new System.Drawing.Point(24, 196);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(247, 34);
            this.btnChange.TabIndex = 4;
            this.btnChange.Text = "更改";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 233);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(257, 12);
            this.label8.TabIndex = 6;
            this.label8.Text = "（请选择一个闭合形状，然后才能使用此功能）";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "可编辑顶点数量：";
            this.toolTip1.SetToolTip(this.label3, "不包含控制手柄，不包含闭合终点的数量，，如果形状中包含复合路径，该数量可能会有误差");
            // 
            // lbEditableNodesCount
            // 
            this.lbEditableNodesCount.AutoSize = true;
            this.lbEditableNodesCount.Location = new System.Drawing.Point(133, 71);
            this.lbEditableNodesCount.Name = "lbEditableNodesCount";
            this.lbEditableNodesCount.Size = new System.Drawing.Size(11, 12);
            this.lbEditableNodesCount.TabIndex = 8;
            this.lbEditableNodesCount.Text = "-";
            this.toolTip1.SetToolTip(this.lbEditableNodesCount, "不包含控制手柄，不包含闭合终点的数量，，如果形状中包含复合路径，该数量可能会有误差");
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
            // ShapeNodesChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 277);
            this.Controls.Add(this.lbIsShapeClosed);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbEditableNodesCount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbAllNodesCount);
            this.Controls.Add(this.lbShapeName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "ShapeNodesChange";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更改顶点顺序";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ShapeNodesChange_FormClosed);
            this.Load += new System.EventHandler(this.ShapeNodesChange_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbShapeName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbAllNodesCount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lbEditableNodesCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbIsShapeClosed;
    }
}
