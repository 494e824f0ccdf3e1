// Stand-in for the Infragistics control library, written for this project. This file covers the
// namespaces Infragistics.Win (appearance and setting enums), Infragistics.Win.Misc (UltraButton,
// UltraLabel) and Infragistics.Win.UltraWinGrid (UltraGridCell). Only what the WorkSure console
// uses is here; members that only style are plain properties that change nothing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum UIElementButtonStyle
    {
        Flat, Office2003, Office2007RibbonButton, Office2010Button, ScenicRibbonButton, WindowsXPCommandButton
    }

    public enum UIElementBorderStyle { None, Solid }

    public enum HAlign { Center }

    public enum VAlign { Middle }

    public enum ToolTipImage { Default, Info }

    public enum GradientStyle { VerticalBump }

    public enum TextFlowDirection { Horizontal }

    public enum EmbeddableElementDisplayStyle { Flat }

    public enum ButtonDisplayStyle { Always }

    /// <summary>
    /// How an element looks. Only Image has an effect (on an UltraButton); the rest is kept.
    /// </summary>
    public class Appearance
    {
        /// <summary>An Image or an Icon; anything else shows nothing.</summary>
        public object Image { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color ForeColor { get; set; }
        public string TextHAlignAsString { get; set; }
        public string TextVAlignAsString { get; set; }

        /// <summary>The picture an Image property value stands for, or null.</summary>
        internal static Image ToImage(object value)
        {
            Icon icon = value as Icon;
            return icon != null ? icon.ToBitmap() : value as Image;
        }
    }

    /// <summary>Text direction of a header; not applied (text is always horizontal).</summary>
    public class TextOrientationInfo
    {
        public TextOrientationInfo(int degrees, TextFlowDirection flowDirection)
        {
        }
    }
}

namespace Infragistics.Win.Misc
{
    /// <summary>A Button that shows its Appearance's image before its text.</summary>
    public class UltraButton : Button
    {
        private Appearance m_appearance = new Appearance();

        public Appearance Appearance
        {
            get { return m_appearance; }
            set
            {
                m_appearance = value ?? new Appearance();
                Image = Appearance.ToImage(m_appearance.Image);
            }
        }

        public UIElementButtonStyle ButtonStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool ShowFocusRect { get; set; }
        public bool ShowOutline { get; set; }

        /// <summary>The image goes before the text, or in the middle when there is no text.</summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            TextImageRelation = string.IsNullOrEmpty(Text) ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText;
        }
    }

    /// <summary>A Label; its appearance and borders are kept, not applied.</summary>
    public class UltraLabel : Label
    {
        private Appearance m_appearance = new Appearance();

        public Appearance Appearance
        {
            get { return m_appearance; }
            set { m_appearance = value ?? new Appearance(); }
        }

        public UIElementBorderStyle BorderStyleInner { get; set; }
        public UIElementBorderStyle BorderStyleOuter { get; set; }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>One cell of a grid row.</summary>
    public class UltraGridCell
    {
        public object Value { get; set; }
    }
}
