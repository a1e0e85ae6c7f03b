/*
 * Turns an appointment's recurrence settings into iCalendar RRULE text. One public builder per
 * frequency reads its own sub-object of RecurrenceObject, and a private helper maps ';'-separated
 * numeric day codes to two-letter weekday codes for the weekly, monthly and yearly rules. Each
 * builder uses Interval, Occurrence and the EndAfter and EndBy flags to choose a COUNT ending, an
 * UNTIL ending or no ending. The UNTIL stamp is formatted by hand from the shared
 * RecurrenceEndDate, and the pieces are then joined in a fixed order. The only shared state is the
 * static logger, and each method catches and logs its own exceptions, so a failed builder returns
 * null rather than throwing. The builders keep nothing between calls, so they can be called in any
 * order.
 */
using System;
using Logger;
using TORTEZA.SysMessagingItems;

namespace RenviRa
{
    /// <summary>
    /// Builds the RRULE lines for daily, weekly, monthly and yearly appointments. Each builder logs
    /// and returns null if reading the recurrence settings throws.
    /// </summary>
    public class CreateRecurrence
    {
        #region Members

        /// <summary>
        /// This logger is shared by every instance, and it is constructed with an empty name.
        /// </summary>
        public static ExceptionLogger m_objLogFile = new ExceptionLogger("");

        #endregion Members

        #region Daily Recurrence

        /// <summary>
        /// This function is used to create a daily recurrence string.
        /// </summary>
        /// <param name="p_AppointmentItem">AppointmentItem contains the user specified recurrence information</param>
        /// <returns>RFC 2445 formatted recurrence string</returns>
        public string CreateDailyRecurrence(AppointmentItem p_AppointmentItem)
        {
            // The method name goes with each logged error so the log shows which builder failed;
            // the first logger argument is the same fixed string in every method of this class.
            var l_strMethodName = "CreateDailyRecurrence";
            // Stays null until a whole rule string has been concatenated and assigned, so an
            // exception anywhere in the try block leaves null as the return value.
            string l_strRecurrence = null;
            // Every read goes through p_AppointmentItem.RecurrenceObject.DailyRecurrence, so a
            // null item or a null nested object raises a NullReferenceException, which the catch
            // turns into a logged null result.
            try
            {
                //EveryWeekDay should not be mixed with interval and we have to handle it separately
                var DAYS = "MO,TU,WE,TH,FR";
                //After N occurrences 
                if (p_AppointmentItem.RecurrenceObject.DailyRecurrence.Interval != 0 &&
                    p_AppointmentItem.RecurrenceObject.DailyRecurrence.Occurrence != 0 &&
                    p_AppointmentItem.RecurrenceObject.DailyRecurrence.EndAfter)
                {
                    // Daily rules end with a semicolon and no line break, unlike the weekly,
                    // monthly and yearly rules. For example, Interval 2 and Occurrence 5 give
                    // "RRULE:FREQ=DAILY;INTERVAL=2;COUNT=5;".
                    l_strRecurrence = "RRULE:FREQ=DAILY;INTERVAL=" +
                                      p_AppointmentItem.RecurrenceObject.DailyRecurrence.Interval +
                                      ";COUNT=" + p_AppointmentItem.RecurrenceObject.DailyRecurrence.Occurrence +
                                      ";";
                }
                else if ((p_AppointmentItem.RecurrenceObject.DailyRecurrence.Interval != 0 || p_AppointmentItem.RecurrenceObject.DailyRecurrence.EveryWeekDay) &&
                         p_AppointmentItem.RecurrenceObject.DailyRecurrence.EndBy)
                {
                    // Only the UNTIL branch needs an end stamp, and it is assembled from six
                    // separately formatted parts.
                    string l_RecurrenceRangeEndDate = null;
                    // The end date parts are written as they are, with no time zone conversion,
                    // yet the result is suffixed with Z below. The stored value is therefore taken
                    // as UTC.
                    string l_strYearEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Year.ToString();
                    string l_strMonthEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month.ToString();
                    string l_strDayEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day.ToString();

                    string l_strHourEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour.ToString();
                    string l_strMinutesEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute.ToString();
                    string l_strSecondsEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second.ToString();

                    // Each part from 1 to 9 gets a leading zero so the stamp keeps fixed width.
                    // The year is not padded. Hour, minute and second also pad 0, while month and
                    // day never reach 0.
                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month <= 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month >= 10)
                    {
                    }
                    else
                    {
                        // Example: month 7 becomes "07", while month 12 matches the first test,
                        // lands in the empty block and stays "12"; the empty blocks exist only to
                        // invert the condition.
                        l_strMonthEndDate = "0" + l_strMonthEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day <= 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day >= 10)
                    {
                    }
                    else
                    {
                        l_strDayEndDate = "0" + l_strDayEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour >= 10)
                    {
                    }
                    else
                    {
                        // The lower bound here is < 0 rather than <= 0 as for month and day. For
                        // example, 23:00:07 gives "23", "00" and "07".
                        l_strHourEndDate = "0" + l_strHourEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute >= 10)
                    {
                    }
                    else
                    {
                        l_strMinutesEndDate = "0" + l_strMinutesEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second >= 10)
                    {
                    }
                    else
                    {
                        l_strSecondsEndDate = "0" + l_strSecondsEndDate;
                    }

                    // This gives a basic format UTC stamp. For example, 3 March 2025 at 9:05:00
                    // becomes "20250303T090500Z".
                    l_RecurrenceRangeEndDate = l_strYearEndDate + l_strMonthEndDate + l_strDayEndDate + "T" +
                                               l_strHourEndDate + l_strMinutesEndDate + l_strSecondsEndDate + "Z";

                    // Here EveryWeekDay overrides Interval, forcing INTERVAL=1 and listing the
                    // five weekdays. For example, Interval 3 with EveryWeekDay and an end of 3
                    // March 2025 09:05:00 gives
                    // "RRULE:FREQ=DAILY;INTERVAL=1;BYDAY=MO,TU,WE,TH,FR;UNTIL=20250303T090500Z;".
                    l_strRecurrence = "RRULE:FREQ=DAILY;INTERVAL=" +
                                      (p_AppointmentItem.RecurrenceObject.DailyRecurrence.EveryWeekDay ? "1;BYDAY=" + DAYS : p_AppointmentItem.RecurrenceObject.DailyRecurrence.Interval.ToString()) + ";UNTIL=" +
                                      l_RecurrenceRangeEndDate +
                                      ";";
                }
                else if (p_AppointmentItem.RecurrenceObject.DailyRecurrence.Interval == 0 &&
                         p_AppointmentItem.RecurrenceObject.DailyRecurrence.Occurrence > 0 &&
                         p_AppointmentItem.RecurrenceObject.DailyRecurrence.EndAfter &&
                         p_AppointmentItem.RecurrenceObject.DailyRecurrence.EveryWeekDay)
                {
                    // Reached only when Interval is 0, because the first branch is tested first
                    // and takes a non-zero Interval with EndAfter and Occurrence even when
                    // EveryWeekDay is set. For example, Occurrence 10 gives
                    // "RRULE:FREQ=DAILY;INTERVAL=1;COUNT=10;BYDAY=MO,TU,WE,TH,FR;". Anything else
                    // falls to the open-ended rule below, such as "RRULE:FREQ=DAILY;INTERVAL=3;"
                    // for Interval 3.
                    l_strRecurrence = "RRULE:FREQ=DAILY;INTERVAL=1" +
                                      ";COUNT=" + p_AppointmentItem.RecurrenceObject.DailyRecurrence.Occurrence +
                                      ";BYDAY=" + DAYS + ";";
                }
                else
                    l_strRecurrence = "RRULE:FREQ=DAILY;INTERVAL=" +
                                      (p_AppointmentItem.RecurrenceObject.DailyRecurrence.EveryWeekDay ? "1;BYDAY=" + DAYS : p_AppointmentItem.RecurrenceObject.DailyRecurrence.Interval.ToString()) + ";";

                // View the complete daily recurrence RFC2445 spec at http://tools.ietf.org/html/rfc2445.html#page-125
            }
            catch (Exception e)
            {
                // Only the exception message is logged, not the stack trace, and control then
                // falls through to return the still-null result.
                m_objLogFile.LogError("GmailEngine", l_strMethodName, e.Message);
            }

            // Returns null when the catch ran; otherwise it returns one of the four rule shapes,
            // each ending in ";" with no line break.
            return l_strRecurrence;
        }

        #endregion Daily Recurrence

        #region MonthlyRecurrence

        /// <summary>
        /// Builds a monthly RRULE from either a day of month or an nth weekday, with a COUNT
        /// ending, an UNTIL ending or no end. Each rule ends with CRLF.
        /// </summary>
        public string CreateMonthlyRecurrence(AppointmentItem p_AppointmentItem)
        {
            // Identifies this builder in the error log entries.
            var l_strMethodName = "CreateMonthlyRecurrence";
            string l_strRecurrence = null;
            // Any exception while reading the monthly settings, including the index failure on
            // Week_Day noted below, is logged and leaves the result null.
            try
            {
                // Despite its name, this ends up holding the whole ";BYDAY=..." fragment. It stays
                // null when Week is 0 or Week_Day is empty, and concatenating null adds no text,
                // so the rule then has no weekday selector.
                string l_strNumWeek = null;
                // Holds ";BYMONTHDAY=..." when DayOfMonth is filled, or null otherwise.
                string l_strDay = null;
                // Week_Day is split on '.', and the second piece holds the weekday code. A value
                // without a '.' makes the index throw, which sends the whole method to the catch
                // block and returns null.
                if (p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Week != 0 &&
                    !String.IsNullOrEmpty(p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Week_Day))
                {
                    l_strNumWeek = p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Week.ToString();
                    // Only index 1 is used, so for a value such as "a.3.5" the piece "3" is mapped
                    // and any later pieces are ignored.
                    var dayArray = p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Week_Day.Split('.');
                    // The week number is placed directly before the day code. For example, Week 2
                    // and day code "3" give ";BYDAY=2WE".
                    l_strNumWeek = ";BYDAY=" + l_strNumWeek + GetWeekdaysString(dayArray[1]);
                }

                // The day of month is copied verbatim into BYMONTHDAY, with no checks.
                if (!(String.IsNullOrEmpty(p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.DayOfMonth)))
                {
                    l_strDay = ";BYMONTHDAY=" + p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.DayOfMonth;
                }

                // COUNT needs a non-zero Interval, a non-zero Occurrence and EndAfter. If EndAfter
                // is set but Occurrence is 0, control moves on to the UNTIL test and then to the
                // open-ended branch, so no COUNT is written.
                if (p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Interval != 0 &&
                    p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Occurrence != 0 &&
                    p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.EndAfter)
                {
                    // A filled DayOfMonth takes precedence, and the BYDAY fragment built above is
                    // dropped even if Week and Week_Day were also set.
                    if (!String.IsNullOrEmpty(p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.DayOfMonth))
                    {
                        // Example: Interval 1, Occurrence 6 and DayOfMonth "15" give
                        // "RRULE:FREQ=MONTHLY;INTERVAL=1;COUNT=6;BYMONTHDAY=15\r\n".
                        l_strRecurrence = "RRULE:FREQ=MONTHLY;INTERVAL=" +
                                          p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Interval +
                                          ";COUNT=" +
                                          p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Occurrence + l_strDay +
                                          "\r\n";
                    }
                    else
                    {
                        // Example: Interval 1, Occurrence 6, Week 2 and Week_Day "a.3" give
                        // "RRULE:FREQ=MONTHLY;INTERVAL=1;COUNT=6;BYDAY=2WE\r\n".
                        l_strRecurrence = "RRULE:FREQ=MONTHLY;INTERVAL=" +
                                          p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Interval +
                                          ";COUNT=" +
                                          p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Occurrence +
                                          l_strNumWeek + "\r\n";
                    }
                }
                else if (p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Interval != 0 &&
                         p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.EndBy)
                {
                    // The end date stamp is built the same way as in the daily rule, giving
                    // yyyyMMddTHHmmssZ.
                    string l_RecurrenceRangeEndDate = null;
                    string l_strYearEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Year.ToString();
                    string l_strMonthEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month.ToString();
                    string l_strDayEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day.ToString();

                    string l_strHourEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour.ToString();
                    string l_strMinutesEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute.ToString();
                    string l_strSecondsEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second.ToString();

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month <= 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month >= 10)
                    {
                    }
                    else
                    {
                        l_strMonthEndDate = "0" + l_strMonthEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day <= 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day >= 10)
                    {
                    }
                    else
                    {
                        l_strDayEndDate = "0" + l_strDayEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour >= 10)
                    {
                    }
                    else
                    {
                        l_strHourEndDate = "0" + l_strHourEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute >= 10)
                    {
                    }
                    else
                    {
                        l_strMinutesEndDate = "0" + l_strMinutesEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second >= 10)
                    {
                    }
                    else
                    {
                        l_strSecondsEndDate = "0" + l_strSecondsEndDate;
                    }

                    // Example: an end of 31 December 2026 at midnight gives "20261231T000000Z".
                    l_RecurrenceRangeEndDate = l_strYearEndDate + l_strMonthEndDate + l_strDayEndDate + "T" +
                                               l_strHourEndDate + l_strMinutesEndDate + l_strSecondsEndDate + "Z";
                    // The same precedence of DayOfMonth over the weekday fragment applies as in
                    // the COUNT branch.
                    if (!String.IsNullOrEmpty(p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.DayOfMonth))
                    {
                        // UNTIL comes before the day selector. For example, Interval 2 and
                        // DayOfMonth "1" with the stamp above give
                        // "RRULE:FREQ=MONTHLY;INTERVAL=2;UNTIL=20261231T000000Z;BYMONTHDAY=1\r\n".
                        l_strRecurrence = "RRULE:FREQ=MONTHLY;INTERVAL=" +
                                          p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Interval +
                                          ";UNTIL=" +
                                          l_RecurrenceRangeEndDate + l_strDay + "\r\n";
                    }
                    else
                    {
                        l_strRecurrence = "RRULE:FREQ=MONTHLY;INTERVAL=" +
                                          p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Interval +
                                          ";UNTIL=" +
                                          l_RecurrenceRangeEndDate +
                                          l_strNumWeek + "\r\n";
                    }
                }
                else
                {
                    // With no ending, only INTERVAL and the day selector remain.
                    if (!String.IsNullOrEmpty(p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.DayOfMonth))
                    {
                        // Reached when neither ending test passes. For example, Interval 1 and
                        // DayOfMonth "15" give "RRULE:FREQ=MONTHLY;INTERVAL=1;BYMONTHDAY=15\r\n".
                        l_strRecurrence = "RRULE:FREQ=MONTHLY;INTERVAL=" +
                                          p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Interval +
                                          l_strDay +
                                          "\r\n";
                    }
                    else
                    {
                        // When Week was 0 or Week_Day empty, l_strNumWeek is null, and the result
                        // is just the frequency and interval followed by CRLF.
                        l_strRecurrence = "RRULE:FREQ=MONTHLY;INTERVAL=" +
                                          p_AppointmentItem.RecurrenceObject.MonthlyRecurrence.Interval +
                                          l_strNumWeek + "\r\n";
                    }
                }

                // View the complete Monthly recurrence RFC2445 spec at http://tools.ietf.org/html/rfc2445.html#page-125
            }
            catch (Exception e)
            {
                // Logs the message only; the result stays null.
                m_objLogFile.LogError("GmailEngine", l_strMethodName, e.Message);
            }

            // Returns null after a logged failure; otherwise it returns a single CRLF-terminated
            // rule.
            return l_strRecurrence;
        }

        #endregion MonthlyRecurrence

        #region WeeklyRecurrence

        /// <summary>
        /// Builds a weekly RRULE. The days come from WeekDays, a ';' separated list of numeric day
        /// codes.
        /// </summary>
        public string CreateWeeklyRecurrence(AppointmentItem p_AppointmentItem)
        {
            // Stays null if the catch runs. Every successful branch ends the rule with CRLF and no
            // trailing semicolon.
            string l_WeeklyRecurrence = null;
            var l_strMethodName = "CreateWeeklyRecurrence";
            try
            {
                // COUNT needs a non-zero Interval, a non-zero Occurrence and EndAfter. If any of
                // them is missing, control moves on to the EndBy test and then to the open-ended
                // branch.
                if (p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.Interval != 0 &&
                    p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.Occurrence != 0 &&
                    p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.EndAfter)
                {
                    string l_strDayOfWeek = null;
                    // With a COUNT ending, BYDAY is left out entirely when WeekDays is null.
                    if (p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.WeekDays != null)
                    {
                        // GetWeekdaysString turns a list such as "1;3;5" into "MO,WE,FR".
                        l_strDayOfWeek = GetWeekdaysString(p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.WeekDays);

                        // Example: Interval 2, Occurrence 10 and WeekDays "1;3;5" give
                        // "RRULE:FREQ=WEEKLY;INTERVAL=2;COUNT=10;BYDAY=MO,WE,FR\r\n". This branch
                        // tests WeekDays only for null, so a non-null value that maps to no codes
                        // still writes ";BYDAY=" with nothing after it. The other two branches
                        // test the mapped text against "".
                        l_WeeklyRecurrence = "RRULE:FREQ=WEEKLY;INTERVAL=" +
                                             p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.Interval + ";COUNT=" +
                                             p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.Occurrence +
                                             ";BYDAY=" + l_strDayOfWeek + "\r\n";
                    }
                    else
                    {
                        // Example: Interval 1 and Occurrence 3 with a null WeekDays give
                        // "RRULE:FREQ=WEEKLY;INTERVAL=1;COUNT=3\r\n".
                        l_WeeklyRecurrence = "RRULE:FREQ=WEEKLY;INTERVAL=" +
                                             p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.Interval +
                                             ";COUNT=" + p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.Occurrence +
                                             "\r\n";
                    }
                }
                else if (p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.Interval != 0 &&
                         p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.EndBy)
                {
                    string l_RecurrenceRangeEndDate = null;

                    string l_strYearEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Year.ToString();
                    string l_strMonthEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month.ToString();
                    string l_strDayEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day.ToString();

                    string l_strHourEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour.ToString();
                    string l_strMinutesEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute.ToString();
                    string l_strSecondsEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second.ToString();

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month <= 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month >= 10)
                    {
                    }
                    else
                    {
                        l_strMonthEndDate = "0" + l_strMonthEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day <= 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day >= 10)
                    {
                    }
                    else
                    {
                        l_strDayEndDate = "0" + l_strDayEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour >= 10)
                    {
                    }
                    else
                    {
                        l_strHourEndDate = "0" + l_strHourEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute >= 10)
                    {
                    }
                    else
                    {
                        l_strMinutesEndDate = "0" + l_strMinutesEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second >= 10)
                    {
                    }
                    else
                    {
                        l_strSecondsEndDate = "0" + l_strSecondsEndDate;
                    }

                    // Example: an end of 5 June 2026 at 18:30:00 gives "20260605T183000Z".
                    l_RecurrenceRangeEndDate = l_strYearEndDate + l_strMonthEndDate + l_strDayEndDate + "T" +
                                               l_strHourEndDate + l_strMinutesEndDate + l_strSecondsEndDate + "Z";

                    // With an UNTIL ending, BYDAY is left out when WeekDays is null.
                    var l_DayOfWeek = "";
                    // The "" start value matters, because the concatenation below compares against
                    // "" to drop BYDAY, and the helper also returns "" for an empty list or for
                    // codes it does not know.
                    if (p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.WeekDays != null)
                    {
                        l_DayOfWeek = GetWeekdaysString(p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.WeekDays);
                    }

                    // Example: Interval 1, the stamp above and WeekDays "2;4" give
                    // "RRULE:FREQ=WEEKLY;INTERVAL=1;UNTIL=20260605T183000Z;BYDAY=TU,TH\r\n".
                    l_WeeklyRecurrence = "RRULE:FREQ=WEEKLY;INTERVAL=" +
                                         p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.Interval +
                                         ";UNTIL=" +
                                         l_RecurrenceRangeEndDate + (l_DayOfWeek == "" ? "" : ";BYDAY=" + l_DayOfWeek) + "\r\n";
                }
                else
                {
                    // The open-ended weekly rule also leaves BYDAY out when no days are listed.
                    var l_DayOfWeek = "";
                    if (p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.WeekDays != null)
                    {
                        l_DayOfWeek = GetWeekdaysString(p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.WeekDays);
                    }

                    // Reached when neither ending test passes, for example Interval set without
                    // EndAfter or EndBy. Interval 1 and WeekDays "6;7" give
                    // "RRULE:FREQ=WEEKLY;INTERVAL=1;BYDAY=SA,SU\r\n".
                    l_WeeklyRecurrence = "RRULE:FREQ=WEEKLY;INTERVAL=" +
                                         p_AppointmentItem.RecurrenceObject.WeeklyRecurrence.Interval +
                                         (l_DayOfWeek == "" ? "" : ";BYDAY=" + l_DayOfWeek) + "\r\n";
                }

                // View the complete weekly recurrence RFC2445 spec at http://tools.ietf.org/html/rfc2445.html#page-121
            }
            catch (Exception e)
            {
                // Logs the message only, so the caller receives null.
                m_objLogFile.LogError("GmailEngine", l_strMethodName, e.Message);
            }

            // Returns null after a logged failure; otherwise it returns one CRLF-terminated weekly
            // rule.
            return l_WeeklyRecurrence;
        }

        #endregion WeeklyRecurrence

        #region HelperMethod

       // Use to convert the MailTypeEnum daysOfWeek to Weekday. Weekday is compatiable with RRULE BYDAY.
        private string GetWeekdaysString(string p_DaysOfWeek)
        {
            // Identifies the helper in the error log entries.
            var l_strMethodName = "GetWeekdaysString";
            // Starts as "" rather than null, so callers get "" when p_DaysOfWeek is null or empty
            // or has no known code. It also lets the comma check treat the first appended day
            // correctly.
            string l_strWeekDays = "";
            try
            {
                if (!String.IsNullOrEmpty(p_DaysOfWeek))
                {
                    // Tokens are matched exactly, so " 3" with a space, "8" or an empty token
                    // between two ';' matches no case and is skipped without any message.
                    var daysOfWeek = p_DaysOfWeek.Split(';');
                    foreach (var day in daysOfWeek)
                    {
                        // The output keeps the input order and any duplicates, so "5;1;1" gives
                        // "FR,MO,MO".
                        switch (day)
                        {
                            case "1":
                                // A comma is added only after the first day, so the list has no
                                // leading separator.
                                if (!String.IsNullOrEmpty(l_strWeekDays)) l_strWeekDays += ",";
                                l_strWeekDays += "MO";
                                break;
                            case "2":
                                if (!String.IsNullOrEmpty(l_strWeekDays)) l_strWeekDays += ",";
                                l_strWeekDays += "TU";
                                break;
                            case "3":
                                if (!String.IsNullOrEmpty(l_strWeekDays)) l_strWeekDays += ",";
                                l_strWeekDays += "WE";
                                break;
                            case "4":
                                if (!String.IsNullOrEmpty(l_strWeekDays)) l_strWeekDays += ",";
                                l_strWeekDays += "TH";
                                break;
                            case "5":
                                if (!String.IsNullOrEmpty(l_strWeekDays)) l_strWeekDays += ",";
                                l_strWeekDays += "FR";
                                break;
                            case "6":
                                if (!String.IsNullOrEmpty(l_strWeekDays)) l_strWeekDays += ",";
                                l_strWeekDays += "SA";
                                break;
                            case "7":
                                if (!String.IsNullOrEmpty(l_strWeekDays)) l_strWeekDays += ",";
                                l_strWeekDays += "SU";
                                break;
                            // Code "0" maps to SU just like "7", so either numbering of Sunday is
                            // accepted.
                            case "0":
                                if (!String.IsNullOrEmpty(l_strWeekDays)) l_strWeekDays += ",";
                                l_strWeekDays += "SU";
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // If anything throws partway through the loop, the days built so far are returned
                // rather than null.
                m_objLogFile.LogError("GmailEngine", l_strMethodName, e.Message);
            }

            // Returns the comma-separated codes with no BYDAY prefix; each caller adds its own
            // prefix and any ordinal.
            return l_strWeekDays;
        }

        #endregion HelperMethod

        #region YearlyRecurrence

        /// <summary>
        /// Builds a yearly RRULE. BYMONTH and an optional nth weekday are added only when the month
        /// enum is above 0.
        /// </summary>
        public string CreateYearlyRecurrence(AppointmentItem p_AppointmentItem)
        {
            var l_strMethodName = "CreateYearlyRecurrence";
            string l_strRecurrence = null;
            try
            {
                // Despite its name, this collects the whole month-and-weekday fragment, such as
                // ";BYMONTH=6;BYDAY=3MO". It stays null when the month enum is 0 or below.
                string l_strNumWeek = null;
                // Holds the ";BYDAY=..." part, or null when WeekEnum is 0.
                string l_strDay = null;
                // The enum's integer value is written directly as the BYMONTH number, so a value
                // of 6 gives ";BYMONTH=6".
                var iMonthOfYear = (int)p_AppointmentItem.RecurrenceObject.YearlyRecurrence.MonthOfYearEnum;
                // A month value of 0 or below skips both BYMONTH and BYDAY, even when WeekEnum and
                // WeekDaysEnum are set.
                if (iMonthOfYear > 0)
                {
                    l_strNumWeek = ";BYMONTH=" + iMonthOfYear;
                    // ToString on an enum value is never null or empty, so in practice only
                    // WeekEnum decides this test.
                    if ((p_AppointmentItem.RecurrenceObject.YearlyRecurrence.WeekEnum != 0 &&
                         !String.IsNullOrEmpty(
                             p_AppointmentItem.RecurrenceObject.YearlyRecurrence.WeekDaysEnum.ToString())))
                    {
                        var weekEnum = (int)p_AppointmentItem.RecurrenceObject.YearlyRecurrence.WeekEnum;
                        // The weekday enum is shifted by one before mapping, so enum 0 becomes
                        // code "1", which gives MO. The result is a value such as ";BYDAY=3MO".
                        l_strDay =
                            ((int)p_AppointmentItem.RecurrenceObject.YearlyRecurrence.WeekDaysEnum + 1).ToString();
                        // A shifted code outside "1" to "7" maps to no letters, which leaves
                        // ";BYDAY=" followed only by the week number.
                        l_strDay = ";BYDAY=" + weekEnum.ToString() + GetWeekdaysString(l_strDay);
                    }

                    // When no weekday applies, l_strDay is null and only the BYMONTH part is kept.
                    l_strNumWeek = l_strNumWeek + l_strDay;
                }

                // The COUNT ending needs a non-zero Interval, a non-zero Occurrence and EndAfter;
                // otherwise the EndBy test and then the open-ended branch are tried.
                if (p_AppointmentItem.RecurrenceObject.YearlyRecurrence.Interval != 0 &&
                    p_AppointmentItem.RecurrenceObject.YearlyRecurrence.Occurrence != 0 &&
                    p_AppointmentItem.RecurrenceObject.YearlyRecurrence.EndAfter)
                {
                    // Yearly rules end with ";" followed by CRLF. For example, Interval 1,
                    // Occurrence 4 and month 6 give
                    // "RRULE:FREQ=YEARLY;INTERVAL=1;COUNT=4;BYMONTH=6;".
                    l_strRecurrence = "RRULE:FREQ=YEARLY;INTERVAL=" +
                                      p_AppointmentItem.RecurrenceObject.YearlyRecurrence.Interval +
                                      ";COUNT=" + p_AppointmentItem.RecurrenceObject.YearlyRecurrence.Occurrence +
                                      l_strNumWeek +
                                      ";\r\n";
                }
                else if (p_AppointmentItem.RecurrenceObject.YearlyRecurrence.Interval != 0 &&
                         p_AppointmentItem.RecurrenceObject.YearlyRecurrence.EndBy)
                {
                    // The end date stamp is built the same way as in the daily rule, giving
                    // yyyyMMddTHHmmssZ.
                    string l_RecurrenceRangeEndDate = null;

                    string l_strYearEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Year.ToString();
                    string l_strMonthEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month.ToString();
                    string l_strDayEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day.ToString();

                    string l_strHourEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour.ToString();
                    string l_strMinutesEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute.ToString();
                    string l_strSecondsEndDate = p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second.ToString();

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month <= 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Month >= 10)
                    {
                    }
                    else
                    {
                        l_strMonthEndDate = "0" + l_strMonthEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day <= 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Day >= 10)
                    {
                    }
                    else
                    {
                        l_strDayEndDate = "0" + l_strDayEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Hour >= 10)
                    {
                    }
                    else
                    {
                        l_strHourEndDate = "0" + l_strHourEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Minute >= 10)
                    {
                    }
                    else
                    {
                        l_strMinutesEndDate = "0" + l_strMinutesEndDate;
                    }

                    if (p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second < 0 ||
                        p_AppointmentItem.RecurrenceObject.RecurrenceEndDate.Second >= 10)
                    {
                    }
                    else
                    {
                        l_strSecondsEndDate = "0" + l_strSecondsEndDate;
                    }

                    // Example: an end of 31 December 2030 at 23:59:59 gives "20301231T235959Z".
                    l_RecurrenceRangeEndDate = l_strYearEndDate + l_strMonthEndDate + l_strDayEndDate + "T" +
                                               l_strHourEndDate + l_strMinutesEndDate + l_strSecondsEndDate + "Z";

                    // Example: Interval 1 and month 6 with the stamp above give
                    // "RRULE:FREQ=YEARLY;INTERVAL=1;UNTIL=20301231T235959Z;BYMONTH=6;\r\n".
                    l_strRecurrence = "RRULE:FREQ=YEARLY;INTERVAL=" +
                                      p_AppointmentItem.RecurrenceObject.YearlyRecurrence.Interval +
                                      ";UNTIL=" +
                                      l_RecurrenceRangeEndDate + l_strNumWeek + ";\r\n";
                }
                else
                {
                    // Example: Interval 2 with month 0 gives "RRULE:FREQ=YEARLY;INTERVAL=2;\r\n",
                    // because the null fragment adds no text.
                    l_strRecurrence = "RRULE:FREQ=YEARLY;INTERVAL=" +
                                      p_AppointmentItem.RecurrenceObject.YearlyRecurrence.Interval +
                                      l_strNumWeek + ";\r\n";
                }

                //View the complete recurrence RFC2445 spec at http://tools.ietf.org/html/rfc2445.html#page-125
            }
            catch (Exception e)
            {
                // Logs the message only; the result stays null.
                m_objLogFile.LogError("GmailEngine", l_strMethodName, e.Message);
            }

            // Returns null after a logged failure; otherwise it returns a rule ending in ";" and
            // CRLF.
            return l_strRecurrence;
        }

        #endregion
    }
}
