namespace MiriRen
{
    partial class FrmDisplayShape
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.barStart = new System.Windows.Forms.TrackBar();
            this.barSpace = new System.Windows.Forms.TrackBar();
            this.numStart = new System.Windows.Forms.NumericUpDown();
            this.numSpace = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.barStep = new System.Windows.Forms.TrackBar();
            this.numStep = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.cbStayIniRotation = new System.Windows.Forms.CheckBox();
            this.cbAlignToFirstNode = new System.Windows.Forms.CheckBox();
            this.cbAlignToLastNode = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.barStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStep)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(30, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "起始距离：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(32, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "形状首间距：";
            // 
            // barStart
            // 
            this.barStart.AutoSize = false;
            this.barStart.Location = new System.Drawing.Point(109, 16);
            this.barStart.Name = "barStart";
            this.barStart.Size = new System.Drawing.Size(161, 30);
            this.barStart.TabIndex = 2;
            this.barStart.TickStyle = System.Windows.Forms.TickStyle.None;
            this.barStart.Scroll += new System.EventHandler(this.barStart_Scroll);
            // 
            // barSpace
            // 
            this.barSpace.AutoSize = false;
            this.barSpace.Location = new System.Drawing.Point(109, 52);
            this.barSpace.Name = "barSpace";
            this.barSpace.Size = new System.Drawing.Size(161, 26);
            this.barSpace.TabIndex = 2;
            this.barSpace.TickStyle = System.Windows.Forms.TickStyle.None;
            this.barSpace.Scroll += new System.EventHandler(this.barSpace_Scroll);
            // 
            // numStart
            // 
            this.numStart.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.numStart.Location = new System.Drawing.Point(277, 16);
            this.numStart.Name = "numStart";
            this.numStart.Size = new System.Drawing.Size(53, 21);
            this.numStart.TabIndex = 3;
            this.numStart.ValueChanged += new System.EventHandler(this.numStart_ValueChanged);
            // 
            // numSpace
            // 
            this.numSpace.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.numSpace.Location = new System.Drawing.Point(277, 50);
            this.numSpace.Name = "numSpace";
            this.numSpace.Size = new System.Drawing.Size(53, 21);
            this.numSpace.TabIndex = 3;
            this.numSpace.ValueChanged += new System.EventHandler(this.numSpace_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(32, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "距离差值：";
            // 
            // barStep
            // 
            this.barStep.AutoSize = false;
            this.barStep.Location = new System.Drawing.Point(109, 84);
            this.barStep.Name = "barStep";
            this.barStep.Size = new System.Drawing.Size(161, 26);
            this.barStep.TabIndex = 2;
            this.barStep.TickStyle = System.Windows.Forms.TickStyle.None;
            this.barStep.Scroll += new System.EventHandler(this.barStep_Scroll);
            // 
            // numStep
            // 
            this.numStep.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.numStep.Location = new System.Drawing.Point(277, 84);
            this.numStep.Name = "numStep";
            this.numStep.Size = new System.Drawing.Size(53, 21);
            this.numStep.TabIndex = 3;
            this.numStep.ValueChanged += new System.EventHandler(this.numStep_ValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(109, 242);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(104, 38);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbStayIniRotation
            // 
            this.cbStayIniRotation.AutoSize = true;
            this.cbStayIniRotation.Checked = true;
            this.cbStayIniRotation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbStayIniRotation.Location = new System.Drawing.Point(32, 121);
            this.cbStayIniRotation.Name = "cbStayIniRotation";
            this.cbStayIniRotation.Size = new System.Drawing.Size(84, 16);
            this.cbStayIniRotation.TabIndex = 5;
            this.cbStayIniRotation.Text = "保持原角度";
            this.cbStayIniRotation.UseVisualStyleBackColor = true;
            this.cbStayIniRotation.CheckedChanged += new System.EventHandler(this.cbStayIniRotation_CheckedChanged);
            // 
            // cbAlignToFirstNode
            // 
            this.cbAlignToFirstNode.AutoSize = true;
            this.cbAlignToFirstNode.Location = new System.Drawing.Point(32, 157);
            this.cbAlignToFirstNode.Name = "cbAlignToFirstNode";
            this.cbAlignToFirstNode.Size = new System.Drawing.Size(192, 16);
            this.cbAlignToFirstNode.TabIndex = 6;
            this.cbAlignToFirstNode.Text = "将第一个形状对齐到第一个顶点";
            this.cbAlignToFirstNode.UseVisualStyleBackColor = true;
            // 
            // cbAlignToLastNode
            // 
            this.cbAlignToLastNode.AutoSize = true;
            this.cbAlignToLastNode.Location = new System.Drawing.Point(32, 180);
            this.cbAlignToLastNode.Name = "cbAlignToLastNode";
            this.cbAlignToLastNode.Size = new System.Drawing.Size(216, 16);
            this.cbAlignToLastNode.TabIndex = 7;
            this.cbAlignToLastNode.Text = "将最后一个形状对齐到最后一个顶点";
            this.cbAlignToLastNode.UseVisualStyleBackColor = true;
            // 
            // FrmDisplayShape
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 292);
            this.Controls.Add(this.cbAlignToLastNode);
            this.Controls.Add(this.cbAlignToFirstNode);
            this.Controls.Add(this.cbStayIniRotation);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numStep);
            this.Controls.Add(this.numSpace);
            this.Controls.Add(this.barStep);
            this.Controls.Add(this.numStart);
            this.Controls.Add(this.barSpace);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.barStart);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDisplayShape";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "沿线不等距分布";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDisplayShape_FormClosing);
            this.Load += new System.EventHandler(this.FrmDisplayShape_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar barStart;
        private System.Windows.Forms.TrackBar barSpace;
        private System.Windows.Forms.NumericUpDown numStart;
        private System.Windows.Forms.NumericUpDown numSpace;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar barStep;
        private System.Windows.Forms.NumericUpDown numStep;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox cbStayIniRotation;
        private System.Windows.Forms.CheckBox cbAlignToFirstNode;
        private System.Windows.Forms.CheckBox cbAlignToLastNode;
    }
}
