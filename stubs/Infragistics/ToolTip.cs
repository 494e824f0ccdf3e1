// Stand-in for the Infragistics control library, written for this project. This file covers the
// namespace Infragistics.Win.UltraWinToolTip (UltraToolTipManager, UltraToolTipInfo).
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    /// <summary>The tip of one control: title and text. The image and Appearance are not applied.</summary>
    public class UltraToolTipInfo
    {
        private Appearance m_appearance = new Appearance();

        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            ToolTipText = toolTipText;
            ToolTipTitle = toolTipTitle;
            Enabled = enabled != DefaultableBoolean.False;
        }

        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }

        internal bool Enabled { get; private set; }

        public Appearance Appearance
        {
            get { return m_appearance; }
            set { m_appearance = value ?? new Appearance(); }
        }
    }

    /// <summary>
    /// Gives controls tips, shown when the mouse rests on them or on ShowToolTip, through a
    /// System.Windows.Forms.ToolTip. The title is the tip's first line. An AutoPopDelay of 0 keeps
    /// a shown tip until the mouse leaves the control.
    /// </summary>
    public class UltraToolTipManager : Component
    {
        private readonly ToolTip m_toolTip = new ToolTip();
        private readonly Dictionary<Control, UltraToolTipInfo> m_tips = new Dictionary<Control, UltraToolTipInfo>();
        private int m_autoPopDelay = 5000;

        public UltraToolTipManager(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public ContainerControl ContainingControl { get; set; }

        /// <summary>Milliseconds a tip stays shown; 0 means until the mouse leaves the control.</summary>
        public int AutoPopDelay
        {
            get { return m_autoPopDelay; }
            set { m_autoPopDelay = value; m_toolTip.AutoPopDelay = value > 0 ? value : short.MaxValue; }
        }

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            if (!m_tips.ContainsKey(control))
                control.MouseLeave += (sender, e) => m_toolTip.Hide(control);
            m_tips[control] = info;
            m_toolTip.SetToolTip(control, info == null || !info.Enabled ? null : TipText(info));
        }

        public void ShowToolTip(Control control)
        {
            UltraToolTipInfo info;
            if (!m_tips.TryGetValue(control, out info) || info == null || !info.Enabled)
                return;
            Point at = new Point(0, control.Height);
            if (AutoPopDelay > 0)
                m_toolTip.Show(TipText(info), control, at, AutoPopDelay);
            else
                m_toolTip.Show(TipText(info), control, at);
        }

        private static string TipText(UltraToolTipInfo info)
        {
            return string.IsNullOrEmpty(info.ToolTipTitle) ? info.ToolTipText : info.ToolTipTitle + "\n" + info.ToolTipText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
