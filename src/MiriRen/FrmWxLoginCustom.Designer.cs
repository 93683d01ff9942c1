namespace MiriRen
{
	partial class FrmWxLoginCustom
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
			this.pbQr = new System.Windows.Forms.PictureBox();
			this.lbTipScan = new System.Windows.Forms.Label();
			this.pbGg = new System.Windows.Forms.PictureBox();
			this.lbTipAffirm = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbQr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGg)).BeginInit();
			this.SuspendLayout();
			// 
			// pbQr
			// 
			this.pbQr.BackColor = System.Drawing.Color.Transparent;
			this.pbQr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pbQr.Location = new System.Drawing.Point(203, 32);
			this.pbQr.Name = "pbQr";
			this.pbQr.Size = new System.Drawing.Size(300, 300);
			this.pbQr.TabIndex = 1;
			this.pbQr.TabStop = false;
			// 
			// lbTipScan
			// 
			this.lbTipScan.AutoSize = true;
			this.lbTipScan.BackColor = System.Drawing.Color.Transparent;
			this.lbTipScan.Font = new System.Drawing.Font("微软雅黑", 12F);
			this.lbTipScan.ForeColor = System.Drawing.Color.Black;
			this.lbTipScan.Location = new System.Drawing.Point(251, 366);
			this.lbTipScan.Name = "lbTipScan";
			this.lbTipScan.Size = new System.Drawing.Size(202, 21);
			this.lbTipScan.TabIndex = 2;
			this.lbTipScan.Text = "请使用微信扫一扫进行登录";
			// 
			// pbGg
			// 
			this.pbGg.BackColor = System.Drawing.Color.Transparent;
			this.pbGg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbGg.Image = global::MiriRen.Properties.Resources.web_wechat_login_bg31e225;
			this.pbGg.Location = new System.Drawing.Point(0, 0);
			this.pbGg.Name = "pbGg";
			this.pbGg.Size = new System.Drawing.Size(720, 450);
			this.pbGg.TabIndex = 3;
			this.pbGg.TabStop = false;
			// 
			// lbTipAffirm
			// 
			this.lbTipAffirm.AutoSize = true;
			this.lbTipAffirm.BackColor = System.Drawing.Color.Transparent;
			this.lbTipAffirm.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lbTipAffirm.Location = new System.Drawing.Point(233, 345);
			this.lbTipAffirm.Name = "lbTipAffirm";
			this.lbTipAffirm.Size = new System.Drawing.Size(234, 21);
			this.lbTipAffirm.TabIndex = 4;
			this.lbTipAffirm.Text = "扫描成功，请在手机端确认登录";
			this.lbTipAffirm.Visible = false;
			// 
			// FrmWxLoginCustom
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::MiriRen.Properties.Resources.web_wechat_login_bg31e225;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(720, 450);
			this.Controls.Add(this.lbTipAffirm);
			this.Controls.Add(this.lbTipScan);
			this.Controls.Add(this.pbQr);
			this.Controls.Add(this.pbGg);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmWxLoginCustom";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "自定义登录";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLoginCustom_FormClosing);
			this.Load += new System.EventHandler(this.FrmLoginCustom_Load);
			((System.ComponentModel.ISupportInitialize)(this.pbQr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGg)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Form parentForm;
		private System.Windows.Forms.PictureBox pbQr;
		private System.Windows.Forms.Label lbTipScan;
		private System.Windows.Forms.PictureBox pbGg;
		private System.Windows.Forms.Label lbTipAffirm;
	}
}
