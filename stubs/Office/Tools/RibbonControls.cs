// Stand-in for the VSTO runtime (Microsoft.Office.Tools.Common): the ribbon's tabs, groups and
// controls of Microsoft.Office.Tools.Ribbon, as plain classes.
// Properties are plain public get/set properties named as in VSTO, so
// ComponentResourceManager.ApplyResources can set them from resx keys such as "btnAlignLeft.Label".
// Setting a property raises PropertyChanged (on the setter's thread) so a host can redraw; setting
// a value never raises the control's own events. The events are raised by the host through
// PerformClick / PerformTextChanged / PerformDialogLauncherClick, as Office does when the user acts;
// those methods do not look at Enabled or Visible: a host offers only what Office would offer.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    /// <summary>Base of every ribbon component: tabs, groups, controls, drop-down items, launchers.</summary>
    public abstract class RibbonComponent : INotifyPropertyChanged
    {
        private string name;
        private string label = "";
        private string screenTip;
        private string superTip;
        private string keyTip;
        private object tag;
        private bool enabled = true;
        private bool visible = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get => name; set => Set(ref name, value); }
        public string Label { get => label; set => Set(ref label, value); }
        public string ScreenTip { get => screenTip; set => Set(ref screenTip, value); }
        public string SuperTip { get => superTip; set => Set(ref superTip, value); }
        public string KeyTip { get => keyTip; set => Set(ref keyTip, value); }
        public object Tag { get => tag; set => Set(ref tag, value); }
        public bool Enabled { get => enabled; set => Set(ref enabled, value); }
        public bool Visible { get => visible; set => Set(ref visible, value); }

        /// <summary>The tab, group, split button, menu or combo box holding this component
        /// (null for a tab, and before the component is added anywhere).</summary>
        public RibbonComponent Parent { get; internal set; }

        /// <summary>The ribbon this component is on, once its tab is in RibbonBase.Tabs.</summary>
        public RibbonBase Ribbon => OwnerRibbon ?? Parent?.Ribbon;

        internal RibbonBase OwnerRibbon { get; set; }

        public void SuspendLayout() { }
        public void ResumeLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }

        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            RaisePropertyChanged(propertyName);
        }

        internal void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>Base of the controls a group, split button or menu holds; what handlers get as sender.</summary>
    public abstract class RibbonControl : RibbonComponent
    {
    }

    public class RibbonTab : RibbonComponent
    {
        public RibbonTab()
        {
            Groups = new RibbonCollection<RibbonGroup>(this, null, nameof(Groups));
        }

        /// <summary>The tab's groups in display order (0-based).</summary>
        public IList<RibbonGroup> Groups { get; }
    }

    public class RibbonGroup : RibbonComponent
    {
        private RibbonDialogLauncher dialogLauncher;
        private RibbonPosition position;

        public RibbonGroup()
        {
            Items = new RibbonCollection<RibbonControl>(this, null, nameof(Items));
        }

        /// <summary>The group's controls in display order (0-based).</summary>
        public IList<RibbonControl> Items { get; }

        /// <summary>The small launcher icon in the group's corner; null when the group has none.</summary>
        public RibbonDialogLauncher DialogLauncher
        {
            get => dialogLauncher;
            set
            {
                if (dialogLauncher != null && dialogLauncher != value) dialogLauncher.Parent = null;
                if (value != null) value.Parent = this;
                Set(ref dialogLauncher, value);
            }
        }

        /// <summary>Where the group goes relative to a built-in group; null for the default place.</summary>
        public RibbonPosition Position { get => position; set => Set(ref position, value); }

        public event RibbonControlEventHandler DialogLauncherClick;

        /// <summary>Raises DialogLauncherClick as a click on the group's launcher does
        /// (sender: this group; e.Control: null).</summary>
        public void PerformDialogLauncherClick()
        {
            DialogLauncherClick?.Invoke(this, new RibbonControlEventArgs(null));
        }
    }

    public class RibbonDialogLauncher : RibbonComponent
    {
        private Image image;
        private string officeImageId;

        public Image Image { get => image; set => Set(ref image, value); }
        public string OfficeImageId { get => officeImageId; set => Set(ref officeImageId, value); }
    }

    public class RibbonButton : RibbonControl
    {
        private Image image;
        private string officeImageId;
        private bool showImage;
        private bool showLabel = true;
        private RibbonControlSize controlSize = RibbonControlSize.RibbonControlSizeRegular;
        private string description;

        public Image Image { get => image; set => Set(ref image, value); }
        public string OfficeImageId { get => officeImageId; set => Set(ref officeImageId, value); }
        public bool ShowImage { get => showImage; set => Set(ref showImage, value); }
        public bool ShowLabel { get => showLabel; set => Set(ref showLabel, value); }
        public RibbonControlSize ControlSize { get => controlSize; set => Set(ref controlSize, value); }

        /// <summary>Second line shown under the label when the button sits in a menu with large items.</summary>
        public string Description { get => description; set => Set(ref description, value); }

        public event RibbonControlEventHandler Click;

        /// <summary>Raises Click as a user's click does (sender: this button).</summary>
        public void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    /// <summary>A button with a drop-down list of further controls.</summary>
    public class RibbonSplitButton : RibbonControl
    {
        private Image image;
        private string officeImageId;
        private bool showImage = true;
        private bool showLabel = true;
        private RibbonControlSize controlSize = RibbonControlSize.RibbonControlSizeRegular;
        private RibbonControlSize itemSize = RibbonControlSize.RibbonControlSizeRegular;
        private string description;

        public RibbonSplitButton()
        {
            Items = new RibbonCollection<RibbonControl>(this, null, nameof(Items));
        }

        /// <summary>The drop-down's controls in display order (0-based).</summary>
        public IList<RibbonControl> Items { get; }

        public Image Image { get => image; set => Set(ref image, value); }
        public string OfficeImageId { get => officeImageId; set => Set(ref officeImageId, value); }
        public bool ShowImage { get => showImage; set => Set(ref showImage, value); }
        public bool ShowLabel { get => showLabel; set => Set(ref showLabel, value); }
        public RibbonControlSize ControlSize { get => controlSize; set => Set(ref controlSize, value); }
        public RibbonControlSize ItemSize { get => itemSize; set => Set(ref itemSize, value); }
        public string Description { get => description; set => Set(ref description, value); }

        /// <summary>Raised by a click on the button part (the drop-down's items raise their own).</summary>
        public event RibbonControlEventHandler Click;

        /// <summary>Raises Click as a click on the button part does (sender: this split button).</summary>
        public void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    /// <summary>A drop-down menu of further controls; it raises no event of its own.</summary>
    public class RibbonMenu : RibbonControl
    {
        private Image image;
        private string officeImageId;
        private bool showImage;
        private bool showLabel = true;
        private bool dynamic;
        private RibbonControlSize controlSize = RibbonControlSize.RibbonControlSizeRegular;
        private RibbonControlSize itemSize = RibbonControlSize.RibbonControlSizeRegular;
        private string description;

        public RibbonMenu()
        {
            Items = new RibbonCollection<RibbonControl>(this, null, nameof(Items));
        }

        /// <summary>The menu's controls in display order (0-based).</summary>
        public IList<RibbonControl> Items { get; }

        public Image Image { get => image; set => Set(ref image, value); }
        public string OfficeImageId { get => officeImageId; set => Set(ref officeImageId, value); }
        public bool ShowImage { get => showImage; set => Set(ref showImage, value); }
        public bool ShowLabel { get => showLabel; set => Set(ref showLabel, value); }

        /// <summary>Whether Items may change after the ribbon is loaded.</summary>
        public bool Dynamic { get => dynamic; set => Set(ref dynamic, value); }

        public RibbonControlSize ControlSize { get => controlSize; set => Set(ref controlSize, value); }
        public RibbonControlSize ItemSize { get => itemSize; set => Set(ref itemSize, value); }
        public string Description { get => description; set => Set(ref description, value); }
    }

    /// <summary>An editable text box with a drop-down list of items.</summary>
    public class RibbonComboBox : RibbonControl
    {
        private string text = "";
        private Image image;
        private string officeImageId;
        private bool showImage;
        private bool showLabel = true;
        private bool showItemImage = true;

        public RibbonComboBox()
        {
            Items = new RibbonCollection<RibbonDropDownItem>(this, null, nameof(Items));
        }

        /// <summary>The drop-down's items in display order (0-based).</summary>
        public IList<RibbonDropDownItem> Items { get; }

        /// <summary>The text in the box. Setting it does not raise TextChanged (as in VSTO).</summary>
        public string Text { get => text; set => Set(ref text, value); }

        public Image Image { get => image; set => Set(ref image, value); }
        public string OfficeImageId { get => officeImageId; set => Set(ref officeImageId, value); }
        public bool ShowImage { get => showImage; set => Set(ref showImage, value); }
        public bool ShowLabel { get => showLabel; set => Set(ref showLabel, value); }
        public bool ShowItemImage { get => showItemImage; set => Set(ref showItemImage, value); }

        /// <summary>Raised when the user types a text or picks an item.</summary>
        public event RibbonControlEventHandler TextChanged;

        /// <summary>Raises TextChanged for the current Text (sender: this combo box).</summary>
        public void PerformTextChanged()
        {
            TextChanged?.Invoke(this, new RibbonControlEventArgs(this));
        }

        /// <summary>Puts text in the box and raises TextChanged, as the user's typing or picking does.</summary>
        public void PerformTextChanged(string newText)
        {
            Text = newText;
            PerformTextChanged();
        }
    }

    public class RibbonCheckBox : RibbonControl
    {
        private bool isChecked;
        private string description;

        public bool Checked { get => isChecked; set => Set(ref isChecked, value); }
        public string Description { get => description; set => Set(ref description, value); }

        public event RibbonControlEventHandler Click;

        /// <summary>Toggles Checked, then raises Click, as a user's click does (sender: this check box).</summary>
        public void PerformClick()
        {
            Checked = !Checked;
            Click?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonSeparator : RibbonControl
    {
    }

    /// <summary>An item of a combo box's list.</summary>
    public class RibbonDropDownItem : RibbonComponent
    {
        private Image image;
        private string officeImageId;

        public Image Image { get => image; set => Set(ref image, value); }
        public string OfficeImageId { get => officeImageId; set => Set(ref officeImageId, value); }
    }
}
