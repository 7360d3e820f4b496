// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository, .Controls, .Mask, .ViewInfo,
// .Drawing): small working replacement on System.Windows.Forms, only the members AkteImporter uses.
// The repository items are the editors' Properties objects; settings with a Windows Forms
// counterpart are passed on to the owning control.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public RepositoryItem()
        {
            LookAndFeel = new UserLookAndFeel(this);
        }

        /// <summary>The editor these are the Properties of; null for a grid column's editor.</summary>
        internal Control OwnerEdit { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// These appearance objects are only stored and never passed to the owning control, whereas
        /// DevExpress paints the editor with their colours.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();

        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();

        public UserLookAndFeel LookAndFeel { get; }

        public bool AutoHeight { get; set; } = true;

        public BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                System.Windows.Forms.BorderStyle style = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
                if (OwnerEdit is TextBoxBase textBox)
                {
                    textBox.BorderStyle = style;
                }
                else if (OwnerEdit is Panel panel && value == BorderStyles.NoBorder)
                {
                    panel.BorderStyle = style;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        /// <summary>The check box's text.</summary>
        public string Caption
        {
            // Without an owning editor, as for a grid column's item, a caption that is set is
            // dropped and null is read back, while DevExpress keeps the caption on the item
            // itself.
            get => OwnerEdit?.Text;
            set
            {
                if (OwnerEdit != null)
                {
                    OwnerEdit.Text = value;
                }
            }
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection(() => (OwnerEdit as RadioGroup)?.ItemsChanged());
        }

        public RadioGroupItemCollection Items { get; }

        public bool EnableFocusRect { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;

        public MaskProperties Mask { get; } = new MaskProperties();

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public FormatInfo EditFormat { get; } = new FormatInfo();

        /// <summary>Most characters the user can enter; 0 means no limit.</summary>
        public int MaxLength
        {
            get => maxLength;
            set
            {
                maxLength = value;
                if (OwnerEdit is TextBoxBase textBox)
                {
                    // A MaxLength of 0 becomes 32767 on the Windows Forms text box here, so the
                    // text is capped at that length, whereas DevExpress treats 0 as no limit.
                    textBox.MaxLength = value > 0 ? value : 32767;
                }
            }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars;

        public ScrollBars ScrollBars
        {
            get => scrollBars;
            set
            {
                scrollBars = value;
                if (OwnerEdit is TextBox textBox)
                {
                    textBox.ScrollBars = value;
                }
            }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public BorderStyles ButtonsStyle { get; set; }

        public TextEditStyles TextEditStyle
        {
            get => textEditStyle;
            set
            {
                textEditStyle = value;
                OnTextEditStyleChanged();
            }
        }

        internal virtual void OnTextEditStyleChanged()
        {
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection(() => (OwnerEdit as ComboBoxEdit)?.ItemsChanged());
        }

        public ComboBoxItemCollection Items { get; }

        internal override void OnTextEditStyleChanged()
        {
            (OwnerEdit as ComboBoxEdit)?.TextEditStyleChanged();
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private decimal maxValue;

        public bool IsFloatValue { get; set; } = true;

        /// <summary>
        /// This value is only stored and nothing reads it, so Buffered does not delay
        /// EditValueChanged here as it does in DevExpress.
        /// </summary>
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public decimal MinValue
        {
            get => minValue;
            set
            {
                minValue = value;
                (OwnerEdit as SpinEdit)?.ApplyRange();
            }
        }

        public decimal MaxValue
        {
            get => maxValue;
            set
            {
                maxValue = value;
                (OwnerEdit as SpinEdit)?.ApplyRange();
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder
    }

    public enum ButtonPredefines
    {
        Combo
    }

    public enum EditValueChangedFiringMode
    {
        Default,
        Buffered
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor
    }

    public class EditorButton
    {
        /// <summary>
        /// The kind is ignored and no Kind property is kept, unlike DevExpress's EditorButton.
        /// </summary>
        public EditorButton(ButtonPredefines kind)
        {
        }

        public EditorButton(
            ButtonPredefines kind,
            string caption,
            int width,
            bool enabled,
            bool visible,
            bool isLeft,
            ImageLocation imageLocation,
            Image image,
            KeyShortcut shortcut,
            AppearanceObject appearance,
            AppearanceObject appearanceHovered,
            AppearanceObject appearancePressed,
            AppearanceObject appearanceDisabled,
            string toolTip,
            object tag,
            object superTip,
            bool enableImageTransparency)
            : this(kind)
        {
            // Only the caption, enabled state, side and appearance are kept. Width, visibility,
            // image, shortcut, tooltip, tag and the other arguments are dropped, while DevExpress
            // stores them on the button.
            Caption = caption;
            Enabled = enabled;
            IsLeft = isLeft;
            Appearance = appearance ?? new AppearanceObject();
        }

        public string Caption { get; } = string.Empty;

        public bool Enabled { get; } = true;

        public bool IsLeft { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }
    }

    /// <summary>Items of a ComboBoxEdit; every change is passed on to the editor's list.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        private readonly Action changed;

        internal ComboBoxItemCollection(Action changed)
        {
            this.changed = changed;
        }

        public void AddRange(object[] items)
        {
            foreach (object item in items)
            {
                Items.Add(item);
            }

            changed();
        }

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            changed();
        }

        protected override void SetItem(int index, object item)
        {
            base.SetItem(index, item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; }

        public string Description { get; }
    }

    /// <summary>Items of a RadioGroup; every change rebuilds the group's radio buttons.</summary>
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        private readonly Action changed;

        internal RadioGroupItemCollection(Action changed)
        {
            this.changed = changed;
        }

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
            {
                Items.Add(item);
            }

            changed();
        }

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            changed();
        }

        protected override void SetItem(int index, RadioGroupItem item)
        {
            base.SetItem(index, item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }
    }

    /// <summary>
    /// Raised before an edited grid value is saved. The handler may replace Value; Valid = false
    /// rejects it and keeps the editor open with ErrorText shown.
    /// </summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public bool Valid { get; set; } = true;

        public string ErrorText { get; set; } = string.Empty;
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        Numeric
    }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }

        public string EditMask { get; set; } = string.Empty;

        /// <summary>True for a numeric mask without decimals ("d", "N0", "N00", ...).</summary>
        internal bool IsIntegral
        {
            get
            {
                string mask = EditMask ?? string.Empty;
                if (mask.StartsWith("d", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                return mask.Length > 1 && char.ToUpperInvariant(mask[0]) == 'N' && mask.Substring(1).Trim('0').Length == 0;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Drawing state of one editor button in a grid cell.</summary>
    public class EditorButtonObjectInfoArgs
    {
        internal EditorButtonObjectInfoArgs(EditorButton button)
        {
            Button = button;
            State = button.Enabled ? ObjectState.Normal : ObjectState.Disabled;
            Appearance.BackColor = button.Appearance.BackColor;
            Appearance.ForeColor = button.Appearance.ForeColor;
        }

        internal EditorButton Button { get; }

        public ObjectState State { get; set; }

        /// <summary>Colours the button is drawn with.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Colours of an unstyled button.</summary>
        public AppearanceObject DefaultAppearance { get; } = new AppearanceObject { BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText };
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using DevExpress.XtraEditors.Repository;

    public class BaseEditViewInfo
    {
        internal BaseEditViewInfo()
        {
        }
    }

    public class ButtonEditViewInfo : BaseEditViewInfo
    {
        internal ButtonEditViewInfo(RepositoryItemButtonEdit item)
        {
            foreach (EditorButton button in item.Buttons)
            {
                if (!button.IsLeft)
                {
                    RightButtons.Add(new EditorButtonObjectInfoArgs(button));
                }
            }
        }

        public List<EditorButtonObjectInfoArgs> RightButtons { get; } = new List<EditorButtonObjectInfoArgs>();
    }
}
