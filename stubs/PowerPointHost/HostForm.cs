// Host example (stand-in for PowerPoint's window): the add-in's ribbons drawn as plain WinForms controls,
// and the current slide's shapes as a multi-select list whose selection is PowerPoint's selection.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using PowerPointStandIn;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace PowerPointHost
{
    /// <summary>
    /// Draws the add-in's ribbons as WinForms tabs, group boxes and text buttons, and lists the
    /// current slide's shapes, keeping that list's selection and PowerPoint's selection in step.
    /// Ribbon components report changes through PropertyChanged, and each change is moved onto the
    /// window's thread. A change to a tab, or to a group's Items, rebuilds the whole ribbon once;
    /// any other change only lays out that group again. Each user action goes through Run, which
    /// raises the ribbon event, shows what it throws, and then reads the slide anew.
    /// </summary>
    internal class HostForm : Form
    {
        private const int RowHeight = 25, RowsPerColumn = 3;

        private readonly PpApplication app;
        private readonly RibbonBase[] ribbons;
        private readonly TabControl ribbonTabs = new TabControl { Dock = DockStyle.Top, Height = 160 };
        private readonly ListBox shapeList = new ListBox
        {
            Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, IntegralHeight = false,
            Font = new Font(FontFamily.GenericMonospace, 9f),
        };
        private readonly NumericUpDown slidePicker = new NumericUpDown { Minimum = 1, Width = 60, Location = new Point(50, 5) };
        private readonly Label slideLabel = new Label { Text = "Slide", AutoSize = true, Location = new Point(8, 8) };
        private readonly Label status = new Label { AutoSize = true, Location = new Point(240, 8) };
        private readonly List<string> shapeNames = new List<string>();
        private readonly List<Tuple<RibbonComponent, PropertyChangedEventHandler>> watched = new List<Tuple<RibbonComponent, PropertyChangedEventHandler>>();
        private ContextMenuStrip openMenu;
        private bool syncing, rebuildPosted;
        private readonly int uiThreadId = Thread.CurrentThread.ManagedThreadId;
        private readonly List<Action> beforeHandle = new List<Action>();   // worker changes made before the window had a handle

        public HostForm(PpApplication app, RibbonBase[] ribbons)
        {
            this.app = app;
            this.ribbons = ribbons;
            Text = "PowerPoint (stand-in) - MiriRen";
            Size = new Size(1100, 700);

            var bar = new Panel { Dock = DockStyle.Top, Height = 32 };
            var refresh = new Button { Text = "Refresh", Location = new Point(125, 4), Size = new Size(100, 24) };
            refresh.Click += (s, e) => RefreshShapes();
            bar.Controls.AddRange(new Control[] { slideLabel, slidePicker, refresh, status });
            Controls.Add(shapeList);    // docked last: fills what the bar and the ribbon leave
            Controls.Add(bar);
            Controls.Add(ribbonTabs);   // docked first: on top

            slidePicker.ValueChanged += (s, e) =>
            {
                if (syncing) return;
                app.ActiveWindow.View.GotoSlide((int)slidePicker.Value);
                RefreshShapes();
            };
            shapeList.SelectedIndexChanged += (s, e) =>
            {
                if (syncing) return;
                app.Select(shapeList.SelectedIndices.Cast<int>().Select(i => shapeNames[i]).ToArray());
            };
            app.WindowSelectionChange += sel => OnUiThread(SyncSelection);
            BuildRibbon();
            RefreshShapes();
        }

        // ---- the ribbon ----

        private void BuildRibbon()
        {
            rebuildPosted = false;
            foreach (var w in watched) w.Item1.PropertyChanged -= w.Item2;
            watched.Clear();
            int selected = ribbonTabs.SelectedIndex;
            foreach (TabPage old in ribbonTabs.TabPages.Cast<TabPage>().ToList()) old.Dispose();
            ribbonTabs.TabPages.Clear();

            foreach (RibbonTab tab in ribbons.SelectMany(r => r.Tabs))
            {
                Watch(tab, name => { if (name != nameof(RibbonComponent.Tag)) OnUiThread(RebuildLater); });
                if (!tab.Visible) continue;
                var page = new TabPage(Caption(tab));
                var row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                // Group Position is not read here: groups stand in the tab's Groups order, whereas
                // Office places a group that has a Position next to the built-in group it names.
                foreach (RibbonGroup group in tab.Groups) row.Controls.Add(BuildGroup(group));
                page.Controls.Add(row);
                ribbonTabs.TabPages.Add(page);
            }
            // Office shows no tab when an add-in has no visible tab; this host adds a placeholder
            // page instead.
            if (ribbonTabs.TabPages.Count == 0) ribbonTabs.TabPages.Add(new TabPage("(the add-in shows no ribbon)"));
            if (selected >= 0 && selected < ribbonTabs.TabPages.Count) ribbonTabs.SelectedIndex = selected;
        }

        /// <summary>A group: a captioned box whose controls stand in columns of three, a separator
        /// starting a new column, and the dialog launcher (↘) in the last column.</summary>
        private Control BuildGroup(RibbonGroup group)
        {
            var box = new GroupBox();
            var views = new List<Tuple<RibbonControl, Control, Action>>();
            foreach (RibbonControl item in group.Items)
            {
                Tuple<Control, Action> view = BuildControl(item);
                views.Add(Tuple.Create(item, view?.Item1, view?.Item2));
                if (view != null) box.Controls.Add(view.Item1);
            }
            Button launcher = null;
            if (group.DialogLauncher != null)
            {
                launcher = new Button { Text = "↘", Size = new Size(24, 22) };
                launcher.Click += (s, e) => Run(group.PerformDialogLauncherClick);
                box.Controls.Add(launcher);
            }

            Action layout = () =>
            {
                box.Text = Caption(group);
                box.Visible = group.Visible;
                int x = 8, y = 20, column = 0, rows = 0;
                foreach (var v in views)
                {
                    RibbonControl item = v.Item1;
                    Control control = v.Item2;
                    if (item is RibbonSeparator && rows > 0 || rows == RowsPerColumn)
                    {
                        x += column + 6; y = 20; column = 0; rows = 0;
                    }
                    if (control == null) continue;
                    v.Item3();
                    control.Enabled = item.Enabled;
                    control.Visible = item.Visible;
                    if (!item.Visible) continue;
                    control.Location = new Point(x, y);
                    column = Math.Max(column, control.Width);
                    y += RowHeight; rows++;
                }
                if (launcher != null)
                {
                    launcher.Enabled = group.DialogLauncher.Enabled;
                    launcher.Location = new Point(x + column + 4, 20 + RowHeight * (RowsPerColumn - 1));
                    column += launcher.Width + 4;
                }
                box.Size = new Size(Math.Max(x + column + 8, TextRenderer.MeasureText(box.Text, box.Font).Width + 20),
                    20 + RowHeight * RowsPerColumn + 6);
            };
            Watch(group, name => OnUiThread(name == nameof(RibbonGroup.Items) ? (Action)RebuildLater : layout));
            if (group.DialogLauncher != null) Watch(group.DialogLauncher, name => OnUiThread(layout));
            foreach (var v in views) Watch(v.Item1, name => OnUiThread(layout));
            layout();
            return box;
        }

        /// <summary>A control and the action that brings it up to date with the ribbon control.</summary>
        private Tuple<Control, Action> BuildControl(RibbonControl item)
        {
            switch (item)
            {
                case RibbonButton b:
                {
                    var v = new Button();
                    v.Click += (s, e) => Run(b.PerformClick);
                    // Only the caption is drawn. Image, OfficeImageId, ShowImage, ShowLabel,
                    // ControlSize, ScreenTip and SuperTip are ignored, unlike Office, which shows
                    // a button's image, its large size and its tips.
                    return Tuple.Create<Control, Action>(v, () => Fit(v, Caption(b), 16));
                }
                case RibbonSplitButton sb:
                {
                    // One button: its right end (▾) opens the drop-down, the rest clicks.
                    var v = new Button();
                    v.Click += (s, e) =>
                    {
                        // Office draws a split button's arrow as a part of its own; here, a click
                        // within 20 pixels of the button's right edge opens the drop-down, and any
                        // other click raises Click.
                        if (v.PointToClient(Cursor.Position).X >= v.Width - 20) ShowMenu(v, sb.Items);
                        else Run(sb.PerformClick);
                    };
                    return Tuple.Create<Control, Action>(v, () => Fit(v, Caption(sb) + "  | ▾", 16));
                }
                case RibbonMenu m:
                {
                    var v = new Button();
                    v.Click += (s, e) => ShowMenu(v, m.Items);
                    return Tuple.Create<Control, Action>(v, () => Fit(v, Caption(m) + " ▾", 16));
                }
                case RibbonCheckBox c:
                {
                    var v = new CheckBox { AutoCheck = false };   // the ribbon control toggles, the view follows
                    v.Click += (s, e) => Run(c.PerformClick);
                    return Tuple.Create<Control, Action>(v, () => { Fit(v, Caption(c), 24); v.Checked = c.Checked; });
                }
                case RibbonComboBox cb:
                {
                    var panel = new Panel();
                    var label = new Label();
                    var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
                    panel.Controls.Add(label);
                    panel.Controls.Add(combo);
                    combo.SelectionChangeCommitted += (s, e) => Run(() => cb.PerformTextChanged((string)combo.SelectedItem));
                    combo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Run(() => cb.PerformTextChanged(combo.Text)); };
                    combo.Leave += (s, e) => { if (combo.Text != cb.Text) Run(() => cb.PerformTextChanged(combo.Text)); };
                    return Tuple.Create<Control, Action>(panel, () =>
                    {
                        label.Text = cb.ShowLabel ? Caption(cb) : "";
                        int w = label.Text.Length == 0 ? 0 : TextRenderer.MeasureText(label.Text, label.Font).Width + 4;
                        label.SetBounds(0, 4, w, 18);
                        combo.SetBounds(w, 0, 120, 22);
                        // Only the item labels are listed. Item images and ShowItemImage are
                        // ignored, unlike Office, which shows item images when ShowItemImage is
                        // true.
                        string[] labels = cb.Items.Select(i => i.Label).ToArray();
                        if (!labels.SequenceEqual(combo.Items.Cast<string>()))
                        {
                            combo.Items.Clear();
                            combo.Items.AddRange(labels);
                        }
                        if (!combo.Focused && combo.Text != cb.Text) combo.Text = cb.Text;
                        panel.Size = new Size(w + 120, 23);
                    });
                }
                default:
                    return null;   // RibbonSeparator: a new column
            }
        }

        private static void Fit(Control v, string text, int padding)
        {
            v.Text = text;
            v.Size = new Size(TextRenderer.MeasureText(text, v.Font).Width + padding, 23);
        }

        private void ShowMenu(Control anchor, IEnumerable<RibbonControl> items)
        {
            openMenu?.Dispose();
            openMenu = new ContextMenuStrip();
            openMenu.Items.AddRange(MenuItems(items));
            openMenu.Show(anchor, new Point(0, anchor.Height));
        }

        private ToolStripItem[] MenuItems(IEnumerable<RibbonControl> items)
        {
            return items.Where(i => i.Visible).Select(MenuItem).ToArray();
        }

        private ToolStripItem MenuItem(RibbonControl item)
        {
            if (item is RibbonSeparator) return new ToolStripSeparator();
            var mi = new ToolStripMenuItem(Caption(item)) { Enabled = item.Enabled };
            switch (item)
            {
                case RibbonButton b: mi.Click += (s, e) => Run(b.PerformClick); break;
                case RibbonCheckBox c: mi.Checked = c.Checked; mi.Click += (s, e) => Run(c.PerformClick); break;
                case RibbonSplitButton sb:
                    mi.DropDownItems.AddRange(MenuItems(sb.Items));
                    mi.Click += (s, e) => Run(sb.PerformClick);
                    break;
                case RibbonMenu m: mi.DropDownItems.AddRange(MenuItems(m.Items)); break;
                case RibbonComboBox cb:
                    foreach (RibbonDropDownItem d in cb.Items)
                        mi.DropDownItems.Add(d.Label, null, (s, e) => Run(() => cb.PerformTextChanged(d.Label)));
                    break;
            }
            return mi;
        }

        /// <summary>Raises a ribbon event as Office does, shows what it throws, then shows the slide anew.</summary>
        private void Run(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.ToString(), "Add-in error");
            }
            RefreshShapes();
        }

        private void Watch(RibbonComponent c, Action<string> changed)
        {
            PropertyChangedEventHandler h = (s, e) => changed(e.PropertyName);
            c.PropertyChanged += h;
            watched.Add(Tuple.Create(c, h));
        }

        private void RebuildLater()
        {
            if (rebuildPosted) return;
            rebuildPosted = true;
            OnUiThread(BuildRibbon);
        }

        /// <summary>The add-in changes its ribbon and selection from worker threads too.</summary>
        private void OnUiThread(Action a)
        {
            if (IsDisposed) return;
            if (IsHandleCreated) { BeginInvoke(a); return; }
            // No handle yet (InvokeRequired is then false on every thread): run here only on the
            // window's own thread; a change from a worker (the ribbon's Load work) waits for the handle.
            if (Thread.CurrentThread.ManagedThreadId == uiThreadId) { a(); return; }
            lock (beforeHandle)
            {
                if (IsHandleCreated) BeginInvoke(a);
                else beforeHandle.Add(a);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            lock (beforeHandle)
            {
                foreach (Action a in beforeHandle) BeginInvoke(a);
                beforeHandle.Clear();
            }
        }

        // ---- the slide ----

        private void RefreshShapes()
        {
            syncing = true;
            try
            {
                int count = app.ActivePresentation.Slides.Count;
                PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
                slidePicker.Maximum = Math.Max(1, count);
                slidePicker.Value = slide?.SlideIndex ?? 1;
                slideLabel.Visible = slidePicker.Visible = count > 1;

                var selected = new HashSet<string>(Host.SelectedNames(app));
                shapeList.BeginUpdate();
                shapeList.Items.Clear();
                shapeNames.Clear();
                foreach (PowerPoint.Shape shape in CurrentShapes())
                {
                    shapeNames.Add(shape.Name);
                    int i = shapeList.Items.Add(Host.Describe(shape));
                    if (selected.Contains(shape.Name)) shapeList.SetSelected(i, true);
                }
                shapeList.EndUpdate();
                ShowStatus();
            }
            finally
            {
                syncing = false;
            }
        }

        /// <summary>PowerPoint's selection changed: the list follows (or is read anew if the slide changed).</summary>
        private void SyncSelection()
        {
            var names = CurrentShapes().Select(shape => shape.Name).ToList();
            if (!names.SequenceEqual(shapeNames)) { RefreshShapes(); return; }
            var selected = new HashSet<string>(Host.SelectedNames(app));
            syncing = true;
            try
            {
                for (int i = 0; i < shapeNames.Count; i++)
                    if (shapeList.GetSelected(i) != selected.Contains(shapeNames[i])) shapeList.SetSelected(i, !shapeList.GetSelected(i));
                ShowStatus();
            }
            finally
            {
                syncing = false;
            }
        }

        private IEnumerable<PowerPoint.Shape> CurrentShapes()
        {
            PowerPoint.Slide slide = app.ActiveWindow?.View.Slide;
            return slide == null ? new PowerPoint.Shape[0] : slide.Shapes.Cast<PowerPoint.Shape>();
        }

        private void ShowStatus()
        {
            status.Text = string.Format("Slide {0} of {1}: {2} shapes, {3} selected", slidePicker.Value,
                app.ActivePresentation.Slides.Count, shapeNames.Count, shapeList.SelectedIndices.Count);
        }

        private static string Caption(RibbonComponent c)
        {
            return string.IsNullOrEmpty(c.Label) ? c.Name ?? "" : c.Label;
        }
    }

    /// <summary>What the window and script mode share: the ribbon walk, the selection, a shape's line.</summary>
    internal static class Host
    {
        /// <summary>Every tab, group, dialog launcher and control of the ribbons, menus and split buttons included.</summary>
        public static IEnumerable<RibbonComponent> Components(IEnumerable<RibbonBase> ribbons)
        {
            foreach (RibbonTab tab in ribbons.SelectMany(r => r.Tabs))
            {
                yield return tab;
                foreach (RibbonGroup group in tab.Groups)
                {
                    yield return group;
                    if (group.DialogLauncher != null) yield return group.DialogLauncher;
                    foreach (RibbonControl c in Controls(group.Items)) yield return c;
                }
            }
        }

        private static IEnumerable<RibbonControl> Controls(IEnumerable<RibbonControl> items)
        {
            foreach (RibbonControl c in items)
            {
                yield return c;
                IEnumerable<RibbonControl> inner = (c as RibbonSplitButton)?.Items ?? (c as RibbonMenu)?.Items;
                if (inner != null) foreach (RibbonControl i in Controls(inner)) yield return i;
            }
        }

        public static List<string> SelectedNames(PowerPoint.Application app)
        {
            var names = new List<string>();
            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes || sel.Type == PowerPoint.PpSelectionType.ppSelectionText)
                foreach (PowerPoint.Shape s in sel.ShapeRange) names.Add(s.Name);
            return names;
        }

        /// <summary>One line: name, type, left, top, width, height, rotation, node count.</summary>
        public static string Describe(PowerPoint.Shape s)
        {
            string nodes;
            try { nodes = s.Nodes.Count.ToString(CultureInfo.InvariantCulture); }
            catch (Exception) { nodes = "-"; }
            return string.Format(CultureInfo.InvariantCulture,
                "{0,-24} {1,-16} left={2:0.##} top={3:0.##} width={4:0.##} height={5:0.##} rotation={6:0.##} nodes={7}",
                s.Name, s.Type, s.Left, s.Top, s.Width, s.Height, s.Rotation, nodes);
        }
    }
}
