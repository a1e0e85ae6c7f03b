using System;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>Outlook's sensitivity of an item.</summary>
    public enum Sensitivity
    {
        Normal,
        Personal,
        Private,
        Confidential
    }

    /// <summary>
    /// A calendar item read from the source mailbox; ICSPath names the iCalendar file a reader wrote for it.
    /// </summary>
    public class AppointmentItem : GenericMessageItem
    {
        public CalendarID Appointment_ID = new CalendarID();
        public string ICSPath;
        public Recurrence RecurrenceObject;
        public bool MeetingRequestWasSent;
        public string SenderName, SenderEmailAddress, Organizer;
        /// <summary>';' separated recipients.</summary>
        public string To, CC, BCC;
        /// <summary>BodyFormat: 0 plain Body, 1 HTMLBody, 2 RTFBody.</summary>
        public int BodyFormat;
        public string Body, HTMLBody, RTFBody;
        public string Location;
        public DateTime Start, End;
        public bool AllDayEvent;
        /// <summary>Offsets from UTC such as "+0530"; null for the local zone.</summary>
        public string StartTimeZoneOffset, EndTimeZoneOffset;
        public bool IsPrivate;
        /// <summary>A Sensitivity value.</summary>
        public int Sensitivity;
        public bool ReminderOverrideDefault, ReminderSet;
        public int ReminderMinutesBeforeStart;
        /// <summary>Outlook's colour category, 0 for none.</summary>
        public int ApptColor;
        public List<Attachment> Attachments = new List<Attachment>();

        public AppointmentItem()
        {
            m_objIPMClassType = IPMClassType.IPM_CLASS_APPOINTMENT;
        }
    }
}
