/*
 * Checks the RRULE text that CreateRecurrence builds for each frequency. Each builder method gets
 * an AppointmentItem whose Recurrence a small lambda fills in over a fixed end date. The expected
 * strings pin down details a change could easily break. The order of COUNT, UNTIL and BYDAY
 * differs between frequencies. Daily rules end in ';', weekly and monthly rules end in CRLF, and
 * yearly rules have both. An appointment without a recurrence, or with input the builder cannot
 * read, yields null rather than an exception.
 */
using System;
using RenviRa;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The RRULE text that the G Suite writer puts on a recurring calendar event.
    /// </summary>
    public class CreateRecurrenceTests
    {
        /// <summary>
        /// Every UNTIL expected below repeats these digits with a Z suffix (20250303T090500Z), so
        /// the builders write the end date as given, with no shift to UTC.
        /// </summary>
        private static readonly DateTime s_EndDate = new DateTime(2025, 3, 3, 9, 5, 0);

        /// <summary>
        /// Only the sub-pattern the lambda touches is filled and RecurrencePattern stays unset, so
        /// these tests rely on each builder reading its own sub-object regardless of
        /// RecurrencePattern.
        /// </summary>
        private static AppointmentItem Appointment(Action<Recurrence> p_Set)
        {
            var l_Recurrence = new Recurrence { RecurrenceEndDate = s_EndDate };
            p_Set(l_Recurrence);
            return new AppointmentItem { RecurrenceObject = l_Recurrence };
        }

        [Fact]
        public void Daily()
        {
            var l_Builder = new CreateRecurrence();
            // Interval 2 with EndAfter and 5 occurrences gives INTERVAL=2;COUNT=5; EndBy in the
            // next case swaps COUNT for UNTIL, taken from the preset end date.
            Assert.Equal("RRULE:FREQ=DAILY;INTERVAL=2;COUNT=5;", l_Builder.CreateDailyRecurrence(Appointment(r =>
                { r.DailyRecurrence.Interval = 2; r.DailyRecurrence.Occurrence = 5; r.DailyRecurrence.EndAfter = true; })));
            Assert.Equal("RRULE:FREQ=DAILY;INTERVAL=1;UNTIL=20250303T090500Z;", l_Builder.CreateDailyRecurrence(Appointment(r =>
                { r.DailyRecurrence.Interval = 1; r.DailyRecurrence.EndBy = true; })));
            // Every weekday: RFC 5545 needs a positive INTERVAL, and the days must stay with or without an end.
            Assert.Equal("RRULE:FREQ=DAILY;INTERVAL=1;COUNT=10;BYDAY=MO,TU,WE,TH,FR;", l_Builder.CreateDailyRecurrence(Appointment(r =>
                { r.DailyRecurrence.Occurrence = 10; r.DailyRecurrence.EndAfter = true; r.DailyRecurrence.EveryWeekDay = true; })));
            // With no end flag set, neither COUNT nor UNTIL appears; Interval is never set here,
            // yet INTERVAL=1 is written.
            Assert.Equal("RRULE:FREQ=DAILY;INTERVAL=1;BYDAY=MO,TU,WE,TH,FR;", l_Builder.CreateDailyRecurrence(Appointment(r =>
                r.DailyRecurrence.EveryWeekDay = true)));
            // In daily rules BYDAY comes before UNTIL, the reverse of the weekly order below.
            Assert.Equal("RRULE:FREQ=DAILY;INTERVAL=1;BYDAY=MO,TU,WE,TH,FR;UNTIL=20250303T090500Z;", l_Builder.CreateDailyRecurrence(Appointment(r =>
                { r.DailyRecurrence.EndBy = true; r.DailyRecurrence.EveryWeekDay = true; })));
            // A bare AppointmentItem has no recurrence to read, and the builder answers null.
            Assert.Null(l_Builder.CreateDailyRecurrence(new AppointmentItem()));
        }

        [Fact]
        public void Weekly()
        {
            var l_Builder = new CreateRecurrence();
            // WeekDays is a ';'-separated list of day numbers with 0 for Sunday, kept in the given
            // order: 1;3;0 gives MO,WE,SU, not a sorted list.
            Assert.Equal("RRULE:FREQ=WEEKLY;INTERVAL=1;COUNT=4;BYDAY=MO,WE,SU\r\n", l_Builder.CreateWeeklyRecurrence(Appointment(r =>
                { r.WeeklyRecurrence.Interval = 1; r.WeeklyRecurrence.Occurrence = 4; r.WeeklyRecurrence.EndAfter = true; r.WeeklyRecurrence.WeekDays = "1;3;0"; })));
            // Here UNTIL precedes BYDAY, and 2;5 maps to TU,FR.
            Assert.Equal("RRULE:FREQ=WEEKLY;INTERVAL=2;UNTIL=20250303T090500Z;BYDAY=TU,FR\r\n", l_Builder.CreateWeeklyRecurrence(Appointment(r =>
                { r.WeeklyRecurrence.Interval = 2; r.WeeklyRecurrence.EndBy = true; r.WeeklyRecurrence.WeekDays = "2;5"; })));
            // No days listed: no empty BYDAY.
            Assert.Equal("RRULE:FREQ=WEEKLY;INTERVAL=1\r\n", l_Builder.CreateWeeklyRecurrence(Appointment(r => r.WeeklyRecurrence.Interval = 1)));
            Assert.Null(l_Builder.CreateWeeklyRecurrence(new AppointmentItem()));
        }

        [Fact]
        public void Monthly()
        {
            var l_Builder = new CreateRecurrence();
            // DayOfMonth 15 becomes BYMONTHDAY=15, placed after COUNT=3.
            Assert.Equal("RRULE:FREQ=MONTHLY;INTERVAL=1;COUNT=3;BYMONTHDAY=15\r\n", l_Builder.CreateMonthlyRecurrence(Appointment(r =>
                { r.MonthlyRecurrence.Interval = 1; r.MonthlyRecurrence.Occurrence = 3; r.MonthlyRecurrence.EndAfter = true; r.MonthlyRecurrence.DayOfMonth = "15"; })));
            // The nth weekday stays when DayOfMonth is empty rather than null.
            Assert.Equal("RRULE:FREQ=MONTHLY;INTERVAL=2;UNTIL=20250303T090500Z;BYDAY=2WE\r\n", l_Builder.CreateMonthlyRecurrence(Appointment(r =>
                { r.MonthlyRecurrence.Interval = 2; r.MonthlyRecurrence.EndBy = true; r.MonthlyRecurrence.Week = 2; r.MonthlyRecurrence.Week_Day = "Wednesday.3"; r.MonthlyRecurrence.DayOfMonth = ""; })));
            // A weekday without its '.' code is an error.
            Assert.Null(l_Builder.CreateMonthlyRecurrence(Appointment(r =>
                { r.MonthlyRecurrence.Interval = 1; r.MonthlyRecurrence.Week = 1; r.MonthlyRecurrence.Week_Day = "3"; })));
        }

        [Fact]
        public void Yearly()
        {
            var l_Builder = new CreateRecurrence();
            // June gives BYMONTH=6; each yearly part keeps its own ';' and the rule still ends in
            // CRLF.
            Assert.Equal("RRULE:FREQ=YEARLY;INTERVAL=1;COUNT=4;BYMONTH=6;\r\n", l_Builder.CreateYearlyRecurrence(Appointment(r =>
                { r.YearlyRecurrence.Interval = 1; r.YearlyRecurrence.Occurrence = 4; r.YearlyRecurrence.EndAfter = true; r.YearlyRecurrence.MonthOfYearEnum = MonthOfYear.June; })));
            // November gives BYMONTH=11, and Fourth with Thursday gives 4TH, which is the week
            // number 4 followed by the day code TH.
            Assert.Equal("RRULE:FREQ=YEARLY;INTERVAL=1;UNTIL=20250303T090500Z;BYMONTH=11;BYDAY=4TH;\r\n", l_Builder.CreateYearlyRecurrence(Appointment(r =>
                { r.YearlyRecurrence.Interval = 1; r.YearlyRecurrence.EndBy = true; r.YearlyRecurrence.MonthOfYearEnum = MonthOfYear.November;
                  r.YearlyRecurrence.WeekEnum = WeekOfMonth.Fourth; r.YearlyRecurrence.WeekDaysEnum = WeekDays.Thursday; })));
            Assert.Null(l_Builder.CreateYearlyRecurrence(new AppointmentItem()));
        }
    }
}
