/*
 * Shows a modeless dialog launched from a ribbon button and greys out that button until the dialog
 * closes, when the button is re-enabled and focus returns to PowerPoint. ListBoxSeqType pairs a
 * list box row with a shape's position and effect in an animation sequence.
 */
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Windows.Forms;
using System.Diagnostics;
namespace MiriRen._01UI {
    public class ListBoxSeqType {
        /// <summary>
        /// listbox容器的列表索引
        /// </summary>
        public int indexInListBox { get; set; }
        /// <summary>
        /// shape在动画序列中的索引
        /// </summary>
        public int indexInSeq { get; set; }
        /// <summary>
        /// shape在动画序列的动画效果
        /// </summary>
        public Effect effectInSeq { get; set; }
    }
    public partial class BreakLines : Form {
        private RibbonButton _button;
        /// <summary>
        /// The button stays disabled until BreakLines_FormClosing re-enables it, so this must be
        /// the button that opened the form.
        /// </summary>
        public BreakLines(RibbonButton button) {
            InitializeComponent();
            _button = button;
            _button.Enabled = false;
        }
        public static void Open(object sender, RibbonControlEventArgs e) {
            var configForm = new BreakLines(((RibbonButton)sender));
            // Show rather than ShowDialog keeps PowerPoint usable while the dialog is open.
            configForm.Show(MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle));

        }
        private void BreakLines_Load(object sender, EventArgs e) {

        }
        private void BreakLines_FormClosing(object sender, FormClosingEventArgs e) {
            //关闭窗口前
            _button.Enabled = true;
            // Without this, focus can stay off PowerPoint after the dialog closes.
            Globals.ThisAddIn.Application.Activate();//切换到主窗口
        }
    }
}
