// Stand-in for DevExpress.XtraEditors, its Controls and Repository namespaces and
// DevExpress.XtraWaitForm (no registry serves DevExpress): each editor is the plain WinForms
// control of the same kind, and its Properties forward to it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Each editor builds its Properties object around itself, so setters such as ReadOnly,
    /// MaxValue or Items write straight to the WinForms control, while settings with no WinForms
    /// counterpart are only stored. EditValue maps onto the control's Text, Value or Checked.
    /// </summary>
    public enum ButtonPredefines { Combo, Ellipsis, Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, DropDown }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MaskProperties { public string EditMask { get; set; } }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        readonly TextBoxBase owner;
        public RepositoryItemTextEdit(TextBoxBase owner) { this.owner = owner; }
        public bool AllowFocused { get; set; } = true;
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get { return owner.ReadOnly; } set { owner.ReadOnly = value; } }
        public int MaxLength { get { return owner.MaxLength; } set { owner.MaxLength = value; } }
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
        readonly NumericUpDown owner;
        public RepositoryItemSpinEdit(NumericUpDown owner) { this.owner = owner; }
        /// <summary>
        /// Buttons added here are kept but never drawn or clickable, unlike DevExpress, where each
        /// one appears on the editor.
        /// </summary>
        public XtraBars.NotifyingCollection<EditorButton> Buttons { get; } = new XtraBars.NotifyingCollection<EditorButton>(b => { });
        public bool IsFloatValue { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get; set; }
        public decimal MaxValue { get { return owner.Maximum; } set { owner.Maximum = value; } }
        public decimal MinValue { get { return owner.Minimum; } set { owner.Minimum = value; } }
        public bool NullValuePromptShowForEmptyValue { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        readonly ComboBox owner;
        public RepositoryItemComboBox(ComboBox owner) { this.owner = owner; }
        public XtraBars.NotifyingCollection<EditorButton> Buttons { get; } = new XtraBars.NotifyingCollection<EditorButton>(b => { });
        public ComboBox.ObjectCollection Items { get { return owner.Items; } }
        public TextEditStyles TextEditStyle
        {
            get { return owner.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard; }
            set { owner.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        readonly CheckBox owner;
        public RepositoryItemCheckEdit(CheckBox owner) { this.owner = owner; }
        public string Caption { get { return owner.Text; } set { owner.Text = value; } }
        /// <summary>
        /// This index is only stored: check edits that share it do not uncheck one another, as
        /// DevExpress check edits in one radio group do.
        /// </summary>
        public int RadioGroupIndex { get; set; } = -1;
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>Only named by a using alias in the program.</summary>
    public class XtraMessageBoxArgs { }

    public class LabelControl : Label
    {
        /// <summary>Sized to its text, as the label it stands in for is.</summary>
        public LabelControl() { AutoSize = true; Appearance = new AppearanceObject(a => { if (a.Options.UseBackColor) BackColor = a.BackColor; }); }
        public AppearanceObject Appearance { get; }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new RepositoryItemTextEdit(this); }
        public RepositoryItemTextEdit Properties { get; }
        public IDXMenuManager MenuManager { get; set; }
        /// <summary>
        /// Setting null reads back as an empty string, where DevExpress returns null.
        /// </summary>
        public object EditValue { get { return Text; } set { Text = value?.ToString() ?? ""; } }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit() { Properties = new RepositoryItemSpinEdit(this); }
        public RepositoryItemSpinEdit Properties { get; }
        public IDXMenuManager MenuManager { get; set; }

        /// <summary>A value outside MinValue..MaxValue is held at the nearest bound.</summary>
        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Min(Maximum, Math.Max(Minimum, Convert.ToDecimal(value, CultureInfo.InvariantCulture))); }
        }

        /// <summary>Text that is a number sets the value, as typing it does.</summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; decimal d; if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out d)) EditValue = d; }
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }
        public RepositoryItemCheckEdit Properties { get; }
        public IDXMenuManager MenuManager { get; set; }
        public object EditValue { get { return Checked; } set { Checked = value is bool && (bool)value; } }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(this); }
        public RepositoryItemComboBox Properties { get; }
        public IDXMenuManager MenuManager { get; set; }
        public object EditValue { get { return SelectedItem ?? Text; } set { Text = value?.ToString(); } }
    }

    public class SimpleButton : Button
    {
        readonly ToolTip toolTip = new ToolTip();
        string tip;
        public string ToolTip { get { return tip; } set { tip = value; toolTip.SetToolTip(this, value); } }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }

        /// <summary>Labels go under the editors, so a label drawn wider here than designed hides none.</summary>
        public void EndInit()
        {
            foreach (var label in Controls.OfType<LabelControl>().ToList()) label.SendToBack();
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A "working" panel: the caption above the description.</summary>
    public class ProgressPanel : Panel
    {
        readonly Label caption = new Label { Dock = DockStyle.Top, Height = 24 };
        readonly Label description = new Label { Dock = DockStyle.Fill };

        public ProgressPanel()
        {
            Controls.Add(description);
            Controls.Add(caption);
            Appearance = new AppearanceObject(a => { if (a.Options.UseBackColor) BackColor = a.BackColor; });
            AppearanceCaption = new AppearanceObject(a => { if (a.Options.UseFont && a.Font != null) caption.Font = a.Font; });
            AppearanceDescription = new AppearanceObject(a => { if (a.Options.UseFont && a.Font != null) description.Font = a.Font; });
        }

        public AppearanceObject Appearance { get; }
        public AppearanceObject AppearanceCaption { get; }
        public AppearanceObject AppearanceDescription { get; }
        /// <summary>
        /// Neither this thickness nor BorderStyle is applied, and no animated wait indicator is
        /// drawn, unlike the DevExpress panel.
        /// </summary>
        public int BarAnimationElementThickness { get; set; }
        public new BorderStyles BorderStyle { get; set; }
        public string Caption { get { return caption.Text; } set { caption.Text = value; } }
        public string Description { get { return description.Text; } set { description.Text = value; description.Refresh(); } }
    }
}
