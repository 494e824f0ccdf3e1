// Stand-in for the DevExpress control library, namespace DevExpress.XtraCharts, written for this
// project. A ChartControl draws its first series as a pie, binds that series to a DataTable,
// draws its titles and the empty-chart text, and finds the slice under a position (HitTest,
// CalcHitInfo, ObjectHotTracked). Labels, legend, palette and exploding are kept and ignored.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public enum ScaleType
    {
        Qualitative,
        Numerical
    }

    public enum ChartTitleDockStyle
    {
        Top,
        Bottom
    }

    public enum PieExplodeMode
    {
        None,
        MaxValue
    }

    public enum PieSeriesLabelPosition
    {
        Outside,
        Inside
    }

    public enum PointView
    {
        Argument,
        Values
    }

    public enum LegendAlignmentHorizontal
    {
        Left,
        Right
    }

    public enum LegendAlignmentVertical
    {
        Top,
        Bottom
    }

    public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);

    /// <summary>
    /// Only AdditionalObject is carried here; the DevExpress HotTrackEventArgs also has Object,
    /// HitInfo and Cancel.
    /// </summary>
    public class HotTrackEventArgs : EventArgs
    {
        public HotTrackEventArgs(object additionalObject)
        {
            AdditionalObject = additionalObject;
        }

        /// <summary>The SeriesPoint under the mouse, or null.</summary>
        public object AdditionalObject { get; private set; }
    }

    public class ChartHitInfo
    {
        public ChartHitInfo(Series series, SeriesPoint seriesPoint)
        {
            Series = series;
            SeriesPoint = seriesPoint;
        }

        public Series Series { get; private set; }
        public SeriesPoint SeriesPoint { get; private set; }
    }

    /// <summary>
    /// Unlike the DevExpress ChartControl, which draws every series by its view type with a legend
    /// and point labels, this stub paints only the first series, always as a pie, with no legend or
    /// labels.
    /// </summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private const TextFormatFlags TextFlags =
            TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
        private static readonly Color[] Palette =
        {
            Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.IndianRed,
            Color.MediumPurple, Color.Goldenrod, Color.CadetBlue, Color.Sienna
        };

        private readonly SeriesCollection m_series;
        private readonly ChartTitleCollection m_titles;
        private readonly EmptyChartText m_emptyChartText = new EmptyChartText();
        private readonly SeriesBase m_seriesTemplate = new SeriesBase();
        private readonly Legend m_legend = new Legend();

        public ChartControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
            m_series = new SeriesCollection(this);
            m_titles = new ChartTitleCollection(this);
            m_emptyChartText.Owner = this;
        }

        /// <summary>Raised on every mouse move (and on leaving) with the point under the mouse.</summary>
        public event HotTrackEventHandler ObjectHotTracked;

        public SeriesCollection Series
        {
            get { return m_series; }
        }

        public Series[] SeriesSerializable
        {
            get
            {
                Series[] series = new Series[m_series.Count];
                m_series.CopyTo(series, 0);
                return series;
            }
            set
            {
                m_series.Clear();
                if (value != null)
                {
                    foreach (Series series in value)
                        m_series.Add(series);
                }
                Invalidate();
            }
        }

        public ChartTitleCollection Titles
        {
            get { return m_titles; }
        }

        /// <summary>Drawn in the middle while the first series has no point.</summary>
        public EmptyChartText EmptyChartText
        {
            get { return m_emptyChartText; }
        }

        public SeriesBase SeriesTemplate
        {
            get { return m_seriesTemplate; }
        }

        public Legend Legend
        {
            get { return m_legend; }
        }

        /// <summary>Kept and ignored: each series binds through its own DataSource.</summary>
        public object DataSource { get; set; }

        /// <summary>
        /// Never read: slices take the fixed Palette colours by index, whereas DevExpress colours
        /// points from the named palette.
        /// </summary>
        public string PaletteName { get; set; }

        /// <summary>The objects at a client position: the SeriesPoint of the slice there, if any.</summary>
        public object[] HitTest(int x, int y)
        {
            SeriesPoint point = PointAt(new Point(x, y));
            return point == null ? new object[0] : new object[] { point };
        }

        public ChartHitInfo CalcHitInfo(Point pt)
        {
            SeriesPoint point = PointAt(pt);
            return new ChartHitInfo(point == null ? null : m_series[0], point);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<Rectangle> titleBounds = new List<Rectangle>();
            Rectangle plot = PlotBounds(titleBounds);
            for (int i = 0; i < titleBounds.Count; i++)
                TextRenderer.DrawText(e.Graphics, m_titles[i].Text, Font, titleBounds[i], ForeColor, TextFlags);

            if (m_series.Count == 0 || m_series[0].Points.Count == 0)
            {
                TextRenderer.DrawText(e.Graphics, m_emptyChartText.Text, Font, plot, ForeColor,
                    TextFlags | TextFormatFlags.VerticalCenter);
                return;
            }

            Rectangle pie = PieBounds(plot);
            if (pie.Width <= 0)
                return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            List<Slice> slices = Slices();
            for (int i = 0; i < slices.Count; i++)
            {
                using (Brush brush = new SolidBrush(Palette[i % Palette.Length]))
                    e.Graphics.FillPie(brush, pie, slices[i].Start, slices[i].Sweep);
                using (Pen pen = new Pen(BackColor))
                    e.Graphics.DrawPie(pen, pie, slices[i].Start, slices[i].Sweep);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            OnObjectHotTracked(new HotTrackEventArgs(PointAt(e.Location)));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            OnObjectHotTracked(new HotTrackEventArgs(null));
        }

        private void OnObjectHotTracked(HotTrackEventArgs e)
        {
            HotTrackEventHandler handler = ObjectHotTracked;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// The area left for the pie once the titles have taken their lines at the top or bottom;
        /// fills titleBounds (if given) with each title's rectangle, in Titles order.
        /// </summary>
        private Rectangle PlotBounds(List<Rectangle> titleBounds)
        {
            Rectangle area = ClientRectangle;
            area.Inflate(-4, -4);
            foreach (ChartTitle title in m_titles)
            {
                int height = 0;
                if (!string.IsNullOrEmpty(title.Text) && area.Width > 0)
                {
                    height = TextRenderer.MeasureText(title.Text, Font,
                        new Size(area.Width, int.MaxValue), TextFlags).Height;
                    height = Math.Max(0, Math.Min(height, area.Height));
                }
                Rectangle bounds;
                if (title.Dock == ChartTitleDockStyle.Bottom)
                {
                    bounds = new Rectangle(area.X, area.Bottom - height, area.Width, height);
                }
                else
                {
                    bounds = new Rectangle(area.X, area.Y, area.Width, height);
                    area.Y += height;
                }
                area.Height -= height;
                if (titleBounds != null)
                    titleBounds.Add(bounds);
            }
            return area;
        }

        private static Rectangle PieBounds(Rectangle plot)
        {
            int diameter = Math.Max(0, Math.Min(plot.Width, plot.Height) - 8);
            return new Rectangle(plot.X + (plot.Width - diameter) / 2,
                plot.Y + (plot.Height - diameter) / 2, diameter, diameter);
        }

        /// <summary>The slices of the first series, clockwise from twelve o'clock.</summary>
        private List<Slice> Slices()
        {
            List<Slice> slices = new List<Slice>();
            if (m_series.Count == 0)
                return slices;
            double total = 0;
            foreach (SeriesPoint point in m_series[0].Points)
                total += SliceValue(point);
            if (total <= 0)
                return slices;
            double start = -90;
            foreach (SeriesPoint point in m_series[0].Points)
            {
                double sweep = 360 * SliceValue(point) / total;
                if (sweep > 0)
                    slices.Add(new Slice(point, (float)start, (float)sweep));
                start += sweep;
            }
            return slices;
        }

        private static double SliceValue(SeriesPoint point)
        {
            // Negative, NaN and missing values give no slice.
            return point.Values != null && point.Values.Length > 0 && point.Values[0] > 0 ? point.Values[0] : 0;
        }

        private SeriesPoint PointAt(Point pt)
        {
            Rectangle pie = PieBounds(PlotBounds(null));
            if (pie.Width <= 0)
                return null;
            double radius = pie.Width / 2.0;
            double dx = pt.X - (pie.X + radius);
            double dy = pt.Y - (pie.Y + radius);
            if (dx * dx + dy * dy > radius * radius)
                return null;
            // Screen y grows downwards, so this angle runs clockwise like the pie's sweeps.
            double angle = Math.Atan2(dy, dx) * 180 / Math.PI;
            foreach (Slice slice in Slices())
            {
                double offset = ((angle - slice.Start) % 360 + 360) % 360;
                if (offset < slice.Sweep)
                    return slice.Point;
            }
            return null;
        }

        private class Slice
        {
            public Slice(SeriesPoint point, float start, float sweep)
            {
                Point = point;
                Start = start;
                Sweep = sweep;
            }

            public SeriesPoint Point { get; private set; }
            public float Start { get; private set; }
            public float Sweep { get; private set; }
        }
    }

    public class Title
    {
        private string m_text = "";

        internal Control Owner { get; set; }

        public string Text
        {
            get { return m_text; }
            set
            {
                string text = value ?? "";
                if (text == m_text)
                    return;
                m_text = text;
                if (Owner != null)
                    Owner.Invalidate();
            }
        }
    }

    public class ChartTitle : Title
    {
        public ChartTitle()
        {
            WordWrap = true;
        }

        /// <summary>
        /// Titles are drawn in the control's Font and wrap freely, so Font, MaximumLinesCount and
        /// WordWrap have no effect here; DevExpress applies each of them.
        /// </summary>
        public ChartTitleDockStyle Dock { get; set; }
        public Font Font { get; set; }
        public int MaximumLinesCount { get; set; }
        public bool WordWrap { get; set; }
    }

    public class EmptyChartText : Title
    {
    }

    public class ChartTitleCollection : Collection<ChartTitle>
    {
        private readonly ChartControl m_owner;

        internal ChartTitleCollection(ChartControl owner)
        {
            m_owner = owner;
        }

        public void AddRange(ChartTitle[] titles)
        {
            foreach (ChartTitle title in titles)
                Add(title);
        }

        protected override void InsertItem(int index, ChartTitle item)
        {
            item.Owner = m_owner;
            base.InsertItem(index, item);
            m_owner.Invalidate();
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly ChartControl m_owner;

        internal SeriesCollection(ChartControl owner)
        {
            m_owner = owner;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Owner = m_owner;
            base.InsertItem(index, item);
            m_owner.Invalidate();
        }
    }

    /// <summary>
    /// Kept only; no legend is ever drawn, unlike DevExpress, which shows it when Visible at the
    /// given alignment.
    /// </summary>
    public class Legend
    {
        public Legend()
        {
            Visible = true;
        }

        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }
        public LegendAlignmentVertical AlignmentVertical { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>How a series looks; kept and ignored (the pie is drawn the same way).</summary>
    public class SeriesBase
    {
        public SeriesBase()
        {
            ShowInLegend = true;
            SynchronizePointOptions = true;
        }

        public SeriesLabelBase Label { get; set; }
        public SeriesViewBase View { get; set; }
        public PointOptions LegendPointOptions { get; set; }
        public PointOptions PointOptions { get; set; }
        public bool SynchronizePointOptions { get; set; }
        public bool ShowInLegend { get; set; }
    }

    /// <summary>
    /// A series bound to a DataTable: one point per row of the table's DefaultView, with the
    /// ArgumentDataMember column as Argument, the first ValueDataMembers column as the value and
    /// the row's DataRowView as Tag. The points are made again whenever the binding changes.
    /// </summary>
    public class Series : SeriesBase, ISupportInitialize
    {
        private readonly SeriesPointCollection m_points = new SeriesPointCollection();
        private readonly DataMemberCollection m_valueDataMembers;
        private object m_dataSource;
        private string m_argumentDataMember = "";

        public Series()
        {
            m_valueDataMembers = new DataMemberCollection(Bind);
        }

        internal ChartControl Owner { get; set; }

        public string Name { get; set; }

        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; Bind(); }
        }

        public string ArgumentDataMember
        {
            get { return m_argumentDataMember; }
            set { m_argumentDataMember = value ?? ""; Bind(); }
        }

        public DataMemberCollection ValueDataMembers
        {
            get { return m_valueDataMembers; }
        }

        public ScaleType ValueScaleType { get; set; }

        public SeriesPointCollection Points
        {
            get { return m_points; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Only a DataTable source is bound, through its DefaultView; DevExpress also binds other
        /// sources such as lists and DataViews.
        /// </summary>
        private void Bind()
        {
            m_points.Clear();
            DataTable table = m_dataSource as DataTable;
            string valueMember = m_valueDataMembers.Count > 0 ? m_valueDataMembers[0] : "";
            if (table != null && m_argumentDataMember.Length > 0 && valueMember.Length > 0 &&
                table.Columns.Contains(m_argumentDataMember) && table.Columns.Contains(valueMember))
            {
                foreach (DataRowView row in table.DefaultView)
                {
                    object value = row[valueMember];
                    double[] values = { value == DBNull.Value ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture) };
                    m_points.Add(new SeriesPoint(Convert.ToString(row[m_argumentDataMember]), values) { Tag = row });
                }
            }
            if (Owner != null)
                Owner.Invalidate();
        }
    }

    /// <summary>
    /// The value columns of a series, one slot per value of a point (one for a pie). AddRange
    /// fills the slots from the first, so binding again with the same names changes nothing.
    /// </summary>
    public class DataMemberCollection
    {
        private readonly List<string> m_members = new List<string>();
        private readonly Action m_changed;

        internal DataMemberCollection(Action changed)
        {
            m_changed = changed;
        }

        public int Count
        {
            get { return m_members.Count; }
        }

        public string this[int index]
        {
            get { return m_members[index]; }
        }

        public void AddRange(string[] members)
        {
            m_members.Clear();
            m_members.AddRange(members);
            m_changed();
        }
    }

    public class SeriesPoint
    {
        public SeriesPoint(string argument, double[] values)
        {
            Argument = argument;
            Values = values;
        }

        public string Argument { get; private set; }
        public double[] Values { get; private set; }
        public object Tag { get; set; }
    }

    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        internal SeriesPointCollection()
        {
        }
    }

    public abstract class SeriesLabelBase
    {
    }

    public class PieSeriesLabel : SeriesLabelBase, ISupportInitialize
    {
        public PieSeriesLabel()
        {
            Visible = true;
        }

        public bool LineVisible { get; set; }
        public PieSeriesLabelPosition Position { get; set; }
        public bool Visible { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public abstract class SeriesViewBase
    {
    }

    /// <summary>
    /// Exploding settings are stored but never used; DevExpress pulls slices out from the centre
    /// according to them.
    /// </summary>
    public class PieSeriesView : SeriesViewBase, ISupportInitialize
    {
        public double ExplodedDistancePercentage { get; set; }
        public PieExplodeMode ExplodeMode { get; set; }
        public bool RuntimeExploding { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PointOptions
    {
        public PointView PointView { get; set; }
    }

    public class PiePointOptions : PointOptions
    {
        private readonly PercentOptions m_percentOptions = new PercentOptions();

        public PercentOptions PercentOptions
        {
            get { return m_percentOptions; }
        }
    }

    public class PercentOptions
    {
        public bool ValueAsPercent { get; set; }
    }
}
