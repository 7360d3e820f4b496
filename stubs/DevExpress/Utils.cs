// Stand-in for DevExpress WinForms (DevExpress.Utils, .Utils.Menu, .Utils.Drawing, .Utils.Behaviors,
// DevExpress.Images, DevExpress.Export, DevExpress.Data): small working replacement on
// System.Windows.Forms, only the members AkteImporter uses.

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum FormatType
    {
        None,
        Numeric
    }

    /// <summary>Which appearance settings are in force; a plain holder.</summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }

        public bool UseForeColor { get; set; }
    }

    /// <summary>Colours of a control part; a plain holder.</summary>
    public class AppearanceObject
    {
        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>Display or edit format of an editor; a plain holder.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; } = string.Empty;
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
        }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            if (click != null)
            {
                Click += click;
            }
        }

        public string Caption { get; set; }

        public bool Enabled { get; set; } = true;

        public event EventHandler Click;

        /// <summary>Runs the item's Click handlers, as choosing it in the menu does.</summary>
        internal void PerformClick()
        {
            if (Enabled)
            {
                Click?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }

    /// <summary>
    /// A popup menu; shown as a ContextMenuStrip built from the items at the moment it opens, so
    /// that each item's current Caption and Enabled state are used.
    /// </summary>
    public class DXPopupMenu
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        /// <summary>The strip last shown, or null.</summary>
        internal ContextMenuStrip Strip { get; private set; }

        internal void ShowPopup(Control control, Point location)
        {
            Strip?.Dispose();
            Strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                DXMenuItem current = item;
                var menuItem = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled };
                menuItem.Click += (sender, e) => current.PerformClick();
                Strip.Items.Add(menuItem);
            }

            Strip.Show(control, location);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState
    {
        Normal = 0,
        Disabled = 4
    }
}

namespace DevExpress.Utils.Behaviors
{
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager(IContainer container)
        {
            container?.Add(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.Images
{
    /// <summary>Image lookup by resource name; every name yields a blank 16x16 placeholder.</summary>
    public class ImageResourceCache
    {
        public static ImageResourceCache Default { get; } = new ImageResourceCache();

        public Image GetImage(string name)
        {
            return new Bitmap(16, 16);
        }
    }
}

namespace DevExpress.Export
{
    public enum PasteMode
    {
        Default,
        Append
    }
}

namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
