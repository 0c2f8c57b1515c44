// Stand-in for DevExpress XtraEditors (not available here): each editor on the nearest System.Windows.Forms control,
// with only the members PDF Super Toolkit calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public class AppearanceOptions { public bool UseFont, UseBackColor, UseForeColor, UseTextOptions; }
    public class TextOptions { public HorzAlignment HAlignment; public VertAlignment VAlignment; public WordWrap WordWrap; public Trimming Trimming; }
    public class AppearanceObject
    {
        public Font Font; public Color BackColor, ForeColor;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider { internal class DXErrorProviderNamespace { } }

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinUp, SpinDown, Search, Clear }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum CheckStyles { Standard, Radio }
    public enum ProgressViewStyle { Broken, Solid }
    public class EditorButton { public EditorButton() { } public EditorButton(ButtonPredefines kind) { Kind = kind; } public ButtonPredefines Kind; }
    public class EditorButtonCollection : List<EditorButton> { public void AddRange(EditorButton[] buttons) { base.AddRange(buttons); } }
    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public object Tag { get; set; }
    }
    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        internal event EventHandler Changed;
        public new void Add(RadioGroupItem item) { base.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
        public int GetItemIndexByValue(object value) => FindIndex(i => Equals(i.Value, value));
        public void AddRange(RadioGroupItem[] items) { base.AddRange(items); Changed?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class MaskProperties { public string EditMask; public bool UseMaskAsDisplayFormat; }
    public class RepositoryItem : Component, ISupportInitialize
    {
        protected internal Control OwnerEdit;
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        /// <summary>
        /// Buttons, Mask, BorderStyle and AutoHeight are stored but never applied to the control,
        /// whereas DevExpress editors draw these buttons and enforce the mask.
        /// </summary>
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public MaskProperties Mask { get; } = new MaskProperties();
        public BorderStyles BorderStyle { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
        public bool Enabled { get => OwnerEdit?.Enabled ?? true; set { if (OwnerEdit != null) OwnerEdit.Enabled = value; } }
        public virtual bool ReadOnly { get; set; }
        public void BeginInit() { }
        /// <summary>
        /// Only a fully opaque Appearance.BackColor is applied, and only at EndInit. Font,
        /// ForeColor and text options are ignored in this stub, while DevExpress editors paint with
        /// all of them.
        /// </summary>
        public void EndInit() { if (OwnerEdit != null && Appearance.Options.UseBackColor && Appearance.BackColor.A == 255) OwnerEdit.BackColor = Appearance.BackColor; }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public override bool ReadOnly { get => (OwnerEdit as TextBoxBase)?.ReadOnly ?? base.ReadOnly; set { if (OwnerEdit is TextBoxBase t) t.ReadOnly = value; else base.ReadOnly = value; } }
        public char PasswordChar { get => (OwnerEdit as TextBox)?.PasswordChar ?? '\0'; set { if (OwnerEdit is TextBox t) t.PasswordChar = value; } }
    }
    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        readonly ComboBox mItemsHolder;
        public RepositoryItemComboBox() : this(new ComboBox()) { }
        internal RepositoryItemComboBox(ComboBox owner) { mItemsHolder = owner; OwnerEdit = owner; }
        public ComboBox.ObjectCollection Items => mItemsHolder.Items;
        public int DropDownRows { get => mItemsHolder.MaxDropDownItems; set => mItemsHolder.MaxDropDownItems = value; }
    }
    public class RepositoryItemSpinEdit : RepositoryItemTextEdit
    {
        public decimal MinValue { get => ((NumericUpDown)OwnerEdit).Minimum; set => ((NumericUpDown)OwnerEdit).Minimum = value; }
        /// <summary>
        /// A MaxValue of 0 lifts the upper limit, but a MinValue of 0 still sets a minimum of 0. In
        /// DevExpress, MinValue and MaxValue both set to 0 means the value is not limited at all.
        /// </summary>
        public decimal MaxValue { get => ((NumericUpDown)OwnerEdit).Maximum; set => ((NumericUpDown)OwnerEdit).Maximum = value == 0 ? decimal.MaxValue : value; }
        public bool IsFloatValue { get => ((NumericUpDown)OwnerEdit).DecimalPlaces > 0; set => ((NumericUpDown)OwnerEdit).DecimalPlaces = value ? 2 : 0; }
        public override bool ReadOnly { get => ((NumericUpDown)OwnerEdit).ReadOnly; set => ((NumericUpDown)OwnerEdit).ReadOnly = value; }
    }
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get => OwnerEdit.Text; set => OwnerEdit.Text = value; }
        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
    }
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
    }
    public class RepositoryItemProgressBar : RepositoryItem
    {
        public ProgressViewStyle ProgressViewStyle { get; set; }
        /// <summary>
        /// PercentView, ShowTitle and ProgressViewStyle are stored but not drawn here, while a
        /// DevExpress progress bar with ShowTitle shows its text on the bar.
        /// </summary>
        public bool PercentView { get; set; }
        public bool ShowTitle { get; set; }
        public int MarqueeAnimationSpeed { get => ((ProgressBar)OwnerEdit).MarqueeAnimationSpeed; set => ((ProgressBar)OwnerEdit).MarqueeAnimationSpeed = value; }
        public int Minimum { get => ((ProgressBar)OwnerEdit).Minimum; set => ((ProgressBar)OwnerEdit).Minimum = value; }
        public int Maximum { get => ((ProgressBar)OwnerEdit).Maximum; set => ((ProgressBar)OwnerEdit).Maximum = value; }
        public int Step { get => ((ProgressBar)OwnerEdit).Step; set => ((ProgressBar)OwnerEdit).Step = value; }
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    public class XtraForm : Form, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public XtraForm() { LookAndFeel.UserLookAndFeel.Default.Apply(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string messageText) => MessageBox.Show(messageText);
        public static DialogResult Show(string messageText, string caption) => MessageBox.Show(messageText, caption);
        public static DialogResult Show(string messageText, string caption, MessageBoxButtons buttons) => MessageBox.Show(messageText, caption, buttons);
        public static DialogResult Show(string messageText, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(messageText, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string messageText, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, messageText, caption, buttons, icon);
    }

    public class ImageOptionsHolder
    {
        readonly ButtonBase mOwner;
        internal ImageOptionsHolder(ButtonBase owner) { mOwner = owner; }
        public Image Image { get => mOwner.Image; set => mOwner.Image = value; }
        public int ImageIndex { get; set; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { ImageOptions = new ImageOptionsHolder(this); }
        public ImageOptionsHolder ImageOptions { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ImageAlignment ImageAlignment { get; set; }
        public new int ImageIndex { get; set; }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class SeparatorControl : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public Color LineColor { get; set; } = SystemColors.ControlDark;
        public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }
        protected override void OnPaint(PaintEventArgs e) { using (var pen = new Pen(LineColor) { DashStyle = LineStyle }) e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2); }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new RepositoryItemTextEdit { OwnerEdit = this }; TextChanged += (s, e) => EditValueChanged?.Invoke(this, e); }
        public RepositoryItemTextEdit Properties { get; }
        public object EditValue { get => Text; set => Text = Convert.ToString(value); }
        public event EventHandler EditValueChanged;
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit() { Properties = new RepositoryItemSpinEdit { OwnerEdit = this }; Minimum = decimal.MinValue; Maximum = decimal.MaxValue; ValueChanged += (s, e) => EditValueChanged?.Invoke(this, e); }
        public RepositoryItemSpinEdit Properties { get; }
        public new decimal Value { get => base.Value; set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        public object EditValue { get => Value; set => Value = Convert.ToDecimal(value); }
        public event EventHandler EditValueChanged;
        public void SelectAll() { Select(0, Text.Length); }
    }

    public class ComboBoxEdit : ComboBox
    {
        /// <summary>
        /// Typing is always turned off here and TextEditStyle is ignored, while a DevExpress
        /// ComboBoxEdit with the Standard style lets the user type any text.
        /// </summary>
        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(this); DropDownStyle = ComboBoxStyle.DropDownList; }
        public RepositoryItemComboBox Properties { get; }
        public object EditValue { get => SelectedItem ?? Text; set { SelectedItem = value; } }
        public event EventHandler EditValueChanged { add => SelectedIndexChanged += value; remove => SelectedIndexChanged -= value; }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit { OwnerEdit = this }; }
        public RepositoryItemCheckEdit Properties { get; }
        public object EditValue { get => Checked; set => Checked = Convert.ToBoolean(value); }
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && Properties.CheckStyle == CheckStyles.Radio && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckEdit o && o.Properties.CheckStyle == CheckStyles.Radio && o.Properties.RadioGroupIndex == Properties.RadioGroupIndex) o.Checked = false;
            base.OnCheckedChanged(e);
        }
        protected override void OnClick(EventArgs e)
        {
            if (Properties.CheckStyle == CheckStyles.Radio && Checked) { base.OnClick(EventArgs.Empty); Checked = true; return; }
            base.OnClick(e);
        }
    }

    public class RadioGroup : Panel
    {
        int mSelectedIndex = -1;
        public RadioGroup() { Properties = new RepositoryItemRadioGroup { OwnerEdit = this }; Properties.Items.Changed += (s, e) => BuildButtons(); }
        public RepositoryItemRadioGroup Properties { get; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler EditValueChanged;
        public int SelectedIndex
        {
            get => mSelectedIndex;
            set
            {
                if (value == mSelectedIndex) return;
                mSelectedIndex = value;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public object EditValue
        {
            get => mSelectedIndex >= 0 && mSelectedIndex < Properties.Items.Count ? Properties.Items[mSelectedIndex].Value : null;
            set => SelectedIndex = Properties.Items.FindIndex(i => Convert.ToString(i.Value) == Convert.ToString(value));
        }
        void BuildButtons()
        {
            Controls.Clear();
            int n = Properties.Items.Count;
            for (int i = 0; i < n; i++)
            {
                int index = i;
                var rb = new RadioButton { Text = Properties.Items[i].Description, AutoSize = false };
                rb.CheckedChanged += (s, e) => { if (rb.Checked) SelectedIndex = index; };
                Controls.Add(rb);
            }
            // When items are first added and nothing is selected, the first button is checked and
            // SelectedIndex becomes 0 without raising SelectedIndexChanged or EditValueChanged. A
            // DevExpress RadioGroup with a null EditValue has no item selected.
            if (mSelectedIndex < 0 && n > 0) { mSelectedIndex = 0; ((RadioButton)Controls[0]).Checked = true; }
            OnLayout(new LayoutEventArgs(this, null));
        }
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int n = Controls.Count;
            if (n == 0) return;
            bool blnVertical = Properties.Orientation == Orientation.Vertical || Height >= 22 * n;
            for (int i = 0; i < n; i++)
                Controls[i].Bounds = blnVertical ? new Rectangle(2, i * Height / n, Width - 4, Height / n)
                    : new Rectangle(2 + i * (Width - 4) / n, 0, (Width - 4) / n, Height);
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() { Properties = new RepositoryItemProgressBar { OwnerEdit = this }; }
        public RepositoryItemProgressBar Properties { get; }
        public int Position { get => Value; set => Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        public object EditValue { get => Value; set => Position = Convert.ToInt32(value); }
    }

    public class MarqueeProgressBarControl : ProgressBarControl
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; }
    }
}

namespace DevExpress.XtraWaitForm { internal class XtraWaitFormNamespace { } }

namespace DevExpress.XtraSplashScreen
{
    public static class SplashScreenManager
    {
        static Form mWaitForm;
        public static void ShowDefaultWaitForm()
        {
            if (mWaitForm != null) return;
            // The wait form is an ordinary form shown on the calling thread, so it does not
            // repaint while that thread is busy. DevExpress runs its wait form on a thread of its
            // own.
            mWaitForm = new Form { Text = "Please Wait", Size = new Size(240, 90), FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false, TopMost = true };
            mWaitForm.Controls.Add(new Label { Text = "Loading ...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            mWaitForm.Show();
        }
        public static void CloseDefaultWaitForm()
        {
            // Disposed, not closed: under Mono, Close leaves it open while a modal dialog is shown
            mWaitForm?.Dispose();
            mWaitForm = null;
        }
    }
}
