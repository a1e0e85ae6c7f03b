namespace TORTEZA.SysReader2Helper
{
    /// <summary>
    /// Explicit numeric values keep each member's meaning stable when the enum is serialized or
    /// stored as an integer, so new kinds should take new numbers rather than renumber existing
    /// ones. Invalid is zero, which makes it the value of any unassigned field or an item whose
    /// kind could not be classified.
    /// </summary>
    [System.Serializable]
    public enum MailItemType
    {
        /// <summary>
        /// Invalid or Not Applicable
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// Contact
        /// </summary>
        Contact = 1,

        /// <summary>
        /// Calander Item
        /// </summary>
        Appointment = 2,

        /// <summary>
        /// Distribution List
        /// </summary>
        DistList = 3,

        /// <summary>
        /// Note
        /// </summary>
        Note = 4,

        /// <summary>
        /// Sticky Note
        /// </summary>
        StickyNote = 5,

        /// <summary>
        /// Task
        /// </summary>
        Task = 6,

        /// <summary>
        /// Message Manager
        /// </summary>
        MessageManager = 7,

        /// <summary>
        /// Microsoft Migration Status
        /// </summary>
        MicrosoftMigrationStatus = 8,

        /// <summary>
        /// Rule Organizer
        /// </summary>
        RuleOrganizer = 9,

        /// <summary>
        /// Rule Message
        /// </summary>
        RuleMessage = 10,

        /// <summary>
        /// Extended Rule Message
        /// </summary>
        ExtendedRuleMessage = 11,

        /// <summary>
        /// Configuration RSS Rule
        /// </summary>
        ConfigurationRssRule = 12,

        /// <summary>
        /// Journal
        /// </summary>
        Journal = 13
    }
}
