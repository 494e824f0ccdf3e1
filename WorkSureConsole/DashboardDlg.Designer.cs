namespace WorkSureConsole
{
    partial class DashboardDlg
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
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel1 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PiePointOptions piePointOptions1 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions2 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView1 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel2 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView2 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel3 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView3 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel4 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView4 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel5 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView5 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel6 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView6 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle3 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel7 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView7 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel8 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView8 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle4 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel9 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView9 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel10 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView10 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle5 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series6 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel11 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView11 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel12 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView12 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle6 = new DevExpress.XtraCharts.ChartTitle();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ccApplications = new DevExpress.XtraCharts.ChartControl();
            this.ccSocialMediaUsers = new DevExpress.XtraCharts.ChartControl();
            this.workSure = new WorkSure();
            this.ccDocuments = new DevExpress.XtraCharts.ChartControl();
            this.ccActiveUsers = new DevExpress.XtraCharts.ChartControl();
            this.ccWebSites = new DevExpress.XtraCharts.ChartControl();
            this.ccIdleUsers = new DevExpress.XtraCharts.ChartControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciApplications = new DevExpress.XtraLayout.LayoutControlItem();
            this.tmUpdateCharts = new System.Windows.Forms.Timer(this.components);
            this.dataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ccApplications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccSocialMediaUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workSure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccActiveUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccWebSites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccIdleUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciApplications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.ccApplications);
            this.layoutControl1.Controls.Add(this.ccSocialMediaUsers);
            this.layoutControl1.Controls.Add(this.ccDocuments);
            this.layoutControl1.Controls.Add(this.ccActiveUsers);
            this.layoutControl1.Controls.Add(this.ccWebSites);
            this.layoutControl1.Controls.Add(this.ccIdleUsers);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(616, 414);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ccApplications
            // 
            this.ccApplications.EmptyChartText.Text = "Loading...";
            this.ccApplications.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Right;
            this.ccApplications.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.Bottom;
            this.ccApplications.Legend.Visible = false;
            this.ccApplications.Location = new System.Drawing.Point(12, 28);
            this.ccApplications.Name = "ccApplications";
            pieSeriesLabel1.LineVisible = true;
            pieSeriesLabel1.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.Inside;
            pieSeriesLabel1.Visible = false;
            series1.Label = pieSeriesLabel1;
            piePointOptions1.PercentOptions.ValueAsPercent = false;
            piePointOptions1.PointView = DevExpress.XtraCharts.PointView.Values;
            series1.LegendPointOptions = piePointOptions1;
            series1.Name = "Series 1";
            piePointOptions2.PercentOptions.ValueAsPercent = false;
            series1.PointOptions = piePointOptions2;
            series1.SynchronizePointOptions = false;
            pieSeriesView1.ExplodedDistancePercentage = 5D;
            pieSeriesView1.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.MaxValue;
            pieSeriesView1.RuntimeExploding = false;
            series1.View = pieSeriesView1;
            this.ccApplications.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            pieSeriesLabel2.LineVisible = true;
            this.ccApplications.SeriesTemplate.Label = pieSeriesLabel2;
            pieSeriesView2.RuntimeExploding = false;
            this.ccApplications.SeriesTemplate.View = pieSeriesView2;
            this.ccApplications.Size = new System.Drawing.Size(202, 177);
            this.ccApplications.TabIndex = 9;
            chartTitle1.Dock = DevExpress.XtraCharts.ChartTitleDockStyle.Bottom;
            chartTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            chartTitle1.MaximumLinesCount = 2;
            chartTitle1.WordWrap = true;
            this.ccApplications.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle1});
            this.toolTip1.SetToolTip(this.ccApplications, "Double click on a 'slice' to see details.");
            this.ccApplications.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.ccApplications_ObjectHotTracked);
            this.ccApplications.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ccApplications_MouseDoubleClick);
            // 
            // ccSocialMediaUsers
            // 
            this.ccSocialMediaUsers.DataSource = this.workSure.Data;
            this.ccSocialMediaUsers.EmptyChartText.Text = "Loading...";
            this.ccSocialMediaUsers.Location = new System.Drawing.Point(12, 225);
            this.ccSocialMediaUsers.Name = "ccSocialMediaUsers";
            pieSeriesLabel3.LineVisible = true;
            pieSeriesLabel3.Visible = false;
            series2.Label = pieSeriesLabel3;
            series2.Name = "Series 1";
            series2.ShowInLegend = false;
            pieSeriesView3.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.MaxValue;
            pieSeriesView3.RuntimeExploding = false;
            series2.View = pieSeriesView3;
            this.ccSocialMediaUsers.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series2};
            pieSeriesLabel4.LineVisible = true;
            this.ccSocialMediaUsers.SeriesTemplate.Label = pieSeriesLabel4;
            pieSeriesView4.RuntimeExploding = false;
            this.ccSocialMediaUsers.SeriesTemplate.View = pieSeriesView4;
            this.ccSocialMediaUsers.Size = new System.Drawing.Size(202, 177);
            this.ccSocialMediaUsers.TabIndex = 8;
            chartTitle2.Dock = DevExpress.XtraCharts.ChartTitleDockStyle.Bottom;
            chartTitle2.Font = new System.Drawing.Font("Tahoma", 8F);
            chartTitle2.MaximumLinesCount = 2;
            chartTitle2.WordWrap = true;
            this.ccSocialMediaUsers.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle2});
            this.toolTip1.SetToolTip(this.ccSocialMediaUsers, "Double click on a 'slice' to see details. ");
            this.ccSocialMediaUsers.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.ccSocialMediaUsers_ObjectHotTracked);
            this.ccSocialMediaUsers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ccSocialMediaUsers_MouseDoubleClick);
            // 
            // workSure
            // 
            this.workSure.DataSetName = "WorkSure";
            this.workSure.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ccDocuments
            // 
            this.ccDocuments.DataSource = this.workSure.Data;
            this.ccDocuments.EmptyChartText.Text = "Loading...";
            this.ccDocuments.Legend.Visible = false;
            this.ccDocuments.Location = new System.Drawing.Point(218, 225);
            this.ccDocuments.Name = "ccDocuments";
            pieSeriesLabel5.LineVisible = true;
            pieSeriesLabel5.Visible = false;
            series3.Label = pieSeriesLabel5;
            series3.Name = "Series 1";
            pieSeriesView5.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.MaxValue;
            pieSeriesView5.RuntimeExploding = false;
            series3.View = pieSeriesView5;
            this.ccDocuments.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series3};
            pieSeriesLabel6.LineVisible = true;
            this.ccDocuments.SeriesTemplate.Label = pieSeriesLabel6;
            pieSeriesView6.RuntimeExploding = false;
            this.ccDocuments.SeriesTemplate.View = pieSeriesView6;
            this.ccDocuments.Size = new System.Drawing.Size(202, 177);
            this.ccDocuments.TabIndex = 7;
            chartTitle3.Dock = DevExpress.XtraCharts.ChartTitleDockStyle.Bottom;
            chartTitle3.Font = new System.Drawing.Font("Tahoma", 8F);
            chartTitle3.MaximumLinesCount = 2;
            chartTitle3.WordWrap = true;
            this.ccDocuments.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle3});
            this.toolTip1.SetToolTip(this.ccDocuments, "Double click on a 'slice' to see details. ");
            this.ccDocuments.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.ccDocuments_ObjectHotTracked);
            this.ccDocuments.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ccDocuments_MouseDoubleClick);
            // 
            // ccActiveUsers
            // 
            this.ccActiveUsers.DataSource = this.workSure.Data;
            this.ccActiveUsers.EmptyChartText.Text = "Loading...";
            this.ccActiveUsers.Location = new System.Drawing.Point(218, 28);
            this.ccActiveUsers.Name = "ccActiveUsers";
            pieSeriesLabel7.LineVisible = true;
            pieSeriesLabel7.Visible = false;
            series4.Label = pieSeriesLabel7;
            series4.Name = "Series 1";
            series4.ShowInLegend = false;
            pieSeriesView7.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.MaxValue;
            pieSeriesView7.RuntimeExploding = false;
            series4.View = pieSeriesView7;
            this.ccActiveUsers.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series4};
            pieSeriesLabel8.LineVisible = true;
            this.ccActiveUsers.SeriesTemplate.Label = pieSeriesLabel8;
            pieSeriesView8.RuntimeExploding = false;
            this.ccActiveUsers.SeriesTemplate.View = pieSeriesView8;
            this.ccActiveUsers.Size = new System.Drawing.Size(202, 177);
            this.ccActiveUsers.TabIndex = 6;
            chartTitle4.Dock = DevExpress.XtraCharts.ChartTitleDockStyle.Bottom;
            chartTitle4.Font = new System.Drawing.Font("Tahoma", 8F);
            chartTitle4.MaximumLinesCount = 2;
            chartTitle4.WordWrap = true;
            this.ccActiveUsers.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle4});
            this.toolTip1.SetToolTip(this.ccActiveUsers, "Double click on a 'slice' to see details. ");
            this.ccActiveUsers.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.ccActiveUsers_ObjectHotTracked);
            this.ccActiveUsers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ccActiveUsers_MouseDoubleClick);
            // 
            // ccWebSites
            // 
            this.ccWebSites.DataSource = this.workSure.Data;
            this.ccWebSites.EmptyChartText.Text = "Loading...";
            this.ccWebSites.Legend.Visible = false;
            this.ccWebSites.Location = new System.Drawing.Point(424, 225);
            this.ccWebSites.Name = "ccWebSites";
            pieSeriesLabel9.LineVisible = true;
            pieSeriesLabel9.Visible = false;
            series5.Label = pieSeriesLabel9;
            series5.Name = "Series 1";
            pieSeriesView9.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.MaxValue;
            pieSeriesView9.RuntimeExploding = false;
            series5.View = pieSeriesView9;
            this.ccWebSites.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series5};
            pieSeriesLabel10.LineVisible = true;
            this.ccWebSites.SeriesTemplate.Label = pieSeriesLabel10;
            pieSeriesView10.RuntimeExploding = false;
            this.ccWebSites.SeriesTemplate.View = pieSeriesView10;
            this.ccWebSites.Size = new System.Drawing.Size(180, 177);
            this.ccWebSites.TabIndex = 5;
            chartTitle5.Dock = DevExpress.XtraCharts.ChartTitleDockStyle.Bottom;
            chartTitle5.Font = new System.Drawing.Font("Tahoma", 8F);
            chartTitle5.MaximumLinesCount = 2;
            chartTitle5.WordWrap = true;
            this.ccWebSites.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle5});
            this.toolTip1.SetToolTip(this.ccWebSites, "Double click on a 'slice' to see details. ");
            this.ccWebSites.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.ccWebSites_ObjectHotTracked);
            this.ccWebSites.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ccWebSites_MouseDoubleClick);
            // 
            // ccIdleUsers
            // 
            this.ccIdleUsers.DataSource = this.workSure.Data;
            this.ccIdleUsers.EmptyChartText.Text = "Loading...";
            this.ccIdleUsers.Location = new System.Drawing.Point(424, 28);
            this.ccIdleUsers.Name = "ccIdleUsers";
            pieSeriesLabel11.LineVisible = true;
            pieSeriesLabel11.Visible = false;
            series6.Label = pieSeriesLabel11;
            series6.Name = "Series 1";
            series6.ShowInLegend = false;
            pieSeriesView11.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.MaxValue;
            pieSeriesView11.RuntimeExploding = false;
            series6.View = pieSeriesView11;
            this.ccIdleUsers.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series6};
            pieSeriesLabel12.LineVisible = true;
            this.ccIdleUsers.SeriesTemplate.Label = pieSeriesLabel12;
            pieSeriesView12.RuntimeExploding = false;
            this.ccIdleUsers.SeriesTemplate.View = pieSeriesView12;
            this.ccIdleUsers.Size = new System.Drawing.Size(180, 177);
            this.ccIdleUsers.TabIndex = 4;
            chartTitle6.Dock = DevExpress.XtraCharts.ChartTitleDockStyle.Bottom;
            chartTitle6.Font = new System.Drawing.Font("Tahoma", 8F);
            chartTitle6.MaximumLinesCount = 2;
            chartTitle6.WordWrap = true;
            this.ccIdleUsers.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle6});
            this.toolTip1.SetToolTip(this.ccIdleUsers, "Double click on a 'slice' to see details. ");
            this.ccIdleUsers.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.ccIdleUsers_ObjectHotTracked);
            this.ccIdleUsers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ccIdleUsers_MouseDoubleClick);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.lciApplications});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(616, 414);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem1.Control = this.ccIdleUsers;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(412, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(184, 197);
            this.layoutControlItem1.Text = "Top 5 Idle Users";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(135, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem2.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem2.Control = this.ccWebSites;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(412, 197);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(184, 197);
            this.layoutControlItem2.Text = "Top 5 Web Sites";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(135, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem3.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem3.Control = this.ccActiveUsers;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(206, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(206, 197);
            this.layoutControlItem3.Text = "Top 5 Active Users";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(135, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem4.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem4.Control = this.ccDocuments;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(206, 197);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(206, 197);
            this.layoutControlItem4.Text = "Top 5 Documents";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(135, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem5.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem5.Control = this.ccSocialMediaUsers;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 197);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(206, 197);
            this.layoutControlItem5.Text = "Top 5 Social Media Sites";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(135, 13);
            // 
            // lciApplications
            // 
            this.lciApplications.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lciApplications.AppearanceItemCaption.Options.UseFont = true;
            this.lciApplications.Control = this.ccApplications;
            this.lciApplications.CustomizationFormText = "lciApplications";
            this.lciApplications.Location = new System.Drawing.Point(0, 0);
            this.lciApplications.Name = "lciApplications";
            this.lciApplications.Size = new System.Drawing.Size(206, 197);
            this.lciApplications.Text = "Top 5 Applications";
            this.lciApplications.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciApplications.TextSize = new System.Drawing.Size(135, 13);
            // 
            // tmUpdateCharts
            // 
            this.tmUpdateCharts.Enabled = true;
            this.tmUpdateCharts.Interval = 5000;
            this.tmUpdateCharts.Tick += new System.EventHandler(this.tmUpdateCharts_Tick);
            // 
            // dataBindingSource
            // 
            this.dataBindingSource.DataMember = "Data";
            this.dataBindingSource.DataSource = this.workSure;
            // 
            // DashboardDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 414);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DashboardDlg";
            this.Text = "Dashboard";
            this.Load += new System.EventHandler(this.DashboardDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccApplications)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccSocialMediaUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workSure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccActiveUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccWebSites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccIdleUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciApplications)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraCharts.ChartControl ccSocialMediaUsers;
        private DevExpress.XtraCharts.ChartControl ccDocuments;
        private DevExpress.XtraCharts.ChartControl ccActiveUsers;
        private DevExpress.XtraCharts.ChartControl ccWebSites;
        private DevExpress.XtraCharts.ChartControl ccIdleUsers;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraCharts.ChartControl ccApplications;
        private DevExpress.XtraLayout.LayoutControlItem lciApplications;
        private System.Windows.Forms.Timer tmUpdateCharts;
        private WorkSure workSure;
        private System.Windows.Forms.BindingSource dataBindingSource;
        private DevExpress.XtraPrinting.PrintingSystem printingSystem1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
