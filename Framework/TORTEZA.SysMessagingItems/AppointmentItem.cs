namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A calendar item read from the source mailbox; ICSPath names the iCalendar file a reader wrote for it.
    /// </summary>
    public class AppointmentItem : GenericMessageItem
    {
        public CalendarID Appointment_ID = new CalendarID();
        public string ICSPath;
        public Recurrence RecurrenceObject;

        public AppointmentItem()
        {
            m_objIPMClassType = IPMClassType.IPM_CLASS_APPOINTMENT;
        }
    }
}
