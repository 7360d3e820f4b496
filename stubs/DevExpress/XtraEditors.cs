// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): small working replacement on
// System.Windows.Forms, only the members AkteImporter uses. Each editor derives from the nearest
// Windows Forms control; EditValue and EditValueChanged are kept in step with the control's value.
// EditorBinding gives the editors' data bindings the .NET Framework behaviour that Mono's lacks.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum DropDownArrowStyle
    {
        Default,
        Show
    }

    public enum ImageLocation
    {
        Default,
        TopLeft,
        TopCenter,
        MiddleLeft,
        MiddleCenter,
        BeforeText
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            LookAndFeel = new UserLookAndFeel(this);
        }

        public UserLookAndFeel LookAndFeel { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
        }

        public UserLookAndFeel LookAndFeel { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>Image settings of a SimpleButton, applied to the Button's Image and alignment.</summary>
    public class SimpleButtonImageOptions
    {
        private readonly Button owner;
        private ImageLocation location;

        internal SimpleButtonImageOptions(Button owner)
        {
            this.owner = owner;
        }

        public Image Image
        {
            get => owner.Image;
            set => owner.Image = value;
        }

        public ImageLocation Location
        {
            get => location;
            set
            {
                location = value;
                switch (value)
                {
                    case ImageLocation.TopLeft:
                        owner.ImageAlign = ContentAlignment.TopLeft;
                        owner.TextImageRelation = TextImageRelation.Overlay;
                        break;
                    case ImageLocation.TopCenter:
                        owner.ImageAlign = ContentAlignment.TopCenter;
                        owner.TextImageRelation = TextImageRelation.ImageAboveText;
                        break;
                    case ImageLocation.MiddleCenter:
                        owner.ImageAlign = ContentAlignment.MiddleCenter;
                        owner.TextImageRelation = TextImageRelation.Overlay;
                        break;
                    default:
                        owner.ImageAlign = ContentAlignment.MiddleLeft;
                        owner.TextImageRelation = TextImageRelation.ImageBeforeText;
                        break;
                }
            }
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            LookAndFeel = new UserLookAndFeel(this);
            ImageOptions = new SimpleButtonImageOptions(this);
        }

        public UserLookAndFeel LookAndFeel { get; }

        public SimpleButtonImageOptions ImageOptions { get; }
    }

    /// <summary>A button that opens its DropDownControl (a DXPopupMenu) below itself when clicked.</summary>
    public class DropDownButton : SimpleButton
    {
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        public object DropDownControl { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DropDownControl is DXPopupMenu menu)
            {
                menu.ShowPopup(this, new Point(0, Height));
            }
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            AutoSize = true;
        }

        public UserLookAndFeel LookAndFeel { get; }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
        }

        public UserLookAndFeel LookAndFeel { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
        }

        public UserLookAndFeel LookAndFeel { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Makes an editor's data binding to a list (such as a BindingSource) behave as a
    /// formatting-enabled binding does on .NET Framework: an error while a value is pushed into the
    /// editor or pulled into the data source is reported through the binding's BindingComplete event
    /// instead of escaping, and the editor keeps its value; and the value is pushed again when the
    /// list reports a reset or a change of the current item (a BindingList passes on its items'
    /// PropertyChanged so). Mono's Binding differs in three ways: its constructors drop
    /// formattingEnabled, so FormattingEnabled is false and such errors are rethrown (the designer
    /// writes the bindings with formattingEnabled true, so it is set here); the exception of a data
    /// source's property getter escapes even with FormattingEnabled; and Mono's list binding manager
    /// pushes nothing on those list changes. Mono's own pushing is therefore switched off for the
    /// binding (ControlUpdateMode.Never) and done here; pulling stays Mono's.
    /// </summary>
    internal sealed class EditorBinding
    {
        private static readonly MethodInfo OnBindingComplete =
            typeof(Binding).GetMethod("OnBindingComplete", BindingFlags.Instance | BindingFlags.NonPublic);

        private readonly Binding binding;
        private BindingManagerBase manager;

        private EditorBinding(Control editor, Binding binding)
        {
            this.binding = binding;
            binding.ControlUpdateMode = ControlUpdateMode.Never;
            binding.FormattingEnabled = true;
            // Mono finds the binding manager once the editor has a BindingContext, before raising
            // BindingContextChanged.
            editor.BindingContextChanged += (sender, e) => Connect();
            Connect();
        }

        /// <summary>
        /// Takes over the bindings to a list that are added to the editor's DataBindings, unless
        /// their ControlUpdateMode was changed (Mono raises CollectionChanged twice for each Add; the
        /// second time the mode is already Never).
        /// </summary>
        internal static void Attach(Control editor)
        {
            editor.DataBindings.CollectionChanged += (sender, e) =>
            {
                if (e.Action == CollectionChangeAction.Add && e.Element is Binding binding
                    && binding.ControlUpdateMode == ControlUpdateMode.OnPropertyChanged
                    && (binding.DataSource is IList || binding.DataSource is IListSource))
                {
                    new EditorBinding(editor, binding);
                }
            };
        }

        private void Connect()
        {
            if (manager != null || !(binding.BindingManagerBase is CurrencyManager list))
            {
                return;
            }

            manager = list;
            list.PositionChanged += (sender, e) => Push();
            list.CurrentChanged += (sender, e) => Push();
            list.ListChanged += (sender, e) =>
            {
                if (e.ListChangedType == ListChangedType.Reset
                    || (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == list.Position))
                {
                    Push();
                }
            };
            Push();
        }

        /// <summary>Shows the current item's value; only an exception of the getter gets to the catch.</summary>
        private void Push()
        {
            try
            {
                binding.ReadValue();
            }
            catch (Exception exception)
            {
                var args = new BindingCompleteEventArgs(binding, BindingCompleteState.Exception,
                    BindingCompleteContext.ControlUpdate, exception.Message, exception);
                OnBindingComplete.Invoke(binding, new object[] { args });
            }
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit { OwnerEdit = this };
            EditorBinding.Attach(this);
        }

        public RepositoryItemCheckEdit Properties { get; }
    }

    /// <summary>
    /// A text box whose EditValue is the value last set (of any type) or the text the user typed;
    /// Text shows EditValue. EditValueChanged makes "EditValue" usable for data binding.
    /// </summary>
    public class TextEdit : TextBox
    {
        private object editValue;
        private bool syncing;
        private ToolTip toolTip;
        private string toolTipText;

        public TextEdit()
        {
            Properties = CreateProperties();
            Properties.OwnerEdit = this;
            EditorBinding.Attach(this);
        }

        public RepositoryItemTextEdit Properties { get; }

        [Bindable(true)]
        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }

                editValue = value;
                syncing = true;
                try
                {
                    Text = value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
                }
                finally
                {
                    syncing = false;
                }

                OnEditValueChanged(EventArgs.Empty);
            }
        }

        public string ToolTip
        {
            get => toolTipText;
            set
            {
                toolTipText = value;
                if (toolTip == null)
                {
                    toolTip = new ToolTip();
                }

                toolTip.SetToolTip(this, value);
            }
        }

        public event EventHandler EditValueChanged;

        internal virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            EditValueChanged?.Invoke(this, e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            bool changed = false;
            if (!syncing && !Equals(editValue, Text))
            {
                editValue = Text;
                changed = true;
            }

            base.OnTextChanged(e);
            if (changed)
            {
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>A numeric mask lets only digits, a sign and (unless the mask is integral) a decimal separator through.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            MaskProperties mask = Properties.Mask;
            if (mask.MaskType == MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                bool allowed = e.KeyChar == '-' || (!mask.IsIntegral && decimalSeparator.IndexOf(e.KeyChar) >= 0);
                if (!allowed)
                {
                    e.Handled = true;
                    return;
                }
            }

            base.OnKeyPress(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip?.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        internal override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemMemoEdit();
        }
    }

    /// <summary>
    /// A NumericUpDown; Properties.MinValue/MaxValue are its Minimum/Maximum (both 0: no limit) and
    /// IsFloatValue = false keeps Value a whole number.
    /// </summary>
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Properties = new RepositoryItemSpinEdit { OwnerEdit = this };
            ApplyRange();
            EditorBinding.Attach(this);
        }

        public RepositoryItemSpinEdit Properties { get; }

        public object EditValue
        {
            get => Value;
            set
            {
                decimal number = value == null || value is DBNull ? 0m : Convert.ToDecimal(value, CultureInfo.CurrentCulture);
                Value = Math.Max(Minimum, Math.Min(Maximum, number));
            }
        }

        internal void ApplyRange()
        {
            bool unlimited = Properties.MinValue == 0m && Properties.MaxValue == 0m;
            Minimum = unlimited ? decimal.MinValue : Properties.MinValue;
            Maximum = unlimited ? decimal.MaxValue : Math.Max(Properties.MinValue, Properties.MaxValue);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (!Properties.IsFloatValue && Value != decimal.Truncate(Value))
            {
                Value = Math.Max(Minimum, Math.Min(Maximum, Math.Round(Value)));
                return;
            }

            base.OnValueChanged(e);
        }
    }

    /// <summary>
    /// A ComboBox whose EditValue is the selected item, or the value last set when no item equals
    /// it (so EditValue may be set before Properties.Items is filled).
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        private object editValue;
        private bool syncing;
        private string lastText = string.Empty;

        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox { OwnerEdit = this };
            EditorBinding.Attach(this);
        }

        public RepositoryItemComboBox Properties { get; }

        [Bindable(true)]
        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }

                editValue = value;
                ShowEditValue();
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            EditValueChanged?.Invoke(this, e);
        }

        /// <summary>Copies Properties.Items into the list and selects the item equal to EditValue.</summary>
        internal void ItemsChanged()
        {
            syncing = true;
            try
            {
                BeginUpdate();
                Items.Clear();
                foreach (object item in Properties.Items)
                {
                    Items.Add(item);
                }

                EndUpdate();
            }
            finally
            {
                syncing = false;
            }

            ShowEditValue();
        }

        internal void TextEditStyleChanged()
        {
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            ShowEditValue();
        }

        private void ShowEditValue()
        {
            syncing = true;
            try
            {
                int index = -1;
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Equals(Items[i], editValue))
                    {
                        index = i;
                        break;
                    }
                }

                if (SelectedIndex != index)
                {
                    SelectedIndex = index;
                }

                if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    Text = editValue == null ? string.Empty : Convert.ToString(editValue, CultureInfo.CurrentCulture);
                }
            }
            finally
            {
                syncing = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            bool changed = TakeSelection();
            base.OnSelectedIndexChanged(e);
            SelectionTaken(changed);
        }

        /// <summary>Mono raises SelectedValueChanged before SelectedIndexChanged; EditValue is already in step for it.</summary>
        protected override void OnSelectedValueChanged(EventArgs e)
        {
            bool changed = TakeSelection();
            base.OnSelectedValueChanged(e);
            SelectionTaken(changed);
        }

        /// <summary>Makes the selected item EditValue (unless EditValue is being shown); true if it changed.</summary>
        private bool TakeSelection()
        {
            if (syncing)
            {
                return false;
            }

            object value = SelectedIndex >= 0 ? SelectedItem : DropDownStyle == ComboBoxStyle.DropDownList ? null : editValue;
            if (Equals(editValue, value))
            {
                return false;
            }

            editValue = value;
            return true;
        }

        private void SelectionTaken(bool editValueChanged)
        {
            if (Text != lastText)
            {
                // Mono's ComboBox changes Text with the selection without raising TextChanged,
                // which a "Text" data binding needs.
                OnTextChanged(EventArgs.Empty);
            }

            if (editValueChanged)
            {
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            string text = Text;
            if (text == lastText)
            {
                return;
            }

            lastText = text;
            bool changed = false;
            if (!syncing && DropDownStyle != ComboBoxStyle.DropDownList && SelectedIndex < 0 && !Equals(editValue, text))
            {
                editValue = text;
                changed = true;
            }

            base.OnTextChanged(e);
            if (changed)
            {
                OnEditValueChanged(EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A panel of radio buttons, one per Properties.Items entry, stacked top to bottom. EditValue is
    /// the checked item's value; an item is checked when its value equals EditValue (type included).
    /// </summary>
    public class RadioGroup : Panel
    {
        private readonly List<RadioButton> buttons = new List<RadioButton>();
        private object editValue;
        private bool syncing;

        public RadioGroup()
        {
            Properties = new RepositoryItemRadioGroup { OwnerEdit = this };
        }

        public RepositoryItemRadioGroup Properties { get; }

        [Bindable(true)]
        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }

                editValue = value;
                ShowEditValue();
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            EditValueChanged?.Invoke(this, e);
        }

        internal void ItemsChanged()
        {
            SuspendLayout();
            foreach (RadioButton button in buttons)
            {
                Controls.Remove(button);
                button.Dispose();
            }

            buttons.Clear();
            foreach (RadioGroupItem item in Properties.Items)
            {
                var button = new RadioButton { Text = item.Description, Tag = item, AutoCheck = true };
                button.CheckedChanged += Button_CheckedChanged;
                buttons.Add(button);
                Controls.Add(button);
            }

            ResumeLayout(true);
            ShowEditValue();
        }

        private void ShowEditValue()
        {
            syncing = true;
            try
            {
                bool found = false;
                foreach (RadioButton button in buttons)
                {
                    bool match = !found && Equals(((RadioGroupItem)button.Tag).Value, editValue);
                    found |= match;
                    button.Checked = match;
                }
            }
            finally
            {
                syncing = false;
            }
        }

        private void Button_CheckedChanged(object sender, EventArgs e)
        {
            var button = (RadioButton)sender;
            if (syncing || !button.Checked)
            {
                return;
            }

            object value = ((RadioGroupItem)button.Tag).Value;
            if (!Equals(editValue, value))
            {
                editValue = value;
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (buttons.Count == 0)
            {
                return;
            }

            Rectangle area = DisplayRectangle;
            int height = Math.Max(area.Height / buttons.Count, 1);
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].SetBounds(area.X + 2, area.Y + (i * height), Math.Max(area.Width - 4, 1), height);
            }
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption)
        {
            return Show(lookAndFeel, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(lookAndFeel, text, caption, buttons, MessageBoxIcon.None);
        }

        /// <summary>Shows a MessageBox, owned by the form of the look-and-feel's control if it is on screen.</summary>
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Form owner = (lookAndFeel?.Owner as Control)?.FindForm();
            if (owner != null && owner.IsHandleCreated && owner.Visible)
            {
                return MessageBox.Show(owner, text, caption, buttons, icon);
            }

            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>Wraps a FolderBrowserDialog, which is sealed.</summary>
    public class XtraFolderBrowserDialog : Component
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public XtraFolderBrowserDialog(IContainer container)
        {
            container?.Add(this);
        }

        public string SelectedPath
        {
            get => dialog.SelectedPath;
            set => dialog.SelectedPath = value;
        }

        public DialogResult ShowDialog()
        {
            return dialog.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dialog.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
