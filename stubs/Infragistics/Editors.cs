// Stand-in for the Infragistics control library, written for this project. This file covers the
// namespaces Infragistics.Win.UltraWinEditors (UltraTextEditor, UltraNumericEditor,
// UltraPictureBox) and Infragistics.Win.UltraWinMaskedEdit (UltraMaskedEdit, EditAsType).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A TextBox whose value is its text; ValueChanged follows every text change.</summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        public event EventHandler ValueChanged;

        public object Value
        {
            get { return Text; }
            set { Text = Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, e);
        }

        /// <summary>A context menu strip given to the editor replaces the text box's own menu.</summary>
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            ContextMenu = null;
            base.OnContextMenuStripChanged(e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A NumericUpDown of whole numbers whose Value is an object holding an int. Values outside
    /// MinValue..MaxValue are brought into the range; SpinWrap makes the spin buttons wrap around.
    /// </summary>
    public class UltraNumericEditor : NumericUpDown
    {
        private object m_minValue = 0;
        private object m_maxValue = 100;

        public new object Value
        {
            get { return (int)base.Value; }
            set
            {
                decimal number = value == null || value is DBNull ? Minimum : Convert.ToDecimal(value, CultureInfo.CurrentCulture);
                base.Value = Math.Max(Minimum, Math.Min(Maximum, Math.Round(number)));
            }
        }

        public object MinValue
        {
            get { return m_minValue; }
            set { m_minValue = value; Minimum = Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
        }

        public object MaxValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; Maximum = Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
        }

        public bool SpinWrap { get; set; }
        public string MaskInput { get; set; }
        public char PromptChar { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }

        public override void UpButton()
        {
            if (SpinWrap && base.Value >= Maximum)
                base.Value = Minimum;
            else
                base.UpButton();
        }

        public override void DownButton()
        {
            if (SpinWrap && base.Value <= Minimum)
                base.Value = Maximum;
            else
                base.DownButton();
        }
    }

    /// <summary>A PictureBox whose Image is an object, shown when it is an Image or an Icon.</summary>
    public class UltraPictureBox : PictureBox
    {
        private object m_image;

        public new object Image
        {
            get { return m_image; }
            set { m_image = value; base.Image = Appearance.ToImage(value); }
        }

        public Color BorderShadowColor { get; set; }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum EditAsType { FormatText, Integer }

    /// <summary>
    /// A MaskedTextBox taking an Infragistics input mask ('n' and '#' are digits, the other
    /// characters literals). Text holds the typed characters with the mask's literals. Value is the
    /// number for EditAs Integer (an int kept within MinValue..MaxValue, null when empty) and the
    /// text otherwise. ValueChanged follows every text change.
    /// </summary>
    public class UltraMaskedEdit : MaskedTextBox
    {
        private string m_inputMask = "";

        public event EventHandler ValueChanged;

        public string InputMask
        {
            get { return m_inputMask; }
            set { m_inputMask = value ?? ""; Mask = ToDotNetMask(m_inputMask); }
        }

        public EditAsType EditAs { get; set; }
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        public object Value
        {
            get
            {
                if (EditAs != EditAsType.Integer)
                    return Text;
                StringBuilder digits = new StringBuilder();
                foreach (char c in Text)
                {
                    if (char.IsDigit(c))
                        digits.Append(c);
                }
                if (digits.Length == 0)
                    return null;
                return Clamp(long.Parse(digits.ToString(), CultureInfo.InvariantCulture));
            }
            set { Text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        /// <summary>Text that does not fit the mask (other than its literals) leaves the entry empty.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                MaskedTextProvider provider = MaskedTextProvider;
                int position;
                MaskedTextResultHint hint;
                base.Text = provider == null || string.IsNullOrEmpty(value) || provider.Set(value, out position, out hint) ? value : "";
            }
        }

        /// <summary>An Integer entry outside MinValue..MaxValue is set to the nearest bound on leaving.</summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            object value = Value;
            if (EditAs == EditAsType.Integer && value != null && Convert.ToString(value, CultureInfo.InvariantCulture) != Text.Trim())
                Text = Convert.ToString(value, CultureInfo.InvariantCulture);
            base.OnValidating(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, e);
        }

        private int Clamp(long number)
        {
            if (MinValue != null && number < Convert.ToInt64(MinValue, CultureInfo.InvariantCulture))
                number = Convert.ToInt64(MinValue, CultureInfo.InvariantCulture);
            if (MaxValue != null && number > Convert.ToInt64(MaxValue, CultureInfo.InvariantCulture))
                number = Convert.ToInt64(MaxValue, CultureInfo.InvariantCulture);
            return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, number));
        }

        /// <summary>'n' and '#' become optional digits; characters with a meaning in .NET masks are escaped.</summary>
        private static string ToDotNetMask(string inputMask)
        {
            StringBuilder mask = new StringBuilder();
            foreach (char c in inputMask)
            {
                if (c == 'n' || c == '#')
                    mask.Append('9');
                else if ("09#L?&CAa.,:/$<>|\\".IndexOf(c) >= 0)
                    mask.Append('\\').Append(c);
                else
                    mask.Append(c);
            }
            return mask.ToString();
        }
    }
}
