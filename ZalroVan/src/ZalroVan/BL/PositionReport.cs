/*
 * Holds a vessel id and a reporting date range, given directly or derived from a year and week
 * number, and formats both for display. Setting From or To to a new value clears the week, so Week
 * shows empty once the range no longer comes from a week.
 */
using System;
using System.Globalization;

namespace ZalroVan.BL
{
    public class PositionReport
    {
        private int _vesselId;
        private DateTime _from;
        private DateTime _to;
        private int? _week;

        public PositionReport(int vesselId, DateTime from, DateTime to)
        {
            _vesselId = vesselId;
            _from = from;
            _to = to;
        }
        
        /// <summary>
        /// The range runs from the Monday of the week to one second before the Monday of the
        /// following week, covering the whole week inclusively.
        /// </summary>
        public PositionReport(int vesselId, int year, int week) : this(vesselId, FirstDateOfWeek(year, week), FirstDateOfWeek(year, week + 1).AddSeconds(-1))
        {
            _week = week;
        }
        /// <summary>
        /// Month abbreviations follow the current culture and are upper-cased.
        /// </summary>
        public string Period { get { return string.Format("{0:dd-MMM-yyyy} - {1:dd-MMM-yyyy}", _from, _to).ToUpper(); } }
        public string Week { get { return _week == null ? string.Empty : _week.Value.ToString("D2"); } }
        public DateTime From
        {
            get { return _from; }
            set
            {
                if (_from != value)
                {
                    _from = value;
                    _week = null;
                }
            }
        }

        public DateTime To
        {
            get { return _to; }
            set
            {
                if (_to != value)
                {
                    _to = value;
                    _week = null;
                }
            }
        }

        public int VesselId
        {
            get { return _vesselId; }
            set
            {
                if (_vesselId != value)
                {
                    _vesselId = value;
                }
            }
        }

        /// <summary>
        /// Finds the Monday of a week whose week 1 holds the year's first Thursday. Example: if
        /// January 1 is a Sunday, the offset is 4, GetWeekOfYear gives 1, so week 1 gives weekNum 0
        /// and the result is three days before that Thursday, the Monday after January 1.
        /// </summary>
        private static DateTime FirstDateOfWeek(int year, int weekOfYear)
        {
            DateTime jan1 = new DateTime(year, 1, 1);
 
            int daysOffset = DayOfWeek.Thursday - jan1.DayOfWeek;
 
            DateTime firstThursday = jan1.AddDays(daysOffset);
 
            var cal = CultureInfo.GetCultureInfo("no").Calendar;
            int firstWeek = cal.GetWeekOfYear(firstThursday, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
 
            var weekNum = weekOfYear;
            // When the first Thursday falls in the previous year, its week number is above 1, so
            // no decrement is needed: adding one week from that Thursday already reaches week 1.
            if (firstWeek <= 1)
            {
                weekNum -= 1;
            }
 
            DateTime result = firstThursday.AddDays(weekNum * 7).AddDays(-3);
 
            return result;
        }
    }
}
