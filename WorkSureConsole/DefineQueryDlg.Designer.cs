namespace WorkSureConsole
{
    partial class DefineQueryDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefineQueryDlg));
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.uteQueryName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.uteQuery = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bnQueriesForum = new Infragistics.Win.Misc.UltraButton();
            this.bnOK = new Infragistics.Win.Misc.UltraButton();
            this.bnCancel = new Infragistics.Win.Misc.UltraButton();
            this.lbQueries = new System.Windows.Forms.ListBox();
            this.niceline1 = new Utility.Niceline();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.bnAdd = new Infragistics.Win.Misc.UltraButton();
            this.bnRemove = new Infragistics.Win.Misc.UltraButton();
            this.bnSave = new Infragistics.Win.Misc.UltraButton();
            this.cmsInsertVariable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uteQueryName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteQuery)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Location = new System.Drawing.Point(3, 130);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(70, 14);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "Query name:";
            // 
            // uteQueryName
            // 
            this.uteQueryName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uteQueryName.Location = new System.Drawing.Point(80, 127);
            this.uteQueryName.Name = "uteQueryName";
            this.uteQueryName.Size = new System.Drawing.Size(434, 21);
            this.uteQueryName.TabIndex = 3;
            this.toolTip1.SetToolTip(this.uteQueryName, "The query name should be unique.");
            this.uteQueryName.ValueChanged += new System.EventHandler(this.uteQueryName_ValueChanged);
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Location = new System.Drawing.Point(3, 150);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(38, 14);
            this.ultraLabel2.TabIndex = 2;
            this.ultraLabel2.Text = "Query:";
            // 
            // uteQuery
            // 
            this.uteQuery.ContextMenuStrip = this.cmsInsertVariable;
            this.uteQuery.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.uteQuery.Location = new System.Drawing.Point(0, 166);
            this.uteQuery.Multiline = true;
            this.uteQuery.Name = "uteQuery";
            this.uteQuery.Size = new System.Drawing.Size(598, 116);
            this.uteQuery.TabIndex = 4;
            this.toolTip1.SetToolTip(this.uteQuery, "The select (SQLite) statement for this query.");
            this.uteQuery.ValueChanged += new System.EventHandler(this.uteQuery_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bnQueriesForum);
            this.panel1.Controls.Add(this.bnOK);
            this.panel1.Controls.Add(this.bnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 282);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(598, 34);
            this.panel1.TabIndex = 4;
            // 
            // bnQueriesForum
            // 
            appearance1.Image = global::WorkSureConsole.Properties.Resources.Globe16x16;
            this.bnQueriesForum.Appearance = appearance1;
            this.bnQueriesForum.Location = new System.Drawing.Point(3, 4);
            this.bnQueriesForum.Name = "bnQueriesForum";
            this.bnQueriesForum.Size = new System.Drawing.Size(184, 26);
            this.bnQueriesForum.TabIndex = 0;
            this.bnQueriesForum.Text = "Visit WorkSure queries forum";
            this.toolTip1.SetToolTip(this.bnQueriesForum, "Browse the queries section of the user forum.");
            this.bnQueriesForum.Click += new System.EventHandler(this.bnQueriesForum_Click);
            // 
            // bnOK
            // 
            appearance2.Image = global::WorkSureConsole.Properties.Resources.OK16x16;
            this.bnOK.Appearance = appearance2;
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.Location = new System.Drawing.Point(439, 4);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(75, 26);
            this.bnOK.TabIndex = 1;
            this.bnOK.Text = "OK";
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnCancel
            // 
            appearance3.Image = global::WorkSureConsole.Properties.Resources.Close16x16;
            this.bnCancel.Appearance = appearance3;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(520, 4);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(75, 26);
            this.bnCancel.TabIndex = 2;
            this.bnCancel.Text = "Cancel";
            // 
            // lbQueries
            // 
            this.lbQueries.FormattingEnabled = true;
            this.lbQueries.Location = new System.Drawing.Point(80, 9);
            this.lbQueries.Name = "lbQueries";
            this.lbQueries.Size = new System.Drawing.Size(434, 95);
            this.lbQueries.TabIndex = 0;
            this.lbQueries.SelectedIndexChanged += new System.EventHandler(this.lbQueries_SelectedIndexChanged);
            // 
            // niceline1
            // 
            this.niceline1.Location = new System.Drawing.Point(118, 106);
            this.niceline1.Name = "niceline1";
            this.niceline1.Size = new System.Drawing.Size(355, 15);
            this.niceline1.TabIndex = 6;
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Location = new System.Drawing.Point(12, 49);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(47, 14);
            this.ultraLabel3.TabIndex = 7;
            this.ultraLabel3.Text = "Queries:";
            // 
            // bnAdd
            // 
            appearance4.Image = global::WorkSureConsole.Properties.Resources.Add16x16;
            this.bnAdd.Appearance = appearance4;
            this.bnAdd.Location = new System.Drawing.Point(520, 12);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new System.Drawing.Size(75, 26);
            this.bnAdd.TabIndex = 1;
            this.bnAdd.Text = "Add";
            this.toolTip1.SetToolTip(this.bnAdd, "Add a new query.");
            this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
            // 
            // bnRemove
            // 
            appearance5.Image = global::WorkSureConsole.Properties.Resources.Minus16x16;
            this.bnRemove.Appearance = appearance5;
            this.bnRemove.Location = new System.Drawing.Point(520, 54);
            this.bnRemove.Name = "bnRemove";
            this.bnRemove.Size = new System.Drawing.Size(75, 26);
            this.bnRemove.TabIndex = 2;
            this.bnRemove.Text = "Remove";
            this.toolTip1.SetToolTip(this.bnRemove, "Delete the currently selected query.");
            this.bnRemove.Click += new System.EventHandler(this.bnRemove_Click);
            // 
            // bnSave
            // 
            appearance6.Image = global::WorkSureConsole.Properties.Resources.Save16x16;
            this.bnSave.Appearance = appearance6;
            this.bnSave.Location = new System.Drawing.Point(521, 126);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new System.Drawing.Size(75, 26);
            this.bnSave.TabIndex = 5;
            this.bnSave.Text = "Save";
            this.toolTip1.SetToolTip(this.bnSave, "Save the current query.");
            this.bnSave.Click += new System.EventHandler(this.bnUpdate_Click);
            // 
            // cmsInsertVariable
            // 
            this.cmsInsertVariable.Name = "cmsInsertVariable";
            this.cmsInsertVariable.Size = new System.Drawing.Size(61, 4);
            this.cmsInsertVariable.Opening += new System.ComponentModel.CancelEventHandler(this.cmsInsertVariable_Opening);
            this.cmsInsertVariable.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsInsertVariable_ItemClicked);
            // 
            // DefineQueryDlg
            // 
            this.AcceptButton = this.bnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(598, 316);
            this.Controls.Add(this.bnSave);
            this.Controls.Add(this.bnRemove);
            this.Controls.Add(this.bnAdd);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.niceline1);
            this.Controls.Add(this.lbQueries);
            this.Controls.Add(this.uteQuery);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.uteQueryName);
            this.Controls.Add(this.ultraLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(604, 344);
            this.Name = "DefineQueryDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Define Query";
            this.Load += new System.EventHandler(this.DefineQueryDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uteQueryName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteQuery)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteQueryName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteQuery;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton bnOK;
        private Infragistics.Win.Misc.UltraButton bnCancel;
        private System.Windows.Forms.ListBox lbQueries;
        private Utility.Niceline niceline1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraButton bnAdd;
        private Infragistics.Win.Misc.UltraButton bnRemove;
        private Infragistics.Win.Misc.UltraButton bnSave;
        private System.Windows.Forms.ContextMenuStrip cmsInsertVariable;
        private Infragistics.Win.Misc.UltraButton bnQueriesForum;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
