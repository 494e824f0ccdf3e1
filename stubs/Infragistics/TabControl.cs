// Stand-in for the Infragistics control library, written for this project. This file covers the
// namespace Infragistics.Win.UltraWinTabControl (UltraTabControl, UltraTab, the page panels).
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum ViewStyle { Office2007 }

    /// <summary>The panel holding one tab's controls.</summary>
    public class UltraTabPageControl : Panel
    {
    }

    /// <summary>The panel first holding the controls shown on every page.</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    /// <summary>One tab: its header text, its page, and whether it is shown at all.</summary>
    public class UltraTab
    {
        private string m_text = "";
        private bool m_visible = true;
        private UltraTabPageControl m_tabPage;

        internal UltraTabControl Owner { get; set; }

        public string Text
        {
            get { return m_text; }
            set { m_text = value ?? ""; Changed(); }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; Changed(); }
        }

        public UltraTabPageControl TabPage
        {
            get { return m_tabPage; }
            set { m_tabPage = value; Changed(); }
        }

        private void Changed()
        {
            if (Owner != null)
                Owner.OnTabsChanged();
        }
    }

    /// <summary>The tabs of an UltraTabControl, in header order.</summary>
    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly List<UltraTab> m_tabs = new List<UltraTab>();
        private readonly UltraTabControl m_owner;

        internal UltraTabsCollection(UltraTabControl owner)
        {
            m_owner = owner;
        }

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                tab.Owner = m_owner;
                m_tabs.Add(tab);
            }
            m_owner.OnTabsChanged();
        }

        public IEnumerator<UltraTab> GetEnumerator()
        {
            return m_tabs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A row of tab headers over the selected tab's page. Hidden tabs get no header and their
    /// pages stay hidden. The controls in SharedControls are moved onto whichever page is shown.
    /// A click on a header selects its tab.
    /// </summary>
    public class UltraTabControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 21;
        private const int HeaderPadding = 16;
        private UltraTab m_selected;
        private UltraTabSharedControlsPage m_sharedControlsPage;
        private bool m_initializing;

        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
            SharedControls = new List<Control>();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public UltraTabsCollection Tabs { get; private set; }
        public List<Control> SharedControls { get; private set; }
        /// <summary>
        /// This stub only stores the style and paints plain system-colour headers whatever it is,
        /// where the Infragistics control draws its tabs in the chosen Office 2007 look.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return m_sharedControlsPage; }
            set
            {
                m_sharedControlsPage = value;
                if (value != null && value.Parent != this)
                    Controls.Add(value);
                OnTabsChanged();
            }
        }

        public void BeginInit()
        {
            m_initializing = true;
        }

        public void EndInit()
        {
            m_initializing = false;
            OnTabsChanged();
        }

        /// <summary>Keeps a visible tab selected, shows only its page, and puts the shared controls on it.</summary>
        internal void OnTabsChanged()
        {
            if (m_initializing)
                return;
            if (m_selected == null || !m_selected.Visible || m_selected.Owner != this)
            {
                m_selected = null;
                foreach (UltraTab tab in Tabs)
                {
                    if (tab.Visible)
                    {
                        m_selected = tab;
                        break;
                    }
                }
            }
            foreach (UltraTab tab in Tabs)
            {
                if (tab.TabPage == null)
                    continue;
                if (tab.TabPage.Parent != this)
                    Controls.Add(tab.TabPage);
                tab.TabPage.Visible = tab == m_selected;
            }
            if (m_sharedControlsPage != null)
                m_sharedControlsPage.Visible = false;
            if (m_selected != null && m_selected.TabPage != null)
            {
                foreach (Control shared in SharedControls)
                {
                    if (shared.Parent != m_selected.TabPage)
                        m_selected.TabPage.Controls.Add(shared);
                    shared.BringToFront();
                }
            }
            PerformLayout();
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Rectangle pageBounds = new Rectangle(1, HeaderHeight + 1, Width - 2, Height - HeaderHeight - 2);
            foreach (UltraTab tab in Tabs)
            {
                if (tab.TabPage != null)
                    tab.TabPage.Bounds = pageBounds;
            }
        }

        /// <summary>
        /// In this stub a mouse click on a header is the only way to change tabs, and no selection
        /// events are raised. The Infragistics control raises events such as SelectedTabChanging
        /// and SelectedTabChanged.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (KeyValuePair<UltraTab, Rectangle> header in Headers())
            {
                if (header.Value.Contains(e.Location) && header.Key != m_selected)
                {
                    m_selected = header.Key;
                    OnTabsChanged();
                    break;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            g.DrawRectangle(SystemPens.ControlDark, 0, HeaderHeight, Width - 1, Height - HeaderHeight - 1);
            foreach (KeyValuePair<UltraTab, Rectangle> header in Headers())
            {
                Rectangle r = header.Value;
                bool selected = header.Key == m_selected;
                if (!selected)
                    r = new Rectangle(r.X, r.Y + 3, r.Width, r.Height - 3);
                // The selected header also covers the border line under it, joining its page.
                g.FillRectangle(selected ? SystemBrushes.Window : SystemBrushes.ControlLight, r.X, r.Y, r.Width, r.Height + (selected ? 1 : 0));
                g.DrawLines(SystemPens.ControlDark, new Point[] { new Point(r.Left, r.Bottom), new Point(r.Left, r.Top), new Point(r.Right, r.Top), new Point(r.Right, r.Bottom) });
                TextRenderer.DrawText(g, header.Key.Text, Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }

        /// <summary>The header rectangle of every visible tab, left to right.</summary>
        private List<KeyValuePair<UltraTab, Rectangle>> Headers()
        {
            List<KeyValuePair<UltraTab, Rectangle>> headers = new List<KeyValuePair<UltraTab, Rectangle>>();
            int x = 2;
            foreach (UltraTab tab in Tabs)
            {
                if (!tab.Visible)
                    continue;
                int width = TextRenderer.MeasureText(tab.Text, Font).Width + HeaderPadding;
                headers.Add(new KeyValuePair<UltraTab, Rectangle>(tab, new Rectangle(x, 0, width, HeaderHeight)));
                x += width;
            }
            return headers;
        }
    }
}
