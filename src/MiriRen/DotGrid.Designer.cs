namespace MiriRen
{
    partial class DotGrid
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.numDiameter = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numMinRatio = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numMaxRatio = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.lbShape = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.cbExportAsSvg = new System.Windows.Forms.CheckBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.lbCount = new System.Windows.Forms.Label();
            this.picMaxBright = new MiriRen.PictureBoxEX();
            this.numMaxBright = new System.Windows.Forms.NumericUpDown();
            this.lbShapeName = new System.Windows.Forms.LinkLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.barProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.barLbRowIndex = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnExit = new System.Windows.Forms.Button();
            this.cbIndependent = new System.Windows.Forms.CheckBox();
            this.numMinBright = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.picMinBright = new MiriRen.PictureBoxEX();
            ((System.ComponentModel.ISupportInitialize)(this.numDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMaxBright)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBright)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinBright)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMinBright)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(30, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "形状宽度：";
            // 
            // numDiameter
            // 
            this.numDiameter.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numDiameter.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.numDiameter.Location = new System.Drawing.Point(121, 38);
            this.numDiameter.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numDiameter.Name = "numDiameter";
            this.numDiameter.Size = new System.Drawing.Size(57, 29);
            this.numDiameter.TabIndex = 1;
            this.numDiameter.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(30, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "最小比例：";
            this.toolTip1.SetToolTip(this.label2, "亮度最高时，圆点的最小比例");
            // 
            // numMinRatio
            // 
            this.numMinRatio.DecimalPlaces = 2;
            this.numMinRatio.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numMinRatio.ForeColor = System.Drawing.Color.DimGray;
            this.numMinRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numMinRatio.Location = new System.Drawing.Point(121, 77);
            this.numMinRatio.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numMinRatio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numMinRatio.Name = "numMinRatio";
            this.numMinRatio.Size = new System.Drawing.Size(57, 29);
            this.numMinRatio.TabIndex = 2;
            this.numMinRatio.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(30, 119);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "最大比例：";
            this.toolTip1.SetToolTip(this.label3, "亮度最低时，圆点的最大比例");
            // 
            // numMaxRatio
            // 
            this.numMaxRatio.DecimalPlaces = 2;
            this.numMaxRatio.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numMaxRatio.ForeColor = System.Drawing.Color.DimGray;
            this.numMaxRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numMaxRatio.Location = new System.Drawing.Point(121, 116);
            this.numMaxRatio.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            this.numMaxRatio.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numMaxRatio.Name = "numMaxRatio";
            this.numMaxRatio.Size = new System.Drawing.Size(57, 29);
            this.numMaxRatio.TabIndex = 3;
            this.numMaxRatio.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label4.Location = new System.Drawing.Point(179, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 21);
            this.label4.TabIndex = 0;
            this.label4.Text = "pt";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Location = new System.Drawing.Point(186, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 21);
            this.label5.TabIndex = 5;
            this.label5.Text = "最大亮度：";
            this.toolTip1.SetToolTip(this.label5, "当图片中的亮度高于或者等于此值时将不生成点");
            // 
            // lbShape
            // 
            this.lbShape.AutoSize = true;
            this.lbShape.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbShape.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbShape.Location = new System.Drawing.Point(30, 6);
            this.lbShape.Name = "lbShape";
            this.lbShape.Size = new System.Drawing.Size(90, 21);
            this.lbShape.TabIndex = 0;
            this.lbShape.Text = "所用形状：";
            this.toolTip1.SetToolTip(this.lbShape, "所使用的形状，请不要使用包含有复合路径的形状");
            this.lbShape.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbShape_MouseDown);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(105, 190);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 47);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbExportAsSvg
            // 
            this.cbExportAsSvg.AutoSize = true;
            this.cbExportAsSvg.Location = new System.Drawing.Point(121, 158);
            this.cbExportAsSvg.Name = "cbExportAsSvg";
            this.cbExportAsSvg.Size = new System.Drawing.Size(90, 16);
            this.cbExportAsSvg.TabIndex = 3;
            this.cbExportAsSvg.Text = "导出SVG文件";
            this.cbExportAsSvg.UseVisualStyleBackColor = true;
            // 
            // lbCount
            // 
            this.lbCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbCount.AutoSize = true;
            this.lbCount.Location = new System.Drawing.Point(12, 257);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(137, 12);
            this.lbCount.TabIndex = 4;
            this.lbCount.Text = "已生成的点的数量：0000";
            // 
            // picMaxBright
            // 
            this.picMaxBright.BackColor = System.Drawing.Color.White;
            this.picMaxBright.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMaxBright.Location = new System.Drawing.Point(339, 80);
            this.picMaxBright.Name = "picMaxBright";
            this.picMaxBright.Size = new System.Drawing.Size(45, 27);
            this.picMaxBright.TabIndex = 6;
            this.picMaxBright.TabStop = false;
            this.picMaxBright.BackColorChanged += new System.EventHandler(this.picMaxBright_BackColorChanged);
            // 
            // numMaxBright
            // 
            this.numMaxBright.DecimalPlaces = 2;
            this.numMaxBright.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numMaxBright.ForeColor = System.Drawing.Color.DimGray;
            this.numMaxBright.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numMaxBright.Location = new System.Drawing.Point(277, 78);
            this.numMaxBright.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMaxBright.Name = "numMaxBright";
            this.numMaxBright.Size = new System.Drawing.Size(57, 29);
            this.numMaxBright.TabIndex = 4;
            this.numMaxBright.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMaxBright.ValueChanged += new System.EventHandler(this.numMaxBright_ValueChanged);
            // 
            // lbShapeName
            // 
            this.lbShapeName.AutoSize = true;
            this.lbShapeName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbShapeName.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbShapeName.Location = new System.Drawing.Point(117, 6);
            this.lbShapeName.Name = "lbShapeName";
            this.lbShapeName.Size = new System.Drawing.Size(42, 21);
            this.lbShapeName.TabIndex = 7;
            this.lbShapeName.TabStop = true;
            this.lbShapeName.Text = "圆形";
            this.toolTip1.SetToolTip(this.lbShapeName, "点击使用已经选择的替代形状");
            this.lbShapeName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbShapeName_LinkClicked);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.barProgress,
            this.barLbRowIndex});
            this.statusStrip1.Location = new System.Drawing.Point(0, 280);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(415, 22);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // barProgress
            // 
            this.barProgress.Name = "barProgress";
            this.barProgress.Size = new System.Drawing.Size(100, 16);
            // 
            // barLbRowIndex
            // 
            this.barLbRowIndex.AutoSize = false;
            this.barLbRowIndex.Name = "barLbRowIndex";
            this.barLbRowIndex.Size = new System.Drawing.Size(80, 17);
            this.barLbRowIndex.Text = "行";
            this.barLbRowIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnExit.Location = new System.Drawing.Point(192, 190);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(81, 47);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // cbIndependent
            // 
            this.cbIndependent.AutoSize = true;
            this.cbIndependent.Location = new System.Drawing.Point(37, 158);
            this.cbIndependent.Name = "cbIndependent";
            this.cbIndependent.Size = new System.Drawing.Size(72, 16);
            this.cbIndependent.TabIndex = 9;
            this.cbIndependent.Text = "点阵独立";
            this.cbIndependent.UseVisualStyleBackColor = true;
            this.cbIndependent.CheckedChanged += new System.EventHandler(this.cbIndependent_CheckedChanged);
            // 
            // numMinBright
            // 
            this.numMinBright.DecimalPlaces = 2;
            this.numMinBright.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numMinBright.ForeColor = System.Drawing.Color.DimGray;
            this.numMinBright.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numMinBright.Location = new System.Drawing.Point(277, 116);
            this.numMinBright.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMinBright.Name = "numMinBright";
            this.numMinBright.Size = new System.Drawing.Size(57, 29);
            this.numMinBright.TabIndex = 4;
            this.numMinBright.ValueChanged += new System.EventHandler(this.numMinBright_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Location = new System.Drawing.Point(186, 119);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 21);
            this.label6.TabIndex = 5;
            this.label6.Text = "最小亮度：";
            // 
            // picMinBright
            // 
            this.picMinBright.BackColor = System.Drawing.Color.Black;
            this.picMinBright.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMinBright.Location = new System.Drawing.Point(339, 118);
            this.picMinBright.Name = "picMinBright";
            this.picMinBright.Size = new System.Drawing.Size(45, 27);
            this.picMinBright.TabIndex = 6;
            this.picMinBright.TabStop = false;
            this.picMinBright.BackColorChanged += new System.EventHandler(this.picMinBright_BackColorChanged);
            // 
            // DotGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 302);
            this.ControlBox = false;
            this.Controls.Add(this.cbIndependent);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lbShapeName);
            this.Controls.Add(this.picMinBright);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.picMaxBright);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbCount);
            this.Controls.Add(this.cbExportAsSvg);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.numMinBright);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numMaxBright);
            this.Controls.Add(this.numMaxRatio);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numMinRatio);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numDiameter);
            this.Controls.Add(this.lbShape);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DotGrid";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "网格半调";
            ((System.ComponentModel.ISupportInitialize)(this.numDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMaxBright)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBright)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinBright)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMinBright)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numDiameter;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numMinRatio;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numMaxRatio;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox cbExportAsSvg;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label lbCount;
        private System.Windows.Forms.Label label5;
        private PictureBoxEX picMaxBright;
        private System.Windows.Forms.NumericUpDown numMaxBright;
        private System.Windows.Forms.Label lbShape;
        private System.Windows.Forms.LinkLabel lbShapeName;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel barLbRowIndex;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ToolStripProgressBar barProgress;
        private System.Windows.Forms.CheckBox cbIndependent;
        private System.Windows.Forms.NumericUpDown numMinBright;
        private System.Windows.Forms.Label label6;
        private PictureBoxEX picMinBright;
    }
}
