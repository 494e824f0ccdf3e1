namespace WorkSureConsole
{
    partial class InteractiveDlg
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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblQueries = new System.Windows.Forms.Label();
            this.cbQueries = new System.Windows.Forms.ComboBox();
            this.bnEditQueries = new System.Windows.Forms.Button();
            this.lblRange = new System.Windows.Forms.Label();
            this.cbRange = new System.Windows.Forms.ComboBox();
            this.tbSQL = new System.Windows.Forms.TextBox();
            this.bnRun = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblQueries);
            this.pnlTop.Controls.Add(this.cbQueries);
            this.pnlTop.Controls.Add(this.bnEditQueries);
            this.pnlTop.Controls.Add(this.lblRange);
            this.pnlTop.Controls.Add(this.cbRange);
            this.pnlTop.Controls.Add(this.tbSQL);
            this.pnlTop.Controls.Add(this.bnRun);
            this.pnlTop.Controls.Add(this.lblMessage);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(800, 132);
            // 
            // lblQueries
            // 
            this.lblQueries.AutoSize = true;
            this.lblQueries.Location = new System.Drawing.Point(8, 11);
            this.lblQueries.Name = "lblQueries";
            this.lblQueries.Text = "Named query:";
            // 
            // cbQueries
            // 
            this.cbQueries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbQueries.Location = new System.Drawing.Point(90, 8);
            this.cbQueries.Name = "cbQueries";
            this.cbQueries.Size = new System.Drawing.Size(240, 21);
            this.cbQueries.SelectedIndexChanged += new System.EventHandler(this.cbQueries_SelectedIndexChanged);
            // 
            // bnEditQueries
            // 
            this.bnEditQueries.Location = new System.Drawing.Point(336, 7);
            this.bnEditQueries.Name = "bnEditQueries";
            this.bnEditQueries.Size = new System.Drawing.Size(100, 23);
            this.bnEditQueries.Text = "Edit queries...";
            this.bnEditQueries.Click += new System.EventHandler(this.bnEditQueries_Click);
            // 
            // lblRange
            // 
            this.lblRange.AutoSize = true;
            this.lblRange.Location = new System.Drawing.Point(450, 11);
            this.lblRange.Name = "lblRange";
            this.lblRange.Text = "Date range:";
            // 
            // cbRange
            // 
            this.cbRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRange.Location = new System.Drawing.Point(520, 8);
            this.cbRange.Name = "cbRange";
            this.cbRange.Size = new System.Drawing.Size(180, 21);
            this.cbRange.SelectedIndexChanged += new System.EventHandler(this.cbRange_SelectedIndexChanged);
            // 
            // tbSQL
            // 
            this.tbSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSQL.Location = new System.Drawing.Point(8, 36);
            this.tbSQL.Multiline = true;
            this.tbSQL.Name = "tbSQL";
            this.tbSQL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSQL.Size = new System.Drawing.Size(700, 66);
            this.tbSQL.TextChanged += new System.EventHandler(this.tbSQL_TextChanged);
            // 
            // bnRun
            // 
            this.bnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bnRun.Enabled = false;
            this.bnRun.Location = new System.Drawing.Point(716, 36);
            this.bnRun.Name = "bnRun";
            this.bnRun.Size = new System.Drawing.Size(75, 23);
            this.bnRun.Text = "Run";
            this.bnRun.Click += new System.EventHandler(this.bnRun_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.Location = new System.Drawing.Point(8, 108);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(780, 18);
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;
            // 
            // InteractiveDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.dgvResults);
            this.Controls.Add(this.pnlTop);
            this.Name = "InteractiveDlg";
            this.Text = "Interactive";
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.Panel pnlTop;
        internal System.Windows.Forms.Label lblQueries;
        internal System.Windows.Forms.ComboBox cbQueries;
        internal System.Windows.Forms.Button bnEditQueries;
        internal System.Windows.Forms.Label lblRange;
        internal System.Windows.Forms.ComboBox cbRange;
        internal System.Windows.Forms.TextBox tbSQL;
        internal System.Windows.Forms.Button bnRun;
        internal System.Windows.Forms.Label lblMessage;
        internal System.Windows.Forms.DataGridView dgvResults;
    }
}
