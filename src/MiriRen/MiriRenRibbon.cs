/*
 * Ribbon code for a PowerPoint add-in. Loading hands initialization to a background thread: it
 * fills the favourite-font box and the cut counts from saved settings, may hook ribbon buttons so
 * clicks are reported to a web API, and may start an automatic update. The btnUpdate label is
 * shared state between the background updater and its own click handler. Other handlers open
 * forms, launch external links, or move nodes of selected vector shapes onto the first selected
 * shape. RecordSelectionHistory keeps the static AppSelectionShapes and AppLastSelectionShapes
 * lists in step with the current and previous shape selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using MiriRen._03DAL;
using MiriRen._02BLL;
using MiriRen._01UI.MiriRenPages;
using System.Threading;
using System.Diagnostics.Eventing.Reader;
using MiriRen.Properties;
using System.Windows.Forms;
using System.Timers;
using System.Linq;

namespace MiriRen
{
    public partial class MiriRenRibbon : RibbonBase
    {
        PowerPoint.Application app;

        /// <summary>
        /// Load returns quickly by running RibbonLoad on a thread pool thread through BeginInvoke,
        /// so the stopwatch measures only the dispatch, not the initialization itself.
        /// </summary>
        void MiriRenRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            System.Diagnostics.Stopwatch w = new System.Diagnostics.Stopwatch();
            w.Start();
            Action action = RibbonLoad;
            action.BeginInvoke(null, null);
            w.Stop();
            Logger.Instance.Info("初始化用时：" + w.Elapsed);
        }
        /// <summary>
        /// 功能区加载后的初始化（在线程池线程上运行）：取得PowerPoint，加载收藏字体，
        /// 按设置显示第二个选项卡、填入裁切的行数列数、加入用户体验计划、检测新版本。
        /// </summary>
        void RibbonLoad()
        {
            // app is assigned here, so handlers that read app.ActiveWindow, such as
            // button78_Click, depend on this having run first.
            app = Globals.ThisAddIn.Application;
            var setting = MyAssembly.AddinSetting;
            LoadFavFonts();
            Melvinia_tab2.Visible = setting.showTab2;
            // The cut counts saved by cmbRows/cmbColumns_TextChanged are what btnCutPic_Click reads from the boxes.
            cmbRows.Text = setting.cutRowsCount.ToString();
            cmbColumns.Text = setting.cutColumnsCount.ToString();
            // Click reporting and the update check are each gated by their own settings, and the
            // update check also requires allowInternet.
            if (setting.joinUserPlan)
                JoinUserPlan();
            if (setting.autoUpdateAddin && setting.allowInternet)
                DetectNewVersion();
        }
        /// <summary>
        /// Visits every item of every group on every tab from a pool thread and passes each one to
        /// the recursive overload, which adds the reporting handler alongside each control's
        /// existing Click handler.
        /// </summary>
        void JoinUserPlan()
        {
            Action action = () =>
            {
                var ribbon = Globals.Ribbons.MiriRenRibbon;
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    foreach (RibbonGroup group in tab.Groups)
                    {
                        foreach (var item in group.Items)
                        {
                            JoinUserPlan(item);
                        }
                    }
                }
            };
            action.BeginInvoke(null, null);
        }
        /// <summary>
        /// 计算上传插件操作
        /// </summary>
        /// <param name="control"></param>
        void JoinUserPlan(RibbonControl control)
        {
            // A split button is clickable and also holds items, so it gets the handler and is also
            // recursed into; a menu is only recursed into; a plain button is hooked directly;
            // other control types are left untouched.
            if (control is RibbonSplitButton)
            {
                var splitBtn = control as RibbonSplitButton;
                splitBtn.Click += BtnJoinUserPlan;
                foreach (var item in splitBtn.Items)
                {
                    JoinUserPlan(item);
                }
            }
            else if (control is RibbonMenu)
            {
                var menu = control as RibbonMenu;
                foreach (var item in menu.Items)
                {
                    JoinUserPlan(item);
                }
            }
            else if (control is RibbonButton)
            {
                var btn = control as RibbonButton;
                btn.Click += BtnJoinUserPlan;
            }
        }
        /// <summary>
        /// 计算上传插件操作
        /// </summary>
        void BtnJoinUserPlan(object sender, RibbonControlEventArgs e)
        {
            // Reports only for a logged-in user (Uid above zero), sending the clicked control's
            // label as the function name along with the current time.
            if (ApiService.User.Uid > 0)
            {
                string label = "";
                if (sender is RibbonSplitButton)
                {
                    label = (sender as RibbonSplitButton).Label;
                }
                else if (sender is RibbonButton)
                {
                    label = (sender as RibbonButton).Label;
                }
                int uid = ApiService.User.Uid;
                string buttonType = label;
                string time = DateTime.Now.ToStr(":");
                // Failed report calls are counted, and once the count reaches three the condition
                // short-circuits before ApiUsedFunc. For example, after failures 1, 2 and 3 the
                // count is 3, and no further calls are made while the count keeps that value.
                if (errJoinErrorCount < 3 && !ApiService.ApiUsedFunc(uid, buttonType, time))
                    errJoinErrorCount += 1;
            }

        }
        /// <summary>
        /// If every shape in the new selection is already recorded, or the selection starts with
        /// recorded shapes, only the shapes after them are appended. Otherwise the recorded list
        /// moves to AppLastSelectionShapes and the whole selection starts a new list.
        /// </summary>
        public static void RecordSelectionHistory(PowerPoint.Selection sel)
        {
            try
            {
                if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes)        //幻灯片中有选中形状时
                {
                    int tag = 0;
                    // tag stops at the first 1-based index whose shape is not yet recorded.
                    // Example: recorded {A,B} and selection A,B,C give tag 3, which is greater
                    // than the count 2, so only C is appended from index 3. A selection of just C
                    // gives tag 1, which resets the lists.
                    for (tag = 1; tag <= sel.ShapeRange.Count; tag++)
                    {
                        if (!AppSelectionShapes.Contains(sel.ShapeRange[tag]))
                            break;
                    }
                    if (tag > AppSelectionShapes.Count)
                    {
                        sel.ShapeRange.Foreach(s => AppSelectionShapes.Add(s), startIndex: tag);
                    }
                    else
                    {
                        AppLastSelectionShapes.Clear();
                        AppSelectionShapes.ForEach(s => AppLastSelectionShapes.Add(s));
                        AppSelectionShapes.Clear();
                        sel.ShapeRange.Foreach(s => AppSelectionShapes.Add(s), startIndex: 1);
                    }
                }
            }
            catch { AppSelectionShapes.Clear(); AppLastSelectionShapes.Clear(); }
        }
        /// <summary>
        /// Rebuilds the drop-down from FavFontService on each call, clearing it first so repeated
        /// calls do not duplicate entries. If loading throws, the error is logged and the box keeps
        /// whatever items were added before the exception.
        /// </summary>
        public static void LoadFavFonts()
        {
            var cmboxFavFonts = Globals.Ribbons.MiriRenRibbon.cmboxFavFonts;
            cmboxFavFonts.Items.Clear();
            //加载数据
            try
            {
                List<string> favFonts = FavFontService.Default.GetFavFonts();
                foreach (string ff in favFonts)
                {
                    RibbonDropDownItem cmbItem = Globals.Ribbons.MiriRenRibbon.Factory.CreateRibbonDropDownItem();
                    cmbItem.Label = ff;
                    cmboxFavFonts.Items.Add(cmbItem);
                }
            }
            catch (Exception ex) { Logger.Instance.Error(ex.Message + "\r\n" + ex.StackTrace); }
        }

        void LoadIcons()
        {
            var btn = Melvinia_tab1.Groups[1].Items[1] as RibbonButton;
        }

        /// <summary>
        /// Runs on its own thread. When IsNewVersion is false it starts an update, shows btnUpdate
        /// and uses its label as the status that btnUpdate_Click compares against. Exceptions
        /// thrown by the check itself are swallowed.
        /// </summary>
        void DetectNewVersion()
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    if (ApiService.Connected)
                    {
                        if (UpdateService.Default.IsNewVersion == false)
                        {
                            btnUpdate.Label = "正在更新";
                            btnUpdate.Visible = true;
                            UpdateService.Default.UpdateAsnyc(r =>
                                {
                                    btnUpdate.Label = "更新成功";
                                });
                        }
                    }
                }
                catch { }
            });
            thread.Start();
        }

        /// <summary>
        /// Needs both the allowInternet setting and a live connection. It then reuses the one
        /// FrmUpdate instance while it is still open, or creates a new one after it has been
        /// disposed.
        /// </summary>
        private void btnCheckUpdate_Click(object sender, RibbonControlEventArgs e)
        {
            if (MyAssembly.AddinSetting.allowInternet == false)
            {
                MessageBox.Show("请在设置窗体里授予该插件的联网权限");
                return;
            }
            if (!ApiService.Connected)
            {
                MessageBox.Show("未连接到服务器");
                return;
            }
            if (frmUpdate == null || frmUpdate.IsDisposed)
            {
                frmUpdate = new _01UI.MiriRenPages.FrmUpdate();
            }
            frmUpdate.Show();
        }

        /// <summary>
        /// Branches on label text set by the update callbacks. After "更新成功" it asks for a restart
        /// and hides the button; during an update it opens the check-update window; otherwise it
        /// starts a background update.
        /// </summary>
        private void btnUpdate_Click(object sender, RibbonControlEventArgs e)
        {
            if (btnUpdate.Label == "更新成功")
            {
                MessageBox.Show("已经自动更新至最新版本，可以重新启动PowerPoint软件以刷新");
                btnUpdate.Visible = false;
            }
            else if (btnUpdate.Label == "正在更新" || UpdateService.Default.IsUpdating)
            {
                btnCheckUpdate_Click(null, null);
            }
            else
            {
                UpdateService.Default.UpdateAsnyc(r =>
                {
                    btnUpdate.Label = "更新成功\n";
                });
                MessageBox.Show("已在后台进行更新");
            }
        }
        private void splitBtnAbout_Click(object sender, RibbonControlEventArgs e)
        {
            _01UI.FormAbout frm = null;
            if (frm == null || frm.IsDisposed)
            {
                // Shown modally with a fixed title; ribbonBtnAbout_Click instead uses the clicked
                // button's label as the title.
                frm = new _01UI.FormAbout("关于插件");
                frm.ShowDialog();
            }
        }

        private void ribbonBtnAbout_Click(object sender, RibbonControlEventArgs e)
        {
            _01UI.FormAbout frm = null;
            if (frm == null || frm.IsDisposed)
            {
                frm = new _01UI.FormAbout((sender as RibbonButton).Label);
                frm.ShowDialog();
            }

        }

        private void btnWeibo_Click(object sender, RibbonControlEventArgs e)
        {
            Process.Start("http://weibo.com/u/1000000001");
        }

        private void btnQQMe_Click(object sender, RibbonControlEventArgs e)
        {
            Process.Start("tencent://message/?uin=10000001");
        }

        private void btnQQQun_Click(object sender, RibbonControlEventArgs e)
        {
            Process.Start("tencent://groupwpa/?subcmd=all&param=0000000000000000");
        }

        private void btnWebsite_Click(object sender, RibbonControlEventArgs e)
        {
            Process.Start(ApiService.ServerRoot);
        }

        private void button23_Click(object sender, RibbonControlEventArgs e)
        {
            MessageBox.Show("功能未写");
        }

        private void btnFolder_Click(object sender, RibbonControlEventArgs e)
        {
            // Opens Explorer on the folder path returned by MyAssembly.GetFolder.AssFolder().
            var file = MyAssembly.GetFolder.AssFolder();
            Process.Start("explorer.exe", file);
        }

        private void button41_Click(object sender, RibbonControlEventArgs e)
        {
            _01UI.ShapeNodesCountAndMark frm = null;
            if (frm == null || frm.IsDisposed)
            {
                // The same markList field is also handed to ShapeNodesChange in button8_Click.
                frm = new _01UI.ShapeNodesCountAndMark(markList);
                // The non-modal form is owned by PowerPoint's main window, taken from the current
                // process, so it stays in front of that window.
                var wind = MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle);
                frm.Show(wind); button8.Enabled = false;
            }
        }

        private void button8_Click(object sender, RibbonControlEventArgs e)
        {
            _01UI.ShapeNodesChange frm = null;
            if (frm == null || frm.IsDisposed)
            {
                frm = new _01UI.ShapeNodesChange(markList);
                var wind = MyAssembly.OwnerWindow(Process.GetCurrentProcess().MainWindowHandle);
                frm.Show(wind); button8.Enabled = false;
            }
        }

        /// <summary>
        /// Snaps nodes of the second and later selected shapes onto the first one. When
        /// MyMethod.GetMinDistancePoint finds a node on a duplicate of the first shape within 20,
        /// the target node is moved to that node's coordinates.
        /// </summary>
        private void button78_Click(object sender, RibbonControlEventArgs e)
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择对象");
                return;
            }
            if (sel.ShapeRange.Count < 2)
            {
                MessageBox.Show("请至少选择两个对象");
                return;
            }
            var sp1 = sel.ShapeRange[1];
            if (sp1.Type != Office.MsoShapeType.msoAutoShape && sp1.Type != Office.MsoShapeType.msoFreeform)
            {
                MessageBox.Show("选择的第一个形状要是矢量形状");
                return;
            }
            // Working on a copy placed at the original's Left/Top leaves the first shape itself
            // unedited; the copy is deleted once all shapes are processed.
            var spD = sp1.Duplicate()[1];
            spD.Left = sp1.Left; spD.Top = sp1.Top;
            //处理新建形状
            if (spD.Type == Office.MsoShapeType.msoAutoShape)
            {
                // A corner node is inserted after node 1, where it becomes index 2, and is deleted
                // straight away. This step is applied to every AutoShape before its nodes are read
                // or moved.
                spD.Nodes.Insert(1, Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                spD.Nodes.Delete(2);
            }
            // Shapes that are neither AutoShapes nor freeforms are skipped rather than stopping
            // the command.
            for (int sp = 2; sp <= sel.ShapeRange.Count; sp++)
            {
                var sp2 = sel.ShapeRange[sp];
                if (sp2.Type != Office.MsoShapeType.msoAutoShape && sp2.Type != Office.MsoShapeType.msoFreeform)
                    continue;
                //修正任一矢量形状
                if (sp2.Type == Office.MsoShapeType.msoAutoShape)
                {
                    sp2.Nodes.Insert(1, Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    sp2.Nodes.Delete(2);
                }
                // Node indices are 1-based as in the COM collection; x and y come from Points[1,1]
                // and Points[1,2] of the matched node.
                for (int node = 1; node <= sp2.Nodes.Count; node++)
                {
                    var node1 = sp2.Nodes[node];
                    PowerPoint.ShapeNode node2 = node1;
                    if (MyMethod.GetMinDistancePoint(node1, spD, 20d, out node2))
                    {
                        sp2.Nodes.SetPosition(node, node2.Points[1, 1], node2.Points[1, 2]);
                    }
                }
            }
            spD.Delete();
            MessageBox.Show("执行完毕");
        }
    }
}
