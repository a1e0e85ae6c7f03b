namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A calendar item read from the source mailbox.
    /// </summary>
    public class AppointmentItem : GenericMessageItem
    {
        public Recurrence RecurrenceObject;
    }
}
