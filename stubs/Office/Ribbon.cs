// Stand-in for the VSTO ribbon (Microsoft.Office.Tools.Ribbon), which can't be had here. Office
// draws nothing: the controls only hold their state, and the host reads them and raises their
// events as a user's clicks would.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Microsoft.Office.Tools.Ribbon
{
    /// <summary>
    /// Controls are plain objects in nested lists: a ribbon holds tabs, a tab holds groups, and a
    /// group or box holds its items. Each ribbon registers with the factory that built it, so that
    /// GetRibbon can find it by type. The layout calls do nothing, and Load and Click fire only
    /// when the host calls RaiseLoad or PerformClick.
    /// </summary>
    public enum RibbonControlIdType { Custom }

    public enum RibbonBoxStyle { Horizontal, Vertical }

    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs { }

    public class RibbonUIEventArgs : EventArgs { }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
        public string OfficeId { get; set; }
    }

    public abstract class RibbonControl
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    /// <summary>Groups and boxes: controls that hold other controls.</summary>
    public abstract class RibbonContainer : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();

        public void SuspendLayout() { }

        public void ResumeLayout(bool performLayout) { }

        public void PerformLayout() { }
    }

    public class RibbonTab : RibbonControl
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();

        public void SuspendLayout() { }

        public void ResumeLayout(bool performLayout) { }

        public void PerformLayout() { }
    }

    public class RibbonGroup : RibbonContainer { }

    public class RibbonBox : RibbonContainer
    {
        public RibbonBoxStyle BoxStyle { get; set; }
    }

    public class RibbonLabel : RibbonControl { }

    public class RibbonSeparator : RibbonControl { }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;

        /// <summary>Takes the caller's own RibbonControlSize enum.</summary>
        public Enum ControlSize { get; set; }
        public Image Image { get; set; }
        public string OfficeImageId { get; set; }
        public bool ShowImage { get; set; }
        public bool ShowLabel { get; set; } = true;
        public string SuperTip { get; set; }

        public void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs());
    }

    public class RibbonCheckBox : RibbonControl
    {
        public event RibbonControlEventHandler Click;

        public bool Checked { get; set; }

        /// <summary>A click flips the box, then raises Click.</summary>
        public void PerformClick()
        {
            Checked = !Checked;
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonEditBox : RibbonControl
    {
        public string Text { get; set; }
        public int MaxLength { get; set; }
        public string SizeString { get; set; }
        public string OfficeImageId { get; set; }
        public bool ShowImage { get; set; }
    }

    public class RibbonDropDownItem
    {
        public string Label { get; set; }
        public object Tag { get; set; }
    }

    public class RibbonDropDown : RibbonControl
    {
        public List<RibbonDropDownItem> Items { get; } = new List<RibbonDropDownItem>();
        public bool ShowItemImage { get; set; } = true;
        public bool ShowLabel { get; set; } = true;
        public string SizeString { get; set; }

        /// <summary>
        /// The item at SelectedItemIndex, which starts at the first item and stays where it is
        /// when the items change; past the end, the first item; null when there is none.
        /// </summary>
        public int SelectedItemIndex { get; set; }

        public RibbonDropDownItem SelectedItem
        {
            get => SelectedItemIndex < Items.Count ? Items[SelectedItemIndex] : Items.FirstOrDefault();
            set => SelectedItemIndex = Items.IndexOf(value);
        }
    }

    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonBox CreateRibbonBox() => new RibbonBox();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
        public RibbonCheckBox CreateRibbonCheckBox() => new RibbonCheckBox();
        public RibbonEditBox CreateRibbonEditBox() => new RibbonEditBox();
        public RibbonDropDown CreateRibbonDropDown() => new RibbonDropDown();
        public RibbonDropDownItem CreateRibbonDropDownItem() => new RibbonDropDownItem();
        public RibbonLabel CreateRibbonLabel() => new RibbonLabel();
        public RibbonSeparator CreateRibbonSeparator() => new RibbonSeparator();
    }

    public class RibbonBase : Component
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Ribbons.Add(this);
        }

        public event RibbonUIEventHandler Load;

        public RibbonFactory Factory { get; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        public void SuspendLayout() { }

        public void ResumeLayout(bool performLayout) { }

        internal void RaiseLoad() => Load?.Invoke(this, new RibbonUIEventArgs());
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory _factory;

        public RibbonCollectionBase(RibbonFactory factory) { _factory = factory; }

        public T GetRibbon<T>() where T : RibbonBase => _factory.Ribbons.OfType<T>().FirstOrDefault();
    }
}
