/*
 * A settings dialog for the PowerPoint add-in. On Load it copies the values in
 * Properties.Settings.Default into its radio buttons, check boxes, number boxes and text box.
 * "保存并退出" (btnOK) writes them back, saves and closes the form. While the form is open, the
 * check-box handlers keep dependent controls enabled or disabled. The show-tab box changes the
 * ribbon tab's visibility at once, without waiting for OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MiriRen._03MyClass;
using Microsoft.Office.Interop.PowerPoint;

namespace MiriRen._01UI.MiriRenPages
{
    public partial class MiriRen_ConfigForm : Form
    {
        private Microsoft.Office.Interop.PowerPoint.Application app;
        /// <summary>
        /// The shared Properties.Settings.Default instance. Values assigned to it are held in
        /// memory until Save persists them.
        /// </summary>
        private Properties.Settings setting = null;
        private IContainer components = null;
        private GroupBox grpShapeSetting;
        private RadioButton radioCutPicture_Delete;
        private RadioButton radioCutPicture_Hide;
        private GroupBox grpCutPictureOption;
        private GroupBox grpBreakLineOption;
        private RadioButton radioBreakLine_Delete;
        private RadioButton radioBreakLine_Hide;
        private RadioButton radioBreakLine_Keep;
        private GroupBox grpColorSetting;
        private GroupBox grpNewThemeColorOption;
        private RadioButton radioThemeColor_Delete;
        private RadioButton radioThemeColor_Keep;
        private Button btnRecovery;
        private Button btnSave;
        private Label lbLongImageWidth;
        private NumericUpDown numLongImageWidth;
        private Label label1;
        private CheckBox cbShowTab2;
        private CheckBox cbRecordSelectionHistory;
        private CheckBox cbAlignToHistory;
        private Label label4;
        private NumericUpDown numAlignDivideCount;
        private Label lblSplitCurveCount;
        private NumericUpDown numSplitCurveCount;
        private Button btnOK;
        private CheckBox cbSplitCurveShowForm;
        private CheckBox cbRoundCornerShowForm;
        private NumericUpDown numRoundCornerRadiumCM;
        private Label lbRoundCorner;
        private CheckBox cbAutoUpdate;
        private CheckBox cbCustomTab;
        private TextBox txtCustomTabText;
        private CheckBox cbJoinUserPlan;
        private CheckBox cbAllowInternet;
        private ToolTip toolTip1;
        private CheckBox cbDeleteAfterSketch;
       
        /// <summary>
        /// InitializeComponent must run first so the controls exist. setting is assigned before
        /// Load fires, because InitializeOption reads it.
        /// </summary>
        public MiriRen_ConfigForm()
        {
            InitializeComponent();
            this.app = Globals.ThisAddIn.Application;
            setting = Properties.Settings.Default;
        }

        private void MiriRen_ConfigForm_Load(object sender, EventArgs e)
        {
            InitializeOption();
        }

        private void InitializeOption()
        {
            // The stored int is cast to BackupOption. A value that is neither Hide nor Delete
            // checks neither radio. btnOK then leaves cutPicBackupOption unchanged.
            BackupOption cutPicOption = (BackupOption)setting.cutPicBackupOption;
            if (cutPicOption == BackupOption.Hide)
            {
                radioCutPicture_Hide.Checked = true;
                radioCutPicture_Delete.Checked = false;
            }
            else if (cutPicOption == BackupOption.Delete)
            {
                radioCutPicture_Delete.Checked = true;
                radioCutPicture_Hide.Checked = false;
            }

            // Any stored value other than Hide or Show selects the Delete radio.
            BackupOption breaklineOption = (BackupOption)setting.breaklineBackupOption;
            if (breaklineOption == BackupOption.Hide)
            {
                radioBreakLine_Keep.Checked = false;
                radioBreakLine_Hide.Checked = true;
                radioBreakLine_Delete.Checked = false;
            }
            else if (breaklineOption == BackupOption.Show)
            {
                radioBreakLine_Keep.Checked = true;
                radioBreakLine_Hide.Checked = false;
                radioBreakLine_Delete.Checked = false;
            }
            else
            {
                radioBreakLine_Keep.Checked = false;
                radioBreakLine_Hide.Checked = false;
                radioBreakLine_Delete.Checked = true;
            }

            // Only Show selects the Keep radio; every other value selects Delete.
            BackupOption newThemeColorOption = (BackupOption)setting.newThemeColorBackupOption;
            if (newThemeColorOption == BackupOption.Show)
            {
                radioThemeColor_Keep.Checked = true;
                radioThemeColor_Delete.Checked = false;
            }
            else
            {
                radioThemeColor_Keep.Checked = false;
                radioThemeColor_Delete.Checked = true;
            }
            // NumericUpDown.Value throws ArgumentOutOfRangeException for values outside
            // Minimum..Maximum. That range is 500..2000 for the long-image width.
            this.numLongImageWidth.Value = setting.longImageWidth;

            // Setting Checked to true raises CheckedChanged, so loading also makes the ribbon tab
            // match the stored value.
            this.cbShowTab2.Checked = setting.showTab2;
            cbRecordSelectionHistory.Checked = setting.recordSelectionHistory;
            cbAlignToHistory.Checked = setting.alignToHistory;

            this.numSplitCurveCount.Value = setting.splitLineEqualityCount;
            cbSplitCurveShowForm.Checked = setting.splitCurveShowForm;

            cbRoundCornerShowForm.Checked = setting.roundCornerShowForm;
            this.numRoundCornerRadiumCM.Value = Convert.ToDecimal(setting.roundCornerRadiusCM);
            // CheckedChanged fires only when Checked changes from its designer default of false. A
            // stored false would therefore never reach the handler, so Enabled is set here
            // directly.
            this.numRoundCornerRadiumCM.Enabled = setting.roundCornerShowForm;
            this.lbRoundCorner.Enabled = setting.roundCornerShowForm;

            this.cbCustomTab.Checked = setting.customTab;
            this.txtCustomTabText.Text = setting.customTabText;

            this.cbAllowInternet.Checked = setting.allowInternet;
            this.cbAutoUpdate.Checked = setting.autoUpdateAddin;
            // cbAllowInternet handles Click, not CheckedChanged, so setting Checked in code does
            // not run its handler. The dependent boxes are therefore enabled here.
            this.cbAutoUpdate.Enabled = setting.allowInternet;

            this.cbJoinUserPlan.Checked = setting.joinUserPlan;
            this.cbJoinUserPlan.Enabled = setting.allowInternet;

            this.cbDeleteAfterSketch.Checked = setting.deleteAfterGetSketch;
        }

        private void btnRecovery_Click(object sender, EventArgs e)
        {
            MessageBox.Show("功能未写");
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            MessageBox.Show("功能未写");
        }

        /// <summary>
        /// 保存并退出：把窗体显示的各项设置写回配置，保存后关闭。
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If neither radio is checked, the previous cutPicBackupOption is kept.
            if (radioCutPicture_Hide.Checked) setting.cutPicBackupOption = (int)BackupOption.Hide;
            else if (radioCutPicture_Delete.Checked) setting.cutPicBackupOption = (int)BackupOption.Delete;

            if (radioBreakLine_Keep.Checked) setting.breaklineBackupOption = (int)BackupOption.Show;
            else if (radioBreakLine_Hide.Checked) setting.breaklineBackupOption = (int)BackupOption.Hide;
            else setting.breaklineBackupOption = (int)BackupOption.Delete;

            setting.newThemeColorBackupOption = (int)(radioThemeColor_Keep.Checked ? BackupOption.Show : BackupOption.Delete);
            // The decimal-to-int cast truncates. With no decimal places the value is already
            // whole, for example 1000 becomes 1000.
            setting.longImageWidth = (int)numLongImageWidth.Value;

            setting.showTab2 = cbShowTab2.Checked;
            setting.recordSelectionHistory = cbRecordSelectionHistory.Checked;
            setting.alignToHistory = cbAlignToHistory.Checked;

            setting.splitLineEqualityCount = (int)numSplitCurveCount.Value;
            setting.splitCurveShowForm = cbSplitCurveShowForm.Checked;

            setting.roundCornerShowForm = cbRoundCornerShowForm.Checked;
            // Two decimal places, stepped by 0.1; for example 0.25 is stored as the double 0.25.
            setting.roundCornerRadiusCM = (double)numRoundCornerRadiumCM.Value;

            setting.customTab = cbCustomTab.Checked;
            setting.customTabText = txtCustomTabText.Text;

            setting.allowInternet = cbAllowInternet.Checked;
            setting.autoUpdateAddin = cbAutoUpdate.Checked;
            setting.joinUserPlan = cbJoinUserPlan.Checked;

            setting.deleteAfterGetSketch = cbDeleteAfterSketch.Checked;

            // Every field above is assigned before Save, so a single Save persists them all.
            setting.Save();
            this.Close();
        }

        private void cbShowTab2_CheckedChanged(object sender, EventArgs e)
        {
            // The ribbon changes immediately. Closing without OK leaves the tab as toggled while
            // showTab2 stays unsaved.
            Globals.Ribbons.MiriRenRibbon.Melvinia_tab2.Visible = this.cbShowTab2.Checked;
        }

        private void cbRoundCornerShowForm_CheckedChanged(object sender, EventArgs e)
        {
            // The radius box and its unit label apply only when the round-corner dialog option is
            // on.
            this.numRoundCornerRadiumCM.Enabled = this.cbRoundCornerShowForm.Checked;
            this.lbRoundCorner.Enabled = this.cbRoundCornerShowForm.Checked;
        }

        private void cbCustomTab_CheckedChanged(object sender, EventArgs e)
        {
            // The custom text box is disabled by default in the designer and enabled only while
            // this box is checked.
            this.txtCustomTabText.Enabled = this.cbCustomTab.Checked;
        }

        /// <summary>
        /// On a user click, CheckBox updates Checked before Click is raised, so this reads the new
        /// state. Dependent boxes are only disabled, not unchecked, and their checked state is
        /// still saved.
        /// </summary>
        private void cbAllowInternet_Click(object sender, EventArgs e)
        {
            this.cbAutoUpdate.Enabled = this.cbAllowInternet.Checked;
            this.cbJoinUserPlan.Enabled = this.cbAllowInternet.Checked;
        }
        /// <summary>
        /// components owns toolTip1, which is disposed here along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control. The shape and colour groups are invisible and placed
        /// below the 269-pixel client area. Enter activates btnOK through AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpShapeSetting = new System.Windows.Forms.GroupBox();
            this.grpCutPictureOption = new System.Windows.Forms.GroupBox();
            this.radioCutPicture_Delete = new System.Windows.Forms.RadioButton();
            this.radioCutPicture_Hide = new System.Windows.Forms.RadioButton();
            this.grpBreakLineOption = new System.Windows.Forms.GroupBox();
            this.radioBreakLine_Delete = new System.Windows.Forms.RadioButton();
            this.radioBreakLine_Keep = new System.Windows.Forms.RadioButton();
            this.radioBreakLine_Hide = new System.Windows.Forms.RadioButton();
            this.grpColorSetting = new System.Windows.Forms.GroupBox();
            this.grpNewThemeColorOption = new System.Windows.Forms.GroupBox();
            this.radioThemeColor_Delete = new System.Windows.Forms.RadioButton();
            this.radioThemeColor_Keep = new System.Windows.Forms.RadioButton();
            this.btnRecovery = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lbLongImageWidth = new System.Windows.Forms.Label();
            this.numLongImageWidth = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.cbShowTab2 = new System.Windows.Forms.CheckBox();
            this.cbRecordSelectionHistory = new System.Windows.Forms.CheckBox();
            this.cbAlignToHistory = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numAlignDivideCount = new System.Windows.Forms.NumericUpDown();
            this.lblSplitCurveCount = new System.Windows.Forms.Label();
            this.numSplitCurveCount = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.cbSplitCurveShowForm = new System.Windows.Forms.CheckBox();
            this.cbRoundCornerShowForm = new System.Windows.Forms.CheckBox();
            this.numRoundCornerRadiumCM = new System.Windows.Forms.NumericUpDown();
            this.lbRoundCorner = new System.Windows.Forms.Label();
            this.cbAutoUpdate = new System.Windows.Forms.CheckBox();
            this.cbCustomTab = new System.Windows.Forms.CheckBox();
            this.txtCustomTabText = new System.Windows.Forms.TextBox();
            this.cbJoinUserPlan = new System.Windows.Forms.CheckBox();
            this.cbAllowInternet = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbDeleteAfterSketch = new System.Windows.Forms.CheckBox();
            this.grpShapeSetting.SuspendLayout();
            this.grpCutPictureOption.SuspendLayout();
            this.grpBreakLineOption.SuspendLayout();
            this.grpColorSetting.SuspendLayout();
            this.grpNewThemeColorOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLongImageWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAlignDivideCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSplitCurveCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoundCornerRadiumCM)).BeginInit();
            this.SuspendLayout();
            // 
            // grpShapeSetting
            // 
            this.grpShapeSetting.Controls.Add(this.grpCutPictureOption);
            this.grpShapeSetting.Controls.Add(this.grpBreakLineOption);
            this.grpShapeSetting.Location = new System.Drawing.Point(241, 270);
            this.grpShapeSetting.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpShapeSetting.Name = "grpShapeSetting";
            this.grpShapeSetting.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpShapeSetting.Size = new System.Drawing.Size(213, 133);
            this.grpShapeSetting.TabIndex = 5;
            this.grpShapeSetting.TabStop = false;
            this.grpShapeSetting.Text = "形状";
            this.grpShapeSetting.Visible = false;
            // 
            // grpCutPictureOption
            // 
            this.grpCutPictureOption.Controls.Add(this.radioCutPicture_Delete);
            this.grpCutPictureOption.Controls.Add(this.radioCutPicture_Hide);
            this.grpCutPictureOption.ForeColor = System.Drawing.Color.Red;
            this.grpCutPictureOption.Location = new System.Drawing.Point(16, 71);
            this.grpCutPictureOption.Name = "grpCutPictureOption";
            this.grpCutPictureOption.Size = new System.Drawing.Size(185, 47);
            this.grpCutPictureOption.TabIndex = 4;
            this.grpCutPictureOption.TabStop = false;
            this.grpCutPictureOption.Text = "裁图 原图片";
            // 
            // radioCutPicture_Delete
            // 
            this.radioCutPicture_Delete.AutoSize = true;
            this.radioCutPicture_Delete.ForeColor = System.Drawing.Color.Black;
            this.radioCutPicture_Delete.Location = new System.Drawing.Point(59, 25);
            this.radioCutPicture_Delete.Name = "radioCutPicture_Delete";
            this.radioCutPicture_Delete.Size = new System.Drawing.Size(47, 16);
            this.radioCutPicture_Delete.TabIndex = 3;
            this.radioCutPicture_Delete.TabStop = true;
            this.radioCutPicture_Delete.Text = "删除";
            this.radioCutPicture_Delete.UseVisualStyleBackColor = true;
            // 
            // radioCutPicture_Hide
            // 
            this.radioCutPicture_Hide.AutoSize = true;
            this.radioCutPicture_Hide.ForeColor = System.Drawing.Color.Black;
            this.radioCutPicture_Hide.Location = new System.Drawing.Point(6, 25);
            this.radioCutPicture_Hide.Name = "radioCutPicture_Hide";
            this.radioCutPicture_Hide.Size = new System.Drawing.Size(47, 16);
            this.radioCutPicture_Hide.TabIndex = 2;
            this.radioCutPicture_Hide.TabStop = true;
            this.radioCutPicture_Hide.Text = "隐藏";
            this.radioCutPicture_Hide.UseVisualStyleBackColor = true;
            // 
            // grpBreakLineOption
            // 
            this.grpBreakLineOption.Controls.Add(this.radioBreakLine_Delete);
            this.grpBreakLineOption.Controls.Add(this.radioBreakLine_Keep);
            this.grpBreakLineOption.Controls.Add(this.radioBreakLine_Hide);
            this.grpBreakLineOption.ForeColor = System.Drawing.Color.Red;
            this.grpBreakLineOption.Location = new System.Drawing.Point(16, 21);
            this.grpBreakLineOption.Name = "grpBreakLineOption";
            this.grpBreakLineOption.Size = new System.Drawing.Size(185, 44);
            this.grpBreakLineOption.TabIndex = 5;
            this.grpBreakLineOption.TabStop = false;
            this.grpBreakLineOption.Text = "线条分段 原形状";
            // 
            // radioBreakLine_Delete
            // 
            this.radioBreakLine_Delete.AutoSize = true;
            this.radioBreakLine_Delete.ForeColor = System.Drawing.Color.Black;
            this.radioBreakLine_Delete.Location = new System.Drawing.Point(112, 20);
            this.radioBreakLine_Delete.Name = "radioBreakLine_Delete";
            this.radioBreakLine_Delete.Size = new System.Drawing.Size(47, 16);
            this.radioBreakLine_Delete.TabIndex = 3;
            this.radioBreakLine_Delete.TabStop = true;
            this.radioBreakLine_Delete.Text = "删除";
            this.radioBreakLine_Delete.UseVisualStyleBackColor = true;
            // 
            // radioBreakLine_Keep
            // 
            this.radioBreakLine_Keep.AutoSize = true;
            this.radioBreakLine_Keep.ForeColor = System.Drawing.Color.Black;
            this.radioBreakLine_Keep.Location = new System.Drawing.Point(6, 21);
            this.radioBreakLine_Keep.Name = "radioBreakLine_Keep";
            this.radioBreakLine_Keep.Size = new System.Drawing.Size(47, 16);
            this.radioBreakLine_Keep.TabIndex = 2;
            this.radioBreakLine_Keep.TabStop = true;
            this.radioBreakLine_Keep.Text = "显示";
            this.radioBreakLine_Keep.UseVisualStyleBackColor = true;
            // 
            // radioBreakLine_Hide
            // 
            this.radioBreakLine_Hide.AutoSize = true;
            this.radioBreakLine_Hide.ForeColor = System.Drawing.Color.Black;
            this.radioBreakLine_Hide.Location = new System.Drawing.Point(59, 20);
            this.radioBreakLine_Hide.Name = "radioBreakLine_Hide";
            this.radioBreakLine_Hide.Size = new System.Drawing.Size(47, 16);
            this.radioBreakLine_Hide.TabIndex = 2;
            this.radioBreakLine_Hide.TabStop = true;
            this.radioBreakLine_Hide.Text = "隐藏";
            this.radioBreakLine_Hide.UseVisualStyleBackColor = true;
            // 
            // grpColorSetting
            // 
            this.grpColorSetting.Controls.Add(this.grpNewThemeColorOption);
            this.grpColorSetting.Location = new System.Drawing.Point(23, 270);
            this.grpColorSetting.Name = "grpColorSetting";
            this.grpColorSetting.Size = new System.Drawing.Size(212, 107);
            this.grpColorSetting.TabIndex = 7;
            this.grpColorSetting.TabStop = false;
            this.grpColorSetting.Text = "颜色";
            this.grpColorSetting.Visible = false;
            // 
            // grpNewThemeColorOption
            // 
            this.grpNewThemeColorOption.Controls.Add(this.radioThemeColor_Delete);
            this.grpNewThemeColorOption.Controls.Add(this.radioThemeColor_Keep);
            this.grpNewThemeColorOption.ForeColor = System.Drawing.Color.Red;
            this.grpNewThemeColorOption.Location = new System.Drawing.Point(16, 20);
            this.grpNewThemeColorOption.Name = "grpNewThemeColorOption";
            this.grpNewThemeColorOption.Size = new System.Drawing.Size(173, 73);
            this.grpNewThemeColorOption.TabIndex = 0;
            this.grpNewThemeColorOption.TabStop = false;
            this.grpNewThemeColorOption.Text = "新建主题色";
            // 
            // radioThemeColor_Delete
            // 
            this.radioThemeColor_Delete.AutoSize = true;
            this.radioThemeColor_Delete.ForeColor = System.Drawing.Color.Black;
            this.radioThemeColor_Delete.Location = new System.Drawing.Point(13, 43);
            this.radioThemeColor_Delete.Name = "radioThemeColor_Delete";
            this.radioThemeColor_Delete.Size = new System.Drawing.Size(131, 16);
            this.radioThemeColor_Delete.TabIndex = 0;
            this.radioThemeColor_Delete.TabStop = true;
            this.radioThemeColor_Delete.Text = "修改当前主题色文件";
            this.radioThemeColor_Delete.UseVisualStyleBackColor = true;
            // 
            // radioThemeColor_Keep
            // 
            this.radioThemeColor_Keep.AutoSize = true;
            this.radioThemeColor_Keep.ForeColor = System.Drawing.Color.Black;
            this.radioThemeColor_Keep.Location = new System.Drawing.Point(13, 21);
            this.radioThemeColor_Keep.Name = "radioThemeColor_Keep";
            this.radioThemeColor_Keep.Size = new System.Drawing.Size(131, 16);
            this.radioThemeColor_Keep.TabIndex = 0;
            this.radioThemeColor_Keep.TabStop = true;
            this.radioThemeColor_Keep.Text = "新建一个主题色文件";
            this.radioThemeColor_Keep.UseVisualStyleBackColor = true;
            // 
            // btnRecovery
            // 
            this.btnRecovery.Location = new System.Drawing.Point(253, 429);
            this.btnRecovery.Name = "btnRecovery";
            this.btnRecovery.Size = new System.Drawing.Size(94, 33);
            this.btnRecovery.TabIndex = 8;
            this.btnRecovery.Text = "还原配置文件";
            this.btnRecovery.UseVisualStyleBackColor = true;
            this.btnRecovery.Click += new System.EventHandler(this.btnRecovery_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(353, 429);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(94, 33);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "备份配置文件";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lbLongImageWidth
            // 
            this.lbLongImageWidth.AutoSize = true;
            this.lbLongImageWidth.Location = new System.Drawing.Point(10, 47);
            this.lbLongImageWidth.Name = "lbLongImageWidth";
            this.lbLongImageWidth.Size = new System.Drawing.Size(101, 12);
            this.lbLongImageWidth.TabIndex = 11;
            this.lbLongImageWidth.Text = "一键长图的宽为：";
            // 
            // numLongImageWidth
            // 
            this.numLongImageWidth.Location = new System.Drawing.Point(117, 43);
            this.numLongImageWidth.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numLongImageWidth.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numLongImageWidth.Name = "numLongImageWidth";
            this.numLongImageWidth.Size = new System.Drawing.Size(74, 21);
            this.numLongImageWidth.TabIndex = 12;
            this.numLongImageWidth.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(197, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "px";
            // 
            // cbShowTab2
            // 
            this.cbShowTab2.AutoSize = true;
            this.cbShowTab2.Location = new System.Drawing.Point(12, 23);
            this.cbShowTab2.Name = "cbShowTab2";
            this.cbShowTab2.Size = new System.Drawing.Size(108, 16);
            this.cbShowTab2.TabIndex = 13;
            this.cbShowTab2.Text = "显示隐藏选项卡";
            this.cbShowTab2.UseVisualStyleBackColor = true;
            this.cbShowTab2.CheckedChanged += new System.EventHandler(this.cbShowTab2_CheckedChanged);
            // 
            // cbRecordSelectionHistory
            // 
            this.cbRecordSelectionHistory.AutoSize = true;
            this.cbRecordSelectionHistory.Location = new System.Drawing.Point(12, 71);
            this.cbRecordSelectionHistory.Name = "cbRecordSelectionHistory";
            this.cbRecordSelectionHistory.Size = new System.Drawing.Size(156, 16);
            this.cbRecordSelectionHistory.TabIndex = 14;
            this.cbRecordSelectionHistory.Text = "记录选择形状的历史记录";
            this.cbRecordSelectionHistory.UseVisualStyleBackColor = true;
            // 
            // cbAlignToHistory
            // 
            this.cbAlignToHistory.AutoSize = true;
            this.cbAlignToHistory.Location = new System.Drawing.Point(42, 96);
            this.cbAlignToHistory.Name = "cbAlignToHistory";
            this.cbAlignToHistory.Size = new System.Drawing.Size(138, 16);
            this.cbAlignToHistory.TabIndex = 15;
            this.cbAlignToHistory.Text = "高级对齐 对齐到历史";
            this.cbAlignToHistory.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(131, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "等分对齐 均等分数量：";
            // 
            // numAlignDivideCount
            // 
            this.numAlignDivideCount.Location = new System.Drawing.Point(141, 118);
            this.numAlignDivideCount.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numAlignDivideCount.Name = "numAlignDivideCount";
            this.numAlignDivideCount.Size = new System.Drawing.Size(67, 21);
            this.numAlignDivideCount.TabIndex = 19;
            this.numAlignDivideCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblSplitCurveCount
            // 
            this.lblSplitCurveCount.AutoSize = true;
            this.lblSplitCurveCount.Location = new System.Drawing.Point(40, 169);
            this.lblSplitCurveCount.Name = "lblSplitCurveCount";
            this.lblSplitCurveCount.Size = new System.Drawing.Size(113, 12);
            this.lblSplitCurveCount.TabIndex = 20;
            this.lblSplitCurveCount.Text = "线条等分时的数量：";
            // 
            // numSplitCurveCount
            // 
            this.numSplitCurveCount.Location = new System.Drawing.Point(159, 167);
            this.numSplitCurveCount.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numSplitCurveCount.Name = "numSplitCurveCount";
            this.numSplitCurveCount.Size = new System.Drawing.Size(49, 21);
            this.numSplitCurveCount.TabIndex = 21;
            this.numSplitCurveCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(337, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(101, 36);
            this.btnOK.TabIndex = 22;
            this.btnOK.Text = "保存并退出";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbSplitCurveShowForm
            // 
            this.cbSplitCurveShowForm.AutoSize = true;
            this.cbSplitCurveShowForm.Location = new System.Drawing.Point(12, 145);
            this.cbSplitCurveShowForm.Name = "cbSplitCurveShowForm";
            this.cbSplitCurveShowForm.Size = new System.Drawing.Size(132, 16);
            this.cbSplitCurveShowForm.TabIndex = 23;
            this.cbSplitCurveShowForm.Text = "线条等分弹出对话框";
            this.cbSplitCurveShowForm.UseVisualStyleBackColor = true;
            // 
            // cbRoundCornerShowForm
            // 
            this.cbRoundCornerShowForm.AutoSize = true;
            this.cbRoundCornerShowForm.Location = new System.Drawing.Point(257, 23);
            this.cbRoundCornerShowForm.Name = "cbRoundCornerShowForm";
            this.cbRoundCornerShowForm.Size = new System.Drawing.Size(180, 16);
            this.cbRoundCornerShowForm.TabIndex = 24;
            this.cbRoundCornerShowForm.Text = "使用圆角化功能时出现对话框";
            this.cbRoundCornerShowForm.UseVisualStyleBackColor = true;
            this.cbRoundCornerShowForm.CheckedChanged += new System.EventHandler(this.cbRoundCornerShowForm_CheckedChanged);
            // 
            // numRoundCornerRadiumCM
            // 
            this.numRoundCornerRadiumCM.DecimalPlaces = 2;
            this.numRoundCornerRadiumCM.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numRoundCornerRadiumCM.Location = new System.Drawing.Point(288, 43);
            this.numRoundCornerRadiumCM.Name = "numRoundCornerRadiumCM";
            this.numRoundCornerRadiumCM.Size = new System.Drawing.Size(85, 21);
            this.numRoundCornerRadiumCM.TabIndex = 25;
            // 
            // lbRoundCorner
            // 
            this.lbRoundCorner.AutoSize = true;
            this.lbRoundCorner.Location = new System.Drawing.Point(380, 46);
            this.lbRoundCorner.Name = "lbRoundCorner";
            this.lbRoundCorner.Size = new System.Drawing.Size(29, 12);
            this.lbRoundCorner.TabIndex = 26;
            this.lbRoundCorner.Text = "厘米";
            // 
            // cbAutoUpdate
            // 
            this.cbAutoUpdate.AutoSize = true;
            this.cbAutoUpdate.Location = new System.Drawing.Point(281, 137);
            this.cbAutoUpdate.Name = "cbAutoUpdate";
            this.cbAutoUpdate.Size = new System.Drawing.Size(108, 16);
            this.cbAutoUpdate.TabIndex = 27;
            this.cbAutoUpdate.Text = "自动升级本插件";
            this.cbAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // cbCustomTab
            // 
            this.cbCustomTab.AutoSize = true;
            this.cbCustomTab.Location = new System.Drawing.Point(257, 70);
            this.cbCustomTab.Name = "cbCustomTab";
            this.cbCustomTab.Size = new System.Drawing.Size(144, 16);
            this.cbCustomTab.TabIndex = 28;
            this.cbCustomTab.Text = "自定义选项卡菜单文本";
            this.cbCustomTab.UseVisualStyleBackColor = true;
            this.cbCustomTab.CheckedChanged += new System.EventHandler(this.cbCustomTab_CheckedChanged);
            // 
            // txtCustomTabText
            // 
            this.txtCustomTabText.Enabled = false;
            this.txtCustomTabText.Location = new System.Drawing.Point(287, 86);
            this.txtCustomTabText.Name = "txtCustomTabText";
            this.txtCustomTabText.Size = new System.Drawing.Size(151, 21);
            this.txtCustomTabText.TabIndex = 29;
            // 
            // cbJoinUserPlan
            // 
            this.cbJoinUserPlan.AutoSize = true;
            this.cbJoinUserPlan.Location = new System.Drawing.Point(281, 159);
            this.cbJoinUserPlan.Name = "cbJoinUserPlan";
            this.cbJoinUserPlan.Size = new System.Drawing.Size(120, 16);
            this.cbJoinUserPlan.TabIndex = 30;
            this.cbJoinUserPlan.Text = "加入用户体验计划";
            this.toolTip1.SetToolTip(this.cbJoinUserPlan, "加入用户体验计划，帮助开发者更好地优化代码");
            this.cbJoinUserPlan.UseVisualStyleBackColor = true;
            // 
            // cbAllowInternet
            // 
            this.cbAllowInternet.AutoSize = true;
            this.cbAllowInternet.Location = new System.Drawing.Point(257, 115);
            this.cbAllowInternet.Name = "cbAllowInternet";
            this.cbAllowInternet.Size = new System.Drawing.Size(96, 16);
            this.cbAllowInternet.TabIndex = 31;
            this.cbAllowInternet.Text = "允许插件联网";
            this.cbAllowInternet.UseVisualStyleBackColor = true;
            this.cbAllowInternet.Click += new System.EventHandler(this.cbAllowInternet_Click);
            // 
            // cbDeleteAfterSketch
            // 
            this.cbDeleteAfterSketch.AutoSize = true;
            this.cbDeleteAfterSketch.Location = new System.Drawing.Point(12, 200);
            this.cbDeleteAfterSketch.Name = "cbDeleteAfterSketch";
            this.cbDeleteAfterSketch.Size = new System.Drawing.Size(168, 16);
            this.cbDeleteAfterSketch.TabIndex = 32;
            this.cbDeleteAfterSketch.Text = "线条扩展后删除原来的形状";
            this.cbDeleteAfterSketch.UseVisualStyleBackColor = true;
            // 
            // MiriRen_ConfigForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 269);
            this.Controls.Add(this.cbDeleteAfterSketch);
            this.Controls.Add(this.cbAllowInternet);
            this.Controls.Add(this.grpShapeSetting);
            this.Controls.Add(this.txtCustomTabText);
            this.Controls.Add(this.cbCustomTab);
            this.Controls.Add(this.cbAutoUpdate);
            this.Controls.Add(this.lbRoundCorner);
            this.Controls.Add(this.numRoundCornerRadiumCM);
            this.Controls.Add(this.cbRoundCornerShowForm);
            this.Controls.Add(this.cbSplitCurveShowForm);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numSplitCurveCount);
            this.Controls.Add(this.lblSplitCurveCount);
            this.Controls.Add(this.numAlignDivideCount);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbAlignToHistory);
            this.Controls.Add(this.cbRecordSelectionHistory);
            this.Controls.Add(this.cbShowTab2);
            this.Controls.Add(this.numLongImageWidth);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbLongImageWidth);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnRecovery);
            this.Controls.Add(this.grpColorSetting);
            this.Controls.Add(this.cbJoinUserPlan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MiriRen_ConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选项";
            this.Load += new System.EventHandler(this.MiriRen_ConfigForm_Load);
            this.grpShapeSetting.ResumeLayout(false);
            this.grpCutPictureOption.ResumeLayout(false);
            this.grpCutPictureOption.PerformLayout();
            this.grpBreakLineOption.ResumeLayout(false);
            this.grpBreakLineOption.PerformLayout();
            this.grpColorSetting.ResumeLayout(false);
            this.grpNewThemeColorOption.ResumeLayout(false);
            this.grpNewThemeColorOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLongImageWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAlignDivideCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSplitCurveCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoundCornerRadiumCM)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
