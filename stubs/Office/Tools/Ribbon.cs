// Stand-in for the VSTO runtime (Microsoft.Office.Tools.Common): the ribbon's base class, factory,
// positions, collections, event arguments and delegates of Microsoft.Office.Tools.Ribbon.
// It keeps the ribbon as plain objects; nothing is drawn here. A host that draws the ribbon walks
// RibbonBase.Tabs -> RibbonTab.Groups -> RibbonGroup.Items (and the Items of split buttons, menus
// and combo boxes), raises the events through the Perform... / On... methods, and may listen to
// each component's PropertyChanged to redraw what the add-in changes.
// Collections are 0-based IList<T>, as in VSTO.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    /// <summary>Arguments of a control's event (Click, TextChanged, DialogLauncherClick).</summary>
    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control) { Control = control; }

        /// <summary>The control that raised the event; null for a group's DialogLauncherClick
        /// (the group, which is the sender, is not a RibbonControl, as in VSTO).</summary>
        public RibbonControl Control { get; }
    }

    /// <summary>Arguments of RibbonBase.Load.</summary>
    public class RibbonUIEventArgs : EventArgs
    {
    }

    /// <summary>What an add-in hands to the host as a ribbon (AddInBase.CreateRibbonObjects).</summary>
    public interface IRibbonExtension
    {
        string Name { get; }
        string RibbonType { get; }
    }

    /// <summary>Base of the add-in's ribbon class (the designer's partial class derives from it).</summary>
    public class RibbonBase : Component, IRibbonExtension
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            Tabs = new RibbonCollection<RibbonTab>(null, this, null);
        }

        public RibbonFactory Factory { get; }

        /// <summary>The ribbon's tabs in display order.</summary>
        public IList<RibbonTab> Tabs { get; }

        public string Name { get; set; }

        /// <summary>The Office window kinds the ribbon is for, e.g. "Microsoft.PowerPoint.Presentation".</summary>
        public string RibbonType { get; set; }

        public event RibbonUIEventHandler Load;

        /// <summary>Called by the host once the ribbon is shown: raises Load.</summary>
        public void OnLoad()
        {
            Load?.Invoke(this, new RibbonUIEventArgs());
        }

        public void SuspendLayout() { }
        public void ResumeLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    /// <summary>Creates the ribbon's components (VSTO: an interface reached as RibbonBase.Factory).</summary>
    public class RibbonFactory
    {
        public RibbonPositionStatics RibbonPosition { get; } = new RibbonPositionStatics();

        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonSplitButton CreateRibbonSplitButton() { return new RibbonSplitButton(); }
        public RibbonMenu CreateRibbonMenu() { return new RibbonMenu(); }
        public RibbonSeparator CreateRibbonSeparator() { return new RibbonSeparator(); }
        public RibbonComboBox CreateRibbonComboBox() { return new RibbonComboBox(); }
        public RibbonCheckBox CreateRibbonCheckBox() { return new RibbonCheckBox(); }
        public RibbonDropDownItem CreateRibbonDropDownItem() { return new RibbonDropDownItem(); }
        public RibbonDialogLauncher CreateRibbonDialogLauncher() { return new RibbonDialogLauncher(); }
    }

    public enum RibbonPositionType
    {
        Default = 0,
        BeforeOfficeId = 1,
        AfterOfficeId = 2,
    }

    /// <summary>A place relative to a built-in control, group or tab (RibbonGroup.Position).</summary>
    public class RibbonPosition
    {
        public RibbonPosition(RibbonPositionType positionType, string officeId)
        {
            PositionType = positionType;
            OfficeId = officeId;
        }

        public string OfficeId { get; }
        public RibbonPositionType PositionType { get; }

        public override string ToString()
        {
            return PositionType == RibbonPositionType.Default ? "Default" : PositionType + ":" + OfficeId;
        }
    }

    /// <summary>RibbonFactory.RibbonPosition: makes RibbonPosition values.</summary>
    public class RibbonPositionStatics
    {
        public RibbonPosition AfterOfficeId(string officeId)
        {
            return new RibbonPosition(RibbonPositionType.AfterOfficeId, officeId);
        }

        public RibbonPosition BeforeOfficeId(string officeId)
        {
            return new RibbonPosition(RibbonPositionType.BeforeOfficeId, officeId);
        }
    }

    /// <summary>An ordered, 0-based list of components that sets each item's Parent (and the tab's
    /// Ribbon) and tells its owner when it changes.</summary>
    internal sealed class RibbonCollection<T> : Collection<T> where T : RibbonComponent
    {
        private readonly RibbonComponent owner;
        private readonly RibbonBase ribbon;
        private readonly string propertyName;

        internal RibbonCollection(RibbonComponent owner, RibbonBase ribbon, string propertyName)
        {
            this.owner = owner;
            this.ribbon = ribbon;
            this.propertyName = propertyName;
        }

        protected override void InsertItem(int index, T item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            base.InsertItem(index, item);
            Attach(item);
        }

        protected override void SetItem(int index, T item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            Detach(this[index], false);
            base.SetItem(index, item);
            Attach(item);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            Detach(item);
        }

        protected override void ClearItems()
        {
            var items = new List<T>(this);
            base.ClearItems();
            foreach (T item in items) Detach(item, false);
            Changed();
        }

        private void Attach(T item)
        {
            item.Parent = owner;
            item.OwnerRibbon = ribbon;
            Changed();
        }

        private void Detach(T item, bool notify = true)
        {
            item.Parent = null;
            item.OwnerRibbon = null;
            if (notify) Changed();
        }

        private void Changed()
        {
            if (owner != null && propertyName != null) owner.RaisePropertyChanged(propertyName);
        }
    }
}
