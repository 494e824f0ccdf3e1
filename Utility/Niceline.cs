using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Utility
{
    /// <summary>
    /// A separator: an etched horizontal line, with an optional caption at its left.
    /// </summary>
    public class Niceline : Control
    {
        private string m_caption = "";

        public Niceline()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        [DefaultValue("")]
        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value ?? ""; Invalidate(); }
        }

        /// <summary>
        /// The space between the caption and the line.
        /// </summary>
        public int CaptionMarginSpace { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            int x = 0;
            if (m_caption.Length > 0)
            {
                TextRenderer.DrawText(e.Graphics, m_caption, Font, new Point(0, 0), ForeColor);
                x = TextRenderer.MeasureText(m_caption, Font).Width + CaptionMarginSpace;
            }
            int y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, x, y, Width, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, x, y + 1, Width, y + 1);
        }
    }
}
