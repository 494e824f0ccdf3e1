// Stand-in for the Infragistics control library, written for this project. This file covers the
// namespace Infragistics.Win.UltraWinSchedule (UltraCalendarInfo, its data bindings and owners,
// UltraTimelineView and its settings).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    public enum TaskWorkingHourMode { IntervalInsideWorkingHours }

    public enum TimelineViewOwnerGroupingStyle { Interval }

    /// <summary>A timeline's column interval; kept, not applied.</summary>
    public class TimeInterval
    {
        /// <summary>
        /// This stub only stores the interval, whereas the Infragistics timeline uses the primary
        /// interval to set the span of time each of its columns covers.
        /// </summary>
        public int Interval { get; set; }
    }

    /// <summary>An owner of appointments; only the unassigned owner is an object here.</summary>
    public class Owner
    {
        private readonly UltraCalendarInfo m_info;
        private bool m_visible = true;

        internal Owner(UltraCalendarInfo info)
        {
            m_info = info;
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; m_info.OnChanged(); }
        }
    }

    /// <summary>
    /// The Infragistics collection holds the owners and lets them be added and looked up. This stub
    /// offers only the unassigned owner, so bound owners exist only as table rows, which GetRows
    /// reads.
    /// </summary>
    public class OwnersCollection
    {
        internal OwnersCollection(UltraCalendarInfo info)
        {
            UnassignedOwner = new Owner(info);
        }

        /// <summary>Holds the appointments whose owner key matches no bound owner.</summary>
        public Owner UnassignedOwner { get; private set; }
    }

    /// <summary>Binds a table of a DataSet; every change to the binding or to the table's rows is reported.</summary>
    public abstract class CalendarDataBinding
    {
        private readonly UltraCalendarInfo m_info;

        internal CalendarDataBinding(UltraCalendarInfo info)
        {
            m_info = info;
        }

        public Control BindingContextControl { get; set; }

        internal DataTable Table { get; private set; }

        public object DataSource { get; private set; }

        /// <summary>
        /// This stub accepts only a DataSet and binds the table that dataMember names, or no table
        /// when the set has none by that name. The Infragistics binding takes any data source
        /// object.
        /// </summary>
        public void SetDataBinding(DataSet dataSource, string dataMember)
        {
            DataSource = dataSource;
            if (Table != null)
            {
                Table.RowChanged -= TableChanged;
                Table.RowDeleted -= TableChanged;
                Table.TableCleared -= TableCleared;
            }
            Table = dataSource == null ? null : dataSource.Tables[dataMember];
            if (Table != null)
            {
                Table.RowChanged += TableChanged;
                Table.RowDeleted += TableChanged;
                Table.TableCleared += TableCleared;
            }
            m_info.OnChanged();
        }

        /// <summary>Sets a member name and reports the change.</summary>
        protected void SetMember(ref string member, string value)
        {
            member = value;
            m_info.OnChanged();
        }

        /// <summary>The value of the member's column in the row, or null without such a column or value.</summary>
        internal object Read(DataRow row, string member)
        {
            if (string.IsNullOrEmpty(member) || !Table.Columns.Contains(member) || row.RowState == DataRowState.Deleted || row.IsNull(member))
                return null;
            return row[member];
        }

        private void TableChanged(object sender, DataRowChangeEventArgs e)
        {
            m_info.OnChanged();
        }

        private void TableCleared(object sender, DataTableClearEventArgs e)
        {
            m_info.OnChanged();
        }
    }

    public class AppointmentsDataBinding : CalendarDataBinding
    {
        private string m_startDateTimeMember;
        private string m_endDateTimeMember;
        private string m_subjectMember;
        private string m_ownerKeyMember;

        internal AppointmentsDataBinding(UltraCalendarInfo info) : base(info)
        {
        }

        public string StartDateTimeMember
        {
            get { return m_startDateTimeMember; }
            set { SetMember(ref m_startDateTimeMember, value); }
        }

        public string EndDateTimeMember
        {
            get { return m_endDateTimeMember; }
            set { SetMember(ref m_endDateTimeMember, value); }
        }

        public string SubjectMember
        {
            get { return m_subjectMember; }
            set { SetMember(ref m_subjectMember, value); }
        }

        public string OwnerKeyMember
        {
            get { return m_ownerKeyMember; }
            set { SetMember(ref m_ownerKeyMember, value); }
        }
    }

    public class OwnersDataBinding : CalendarDataBinding
    {
        private string m_keyMember;
        private string m_visibleMember;

        internal OwnersDataBinding(UltraCalendarInfo info) : base(info)
        {
        }

        public string KeyMember
        {
            get { return m_keyMember; }
            set { SetMember(ref m_keyMember, value); }
        }

        public string VisibleMember
        {
            get { return m_visibleMember; }
            set { SetMember(ref m_visibleMember, value); }
        }
    }

    /// <summary>One appointment as drawn: its time span and subject.</summary>
    internal class TimelineBar
    {
        public DateTime Start;
        public DateTime End;
        public string Subject;
    }

    /// <summary>One owner as drawn: its header and its appointments.</summary>
    internal class TimelineRow
    {
        public string Header;
        public List<TimelineBar> Bars = new List<TimelineBar>();
    }

    /// <summary>
    /// The owners and appointments, read from the bound tables. An appointment belongs to the owner
    /// whose key equals its owner key, or to the unassigned owner when no owner has that key.
    /// </summary>
    public class UltraCalendarInfo : Component
    {
        internal const string UnassignedHeader = "(Unassigned)";

        public UltraCalendarInfo(IContainer container)
        {
            if (container != null)
                container.Add(this);
            DataBindingsForAppointments = new AppointmentsDataBinding(this);
            DataBindingsForOwners = new OwnersDataBinding(this);
            Owners = new OwnersCollection(this);
        }

        public AppointmentsDataBinding DataBindingsForAppointments { get; private set; }
        public OwnersDataBinding DataBindingsForOwners { get; private set; }
        public OwnersCollection Owners { get; private set; }
        public TaskWorkingHourMode TaskWorkingHourMode { get; set; }

        /// <summary>Raised whenever anything that is drawn may have changed.</summary>
        internal event EventHandler Changed;

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The visible owners in table order (the unassigned owner first) with their appointments.</summary>
        internal List<TimelineRow> GetRows()
        {
            List<TimelineRow> rows = new List<TimelineRow>();
            Dictionary<string, TimelineRow> byKey = new Dictionary<string, TimelineRow>();
            HashSet<string> allKeys = new HashSet<string>();
            TimelineRow unassigned = null;
            if (Owners.UnassignedOwner.Visible)
            {
                unassigned = new TimelineRow { Header = UnassignedHeader };
                rows.Add(unassigned);
            }

            OwnersDataBinding owners = DataBindingsForOwners;
            if (owners.Table != null)
            {
                foreach (DataRow row in owners.Table.Rows)
                {
                    object key = owners.Read(row, owners.KeyMember);
                    if (key == null || !allKeys.Add(Convert.ToString(key, CultureInfo.InvariantCulture)))
                        continue;
                    object visible = owners.Read(row, owners.VisibleMember);
                    if (visible != null && !Convert.ToBoolean(visible, CultureInfo.InvariantCulture))
                        continue;
                    TimelineRow owner = new TimelineRow { Header = Convert.ToString(key, CultureInfo.InvariantCulture) };
                    byKey.Add(owner.Header, owner);
                    rows.Add(owner);
                }
            }

            AppointmentsDataBinding appointments = DataBindingsForAppointments;
            if (appointments.Table != null)
            {
                foreach (DataRow row in appointments.Table.Rows)
                {
                    object start = appointments.Read(row, appointments.StartDateTimeMember);
                    object end = appointments.Read(row, appointments.EndDateTimeMember);
                    if (start == null || end == null)
                        continue;
                    string key = Convert.ToString(appointments.Read(row, appointments.OwnerKeyMember), CultureInfo.InvariantCulture);
                    TimelineRow owner;
                    if (!byKey.TryGetValue(key, out owner))
                        owner = allKeys.Contains(key) ? null : unassigned;
                    if (owner == null)
                        continue;
                    owner.Bars.Add(new TimelineBar
                    {
                        Start = Convert.ToDateTime(start, CultureInfo.CurrentCulture),
                        End = Convert.ToDateTime(end, CultureInfo.CurrentCulture),
                        Subject = Convert.ToString(appointments.Read(row, appointments.SubjectMember), CultureInfo.CurrentCulture)
                    });
                }
            }
            return rows;
        }
    }

    /// <summary>
    /// Today's appointments of the CalendarInfo: one row per visible owner, headed by the owner
    /// key, with each appointment a bar labelled with its subject along the hours of the day (the
    /// hours holding appointments, or the whole day when there are none). Scrolls when the rows
    /// do not fit. Redraws whenever the CalendarInfo's bindings, owners or tables change.
    /// </summary>
    public class UltraTimelineView : ScrollableControl, ISupportInitialize
    {
        private const int AxisHeight = 22;
        private const int MinRowHeight = 24;
        private const int MaxRowHeight = 40;
        private const int RightMargin = 40;
        private UltraCalendarInfo m_calendarInfo;

        public UltraTimelineView()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            AutoScroll = true;
        }

        public UltraCalendarInfo CalendarInfo
        {
            get { return m_calendarInfo; }
            set
            {
                if (m_calendarInfo != null)
                    m_calendarInfo.Changed -= CalendarInfoChanged;
                m_calendarInfo = value;
                if (m_calendarInfo != null)
                    m_calendarInfo.Changed += CalendarInfoChanged;
                Invalidate();
            }
        }

        /// <summary>
        /// This stub only stores these three flags and draws bars that cannot be resized, created
        /// or opened in a dialog. The Infragistics timeline lets the user resize and create
        /// appointments and open the appointment dialog according to them.
        /// </summary>
        public bool AllowAppointmentResize { get; set; }
        public bool AutoAppointmentCreate { get; set; }
        public bool AutoAppointmentDialog { get; set; }
        /// <summary>
        /// This stub also only stores these values. It fits the shown hours to the control's width
        /// and the rows to its height, between 24 and 40 pixels each, instead of using a column
        /// width or a count of owners per view.
        /// </summary>
        public int ColumnWidth { get; set; }
        public int MaximumOwnersInView { get; set; }
        public TimelineViewOwnerGroupingStyle OwnerGroupingStyle { get; set; }
        public TextOrientationInfo OwnerHeaderTextOrientation { get; set; }
        public TimeInterval PrimaryInterval { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        private void CalendarInfoChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// The Infragistics timeline can scroll through dates, but this stub paints only today. It
        /// cuts appointments off at midnight and spans the whole hours they cover: bars from 09:30
        /// to 11:15 give an axis from 09:00 to 12:00.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            List<TimelineRow> rows = m_calendarInfo == null ? new List<TimelineRow>() : m_calendarInfo.GetRows();

            // Keep today's part of each appointment and find the hours they cover.
            DateTime day = DateTime.Today;
            DateTime first = day.AddDays(1);
            DateTime last = day;
            foreach (TimelineRow row in rows)
            {
                row.Bars.RemoveAll(bar => bar.End < day || bar.Start >= day.AddDays(1) || bar.End < bar.Start);
                foreach (TimelineBar bar in row.Bars)
                {
                    bar.Start = bar.Start < day ? day : bar.Start;
                    bar.End = bar.End > day.AddDays(1) ? day.AddDays(1) : bar.End;
                    first = bar.Start < first ? bar.Start : first;
                    last = bar.End > last ? bar.End : last;
                }
            }
            DateTime from = first <= last ? day.AddHours(first.Hour) : day;
            DateTime to = first <= last ? day.AddHours(Math.Ceiling((last - day).TotalHours)) : day.AddDays(1);
            if (to <= from)
                to = from.AddHours(1);

            int headerWidth = 60;
            foreach (TimelineRow row in rows)
                headerWidth = Math.Max(headerWidth, TextRenderer.MeasureText(row.Header, Font).Width + 12);
            headerWidth = Math.Min(headerWidth, Math.Max(60, ClientSize.Width / 3));
            int rowHeight = rows.Count == 0 ? MaxRowHeight : Math.Max(MinRowHeight, Math.Min(MaxRowHeight, (ClientSize.Height - AxisHeight) / rows.Count));
            Size scrollSize = new Size(0, AxisHeight + rows.Count * rowHeight);
            if (AutoScrollMinSize != scrollSize)
                AutoScrollMinSize = scrollSize;
            g.TranslateTransform(0, AutoScrollPosition.Y);

            // The right margin leaves room for the last hour's label.
            int width = Math.Max(1, ClientSize.Width - headerWidth - RightMargin);
            double hours = (to - from).TotalHours;
            Func<DateTime, int> xOf = time => headerWidth + (int)Math.Round((time - from).TotalHours / hours * width);
            int bottom = AxisHeight + rows.Count * rowHeight;

            // The hour axis and the hour lines.
            int step = 1;
            while (step < 24 && width / hours * step < TextRenderer.MeasureText("00:00", Font).Width + 8)
                step++;
            for (DateTime hour = from; hour <= to; hour = hour.AddHours(step))
            {
                int x = xOf(hour);
                g.DrawLine(Pens.Gainsboro, x, AxisHeight, x, bottom);
                g.DrawLine(SystemPens.ControlDark, x, AxisHeight - 5, x, AxisHeight);
                TextRenderer.DrawText(g, hour == day.AddDays(1) ? "24:00" : hour.ToString("HH:mm", CultureInfo.InvariantCulture), Font, new Point(x + 2, 3), ForeColor);
            }
            g.DrawLine(SystemPens.ControlDark, 0, AxisHeight, ClientSize.Width, AxisHeight);

            // One row per owner: its header, then its appointments as labelled bars.
            using (Brush barBrush = new SolidBrush(Color.FromArgb(173, 201, 232)))
            using (Pen barPen = new Pen(Color.FromArgb(70, 110, 160)))
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    int y = AxisHeight + i * rowHeight;
                    Rectangle header = new Rectangle(0, y, headerWidth, rowHeight);
                    g.FillRectangle(SystemBrushes.Control, header);
                    TextRenderer.DrawText(g, rows[i].Header, Font, header, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                    g.DrawLine(SystemPens.ControlDark, 0, y + rowHeight, ClientSize.Width, y + rowHeight);
                    foreach (TimelineBar bar in rows[i].Bars)
                    {
                        Rectangle r = new Rectangle(xOf(bar.Start), y + 3, Math.Max(2, xOf(bar.End) - xOf(bar.Start)), rowHeight - 6);
                        g.FillRectangle(barBrush, r);
                        g.DrawRectangle(barPen, r);
                        if (r.Width > 12)
                            TextRenderer.DrawText(g, bar.Subject, Font, r, Color.Black, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                    }
                }
            }
            g.DrawLine(SystemPens.ControlDark, headerWidth, 0, headerWidth, bottom);
        }
    }
}
