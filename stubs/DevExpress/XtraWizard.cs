// Stand-in for the DevExpress control library, namespace DevExpress.XtraWizard, written for this
// project. A WizardControl shows its Pages one at a time, in order, under a header with the
// page's title and description, above Back, Next (Finish on the last page) and Cancel buttons
// that follow the page's AllowBack, AllowNext and AllowCancel. Next raises the page's
// PageCommit; Finish and Cancel close the form that holds the wizard.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    /// <summary>Look of the wizard; kept and ignored.</summary>
    public enum WizardStyle
    {
        Wizard97,
        WizardAero
    }

    public class WizardControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 64;
        private const int ButtonBarHeight = 46;
        private const int Gap = 12;
        private static readonly Size ButtonSize = new Size(75, 23);

        private readonly WizardPageCollection m_pages;
        private readonly Button m_back;
        private readonly Button m_next;
        private readonly Button m_finish;
        private readonly Button m_cancel;
        private BaseWizardPage m_selected;

        public WizardControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            m_pages = new WizardPageCollection(this);
            m_back = NewButton("btnBack", "< Back", delegate { Back(); });
            m_next = NewButton("btnNext", "Next >", delegate { Next(); });
            m_finish = NewButton("btnFinish", "Finish", delegate { Finish(); });
            m_cancel = NewButton("btnCancel", "Cancel", delegate { Cancel(); });
            Controls.AddRange(new Control[] { m_back, m_next, m_finish, m_cancel });
            UpdateButtons();
        }

        public WizardPageCollection Pages
        {
            get { return m_pages; }
        }

        public WizardStyle WizardStyle { get; set; }

        /// <summary>The page shown: the last one moved to, else the first.</summary>
        private BaseWizardPage SelectedPage
        {
            get
            {
                if (m_selected != null && m_pages.Contains(m_selected))
                    return m_selected;
                return m_pages.Count > 0 ? m_pages[0] : null;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            ShowSelectedPage();
        }

        internal void PageAdded(BaseWizardPage page)
        {
            if (!Controls.Contains(page))
                Controls.Add(page);
            ShowSelectedPage();
        }

        /// <summary>Shows the selected page only and brings the buttons and header up to date.</summary>
        internal void ShowSelectedPage()
        {
            BaseWizardPage selected = SelectedPage;
            foreach (Control control in Controls)
            {
                if (control is BaseWizardPage)
                    control.Visible = control == selected;
            }
            UpdateButtons();
            PerformLayout();
            Invalidate();
        }

        internal void UpdateButtons()
        {
            BaseWizardPage page = SelectedPage;
            int index = page == null ? -1 : m_pages.IndexOf(page);
            bool last = index == m_pages.Count - 1;
            m_back.Enabled = index > 0 && page.AllowBack;
            m_next.Visible = !last;
            m_next.Enabled = page != null && page.AllowNext;
            m_finish.Visible = last;
            m_finish.Enabled = page != null && page.AllowNext;
            m_cancel.Enabled = page == null || page.AllowCancel;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int top = ClientSize.Height - ButtonBarHeight + (ButtonBarHeight - ButtonSize.Height) / 2;
            m_cancel.Bounds = new Rectangle(new Point(ClientSize.Width - Gap - ButtonSize.Width, top), ButtonSize);
            m_next.Bounds = new Rectangle(new Point(m_cancel.Left - Gap - ButtonSize.Width, top), ButtonSize);
            m_finish.Bounds = m_next.Bounds;
            m_back.Bounds = new Rectangle(new Point(m_next.Left - ButtonSize.Width, top), ButtonSize);

            Rectangle content = new Rectangle(2 * Gap, HeaderHeight + Gap, ClientSize.Width - 4 * Gap,
                ClientSize.Height - HeaderHeight - ButtonBarHeight - 2 * Gap);
            foreach (Control control in Controls)
            {
                if (control is BaseWizardPage)
                    control.Bounds = new Rectangle(content.Location, new Size(Math.Max(0, content.Width), Math.Max(0, content.Height)));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BaseWizardPage page = SelectedPage;
            e.Graphics.FillRectangle(SystemBrushes.Window, 0, 0, ClientSize.Width, HeaderHeight);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight, ClientSize.Width, HeaderHeight);
            int barTop = ClientSize.Height - ButtonBarHeight;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, barTop, ClientSize.Width, barTop);
            if (page == null)
                return;

            using (Font bold = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold))
            {
                Rectangle title = new Rectangle(Gap, Gap, ClientSize.Width - 2 * Gap, bold.Height);
                TextRenderer.DrawText(e.Graphics, page.Text, bold, title, SystemColors.WindowText,
                    TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
            WizardPage wizardPage = page as WizardPage;
            if (wizardPage != null)
            {
                int top = Gap + Font.Height + 8;
                Rectangle description = new Rectangle(2 * Gap, top, ClientSize.Width - 3 * Gap, HeaderHeight - top);
                TextRenderer.DrawText(e.Graphics, wizardPage.DescriptionText, Font, description,
                    SystemColors.WindowText, TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            }
        }

        private static Button NewButton(string name, string text, EventHandler click)
        {
            Button button = new Button { Name = name, Text = text, Size = ButtonSize };
            button.Click += click;
            return button;
        }

        private void Back()
        {
            BaseWizardPage page = SelectedPage;
            int index = page == null ? -1 : m_pages.IndexOf(page);
            if (index <= 0 || !page.AllowBack)
                return;
            m_selected = m_pages[index - 1];
            ShowSelectedPage();
        }

        private void Next()
        {
            BaseWizardPage page = SelectedPage;
            if (page == null || !page.AllowNext)
                return;
            page.RaisePageCommit();
            int index = m_pages.IndexOf(page);
            if (index + 1 < m_pages.Count)
            {
                m_selected = m_pages[index + 1];
                ShowSelectedPage();
            }
        }

        private void Finish()
        {
            BaseWizardPage page = SelectedPage;
            if (page == null || !page.AllowNext)
                return;
            page.RaisePageCommit();
            CloseForm(DialogResult.OK);
        }

        private void Cancel()
        {
            BaseWizardPage page = SelectedPage;
            if (page != null && !page.AllowCancel)
                return;
            CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null)
                return;
            // A modal form closes when its DialogResult is set; any other form is closed.
            form.DialogResult = result;
            if (!form.Modal)
                form.Close();
        }
    }

    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        private readonly WizardControl m_owner;

        internal WizardPageCollection(WizardControl owner)
        {
            m_owner = owner;
        }

        public void AddRange(BaseWizardPage[] pages)
        {
            foreach (BaseWizardPage page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, BaseWizardPage item)
        {
            base.InsertItem(index, item);
            m_owner.PageAdded(item);
        }
    }

    /// <summary>A page of a WizardControl: a container of the page's controls.</summary>
    public abstract class BaseWizardPage : Panel
    {
        private bool m_allowBack = true;
        private bool m_allowNext = true;
        private bool m_allowCancel = true;

        /// <summary>Raised when Next (or Finish) leaves the page.</summary>
        public event EventHandler PageCommit;

        public bool AllowBack
        {
            get { return m_allowBack; }
            set { m_allowBack = value; ButtonsChanged(); }
        }

        public bool AllowNext
        {
            get { return m_allowNext; }
            set { m_allowNext = value; ButtonsChanged(); }
        }

        public bool AllowCancel
        {
            get { return m_allowCancel; }
            set { m_allowCancel = value; ButtonsChanged(); }
        }

        internal void RaisePageCommit()
        {
            EventHandler handler = PageCommit;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>Repaints the wizard's header, which shows the page's texts.</summary>
        internal void HeaderChanged()
        {
            if (Parent != null)
                Parent.Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            HeaderChanged();
        }

        /// <summary>Draws a page text at the top of the page, above the page's own controls.</summary>
        internal void DrawPageText(Graphics graphics, string text)
        {
            Rectangle bounds = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            TextRenderer.DrawText(graphics, text, Font, bounds, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
        }

        private void ButtonsChanged()
        {
            WizardControl wizard = Parent as WizardControl;
            if (wizard != null)
                wizard.UpdateButtons();
        }
    }

    public class WizardPage : BaseWizardPage
    {
        private string m_descriptionText = "";

        public string DescriptionText
        {
            get { return m_descriptionText; }
            set { m_descriptionText = value ?? ""; HeaderChanged(); }
        }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        private string m_introductionText = "";

        public string IntroductionText
        {
            get { return m_introductionText; }
            set { m_introductionText = value ?? ""; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawPageText(e.Graphics, m_introductionText);
        }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        private string m_finishText = "";

        public string FinishText
        {
            get { return m_finishText; }
            set { m_finishText = value ?? ""; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawPageText(e.Graphics, m_finishText);
        }
    }
}
