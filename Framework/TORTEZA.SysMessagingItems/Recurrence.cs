using System;

namespace TORTEZA.SysMessagingItems
{
    public enum RecType
    {
        OL_DAILY,
        OL_WEEKLY,
        OL_MONTHLY,
        OL_YEARLY
    }

    /// <summary>
    /// The recurrence of an appointment: its pattern, its end date and the settings of that pattern.
    /// </summary>
    public class Recurrence
    {
        public RecType RecurrencePattern;
        public DateTime RecurrenceEndDate;
        public DailyRecurrence DailyRecurrence = new DailyRecurrence();
        public WeeklyRecurrence WeeklyRecurrence = new WeeklyRecurrence();
        public MonthlyRecurrence MonthlyRecurrence = new MonthlyRecurrence();
        public YearlyRecurrence YearlyRecurrence = new YearlyRecurrence();
    }

    public class DailyRecurrence
    {
        public int Interval;
        public int Occurrence;
        public bool EndAfter;
        public bool EndBy;
        public bool EveryWeekDay;
    }

    public class WeeklyRecurrence
    {
        public int Interval;
        public int Occurrence;
        public bool EndAfter;
        public bool EndBy;
        /// <summary>';' separated day codes, "1" (Monday) to "7" or "0" (Sunday).</summary>
        public string WeekDays;
    }

    public class MonthlyRecurrence
    {
        public int Interval;
        public int Occurrence;
        public bool EndAfter;
        public bool EndBy;
        /// <summary>Week of the month, 1 to 5; 0 when the rule names a day of month.</summary>
        public int Week;
        /// <summary>"name.code": the piece after '.' is the weekday code.</summary>
        public string Week_Day;
        public string DayOfMonth;
    }

    public enum MonthOfYear
    {
        None, January, February, March, April, May, June, July, August, September, October, November, December
    }

    public enum WeekOfMonth
    {
        None, First, Second, Third, Fourth, Last
    }

    public enum WeekDays
    {
        Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday
    }

    public class YearlyRecurrence
    {
        public int Interval;
        public int Occurrence;
        public bool EndAfter;
        public bool EndBy;
        public MonthOfYear MonthOfYearEnum;
        public WeekOfMonth WeekEnum;
        public WeekDays WeekDaysEnum;
    }
}
