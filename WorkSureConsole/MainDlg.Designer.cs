namespace WorkSureConsole
{
    partial class MainDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miTools = new System.Windows.Forms.ToolStripMenuItem();
            this.miTimeline = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeploy = new System.Windows.Forms.ToolStripMenuItem();
            this.miSMTP = new System.Windows.Forms.ToolStripMenuItem();
            this.miProxy = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.miMobile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsViews = new System.Windows.Forms.ToolStrip();
            this.pnlView = new System.Windows.Forms.Panel();
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmStatus = new System.Windows.Forms.Timer(this.components);
            this.msMain.SuspendLayout();
            this.ssStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miFile, this.miTools, this.miHelp });
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(1000, 24);
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miExit });
            this.miFile.Name = "miFile";
            this.miFile.Text = "&File";
            this.miExit.Name = "miExit";
            this.miExit.Text = "E&xit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miTools
            // 
            this.miTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miTimeline, this.miDeploy, this.miSMTP, this.miProxy });
            this.miTools.Name = "miTools";
            this.miTools.Text = "&Tools";
            this.miTimeline.Name = "miTimeline";
            this.miTimeline.Text = "&Timeline...";
            this.miTimeline.Click += new System.EventHandler(this.miTimeline_Click);
            this.miDeploy.Name = "miDeploy";
            this.miDeploy.Text = "&Deploy agent...";
            this.miDeploy.Click += new System.EventHandler(this.miDeploy_Click);
            this.miSMTP.Name = "miSMTP";
            this.miSMTP.Text = "&E-mail (SMTP) settings...";
            this.miSMTP.Click += new System.EventHandler(this.miSMTP_Click);
            this.miProxy.Name = "miProxy";
            this.miProxy.Text = "Web &proxy settings...";
            this.miProxy.Click += new System.EventHandler(this.miProxy_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miLicense, this.miMobile });
            this.miHelp.Name = "miHelp";
            this.miHelp.Text = "&Help";
            this.miLicense.Name = "miLicense";
            this.miLicense.Text = "&Licence...";
            this.miLicense.Click += new System.EventHandler(this.miLicense_Click);
            this.miMobile.Name = "miMobile";
            this.miMobile.Text = "Register &mobile phone...";
            this.miMobile.Click += new System.EventHandler(this.miMobile_Click);
            // 
            // tsViews
            // 
            this.tsViews.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsViews.Location = new System.Drawing.Point(0, 24);
            this.tsViews.Name = "tsViews";
            this.tsViews.Size = new System.Drawing.Size(1000, 25);
            // 
            // pnlView
            // 
            this.pnlView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlView.Name = "pnlView";
            // 
            // ssStatus
            // 
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsslStatus });
            this.ssStatus.Name = "ssStatus";
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Text = "Ready";
            // 
            // tmStatus
            // 
            this.tmStatus.Enabled = true;
            this.tmStatus.Interval = 1000;
            this.tmStatus.Tick += new System.EventHandler(this.tmStatus_Tick);
            // 
            // MainDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.pnlView);
            this.Controls.Add(this.tsViews);
            this.Controls.Add(this.ssStatus);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "MainDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WorkSure Console";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainDlg_FormClosing);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.MenuStrip msMain;
        internal System.Windows.Forms.ToolStripMenuItem miFile;
        internal System.Windows.Forms.ToolStripMenuItem miExit;
        internal System.Windows.Forms.ToolStripMenuItem miTools;
        internal System.Windows.Forms.ToolStripMenuItem miTimeline;
        internal System.Windows.Forms.ToolStripMenuItem miDeploy;
        internal System.Windows.Forms.ToolStripMenuItem miSMTP;
        internal System.Windows.Forms.ToolStripMenuItem miProxy;
        internal System.Windows.Forms.ToolStripMenuItem miHelp;
        internal System.Windows.Forms.ToolStripMenuItem miLicense;
        internal System.Windows.Forms.ToolStripMenuItem miMobile;
        internal System.Windows.Forms.ToolStrip tsViews;
        internal System.Windows.Forms.Panel pnlView;
        internal System.Windows.Forms.StatusStrip ssStatus;
        internal System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        internal System.Windows.Forms.Timer tmStatus;
    }
}
