// Stand-in for Google.Apis.Calendar.v3 (not served): the calendar and event calls the code makes.
using System.Collections.Generic;
using Google.Apis.Services;
using Google.Apis.StandIns;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.Calendar.v3.Data
{
    public class Calendar
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("summary")] public string Summary { get; set; }
        [JsonProperty("timeZone")] public string TimeZone { get; set; }
    }

    public class EventDateTime
    {
        /// <summary>The date of an all-day event, yyyy-mm-dd.</summary>
        [JsonProperty("date")] public string Date { get; set; }
        [JsonProperty("dateTime")] public System.DateTime? DateTime { get; set; }
        [JsonProperty("timeZone")] public string TimeZone { get; set; }
    }

    public class EventAttendee
    {
        [JsonProperty("email")] public string Email { get; set; }
    }

    public class EventReminder
    {
        [JsonProperty("method")] public string Method { get; set; }
        [JsonProperty("minutes")] public int? Minutes { get; set; }
    }

    public class EventAttachment
    {
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("mimeType")] public string MimeType { get; set; }
        [JsonProperty("fileUrl")] public string FileUrl { get; set; }
    }

    /// <summary>
    /// Only these fields exist here. The library's Event also has properties such as Status,
    /// Creator, Created, Updated and ConferenceData, which this class lacks.
    /// </summary>
    public class Event
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("summary")] public string Summary { get; set; }
        [JsonProperty("description")] public string Description { get; set; }
        [JsonProperty("location")] public string Location { get; set; }
        [JsonProperty("colorId")] public string ColorId { get; set; }
        [JsonProperty("visibility")] public string Visibility { get; set; }
        [JsonProperty("privateCopy")] public bool? PrivateCopy { get; set; }
        [JsonProperty("start")] public EventDateTime Start { get; set; }
        [JsonProperty("end")] public EventDateTime End { get; set; }
        [JsonProperty("originalStartTime")] public EventDateTime OriginalStartTime { get; set; }
        [JsonProperty("recurrence")] public IList<string> Recurrence { get; set; }
        [JsonProperty("attendees")] public IList<EventAttendee> Attendees { get; set; }
        [JsonProperty("organizer")] public OrganizerData Organizer { get; set; }
        [JsonProperty("reminders")] public RemindersData Reminders { get; set; }
        [JsonProperty("attachments")] public IList<EventAttachment> Attachments { get; set; }

        public class OrganizerData
        {
            [JsonProperty("email")] public string Email { get; set; }
        }

        public class RemindersData
        {
            [JsonProperty("useDefault")] public bool? UseDefault { get; set; }
            [JsonProperty("overrides")] public IList<EventReminder> Overrides { get; set; }
        }
    }
}

namespace Google.Apis.Calendar.v3
{
    using Google.Apis.Calendar.v3.Data;

    public class CalendarService : StandInService
    {
        public CalendarService(Initializer p_objInitializer) : base(p_objInitializer, "calendar", "www.googleapis.com", "calendar/v3/")
        {
            Calendars = new CalendarsResource(this);
            Events = new EventsResource(this);
        }

        public CalendarsResource Calendars { get; private set; }
        public EventsResource Events { get; private set; }

        public static class Scope
        {
            public static string Calendar = "https://www.googleapis.com/auth/calendar";
        }
    }

    public class CalendarsResource
    {
        private readonly IClientService m_objService;

        public CalendarsResource(IClientService p_objService)
        {
            m_objService = p_objService;
        }

        public InsertRequest Insert(Data.Calendar p_objCalendar)
        {
            return new InsertRequest(m_objService, p_objCalendar);
        }

        public GetRequest Get(string p_strCalendarId)
        {
            return new GetRequest(m_objService) { CalendarId = p_strCalendarId };
        }

        public class InsertRequest : StandInRequest<Data.Calendar>
        {
            public InsertRequest(IClientService p_objService, Data.Calendar p_objBody) : base(p_objService, "POST", "calendars", p_objBody) { }
        }

        public class GetRequest : StandInRequest<Data.Calendar>
        {
            public GetRequest(IClientService p_objService) : base(p_objService, "GET", "calendars/{calendarId}", null) { }
            [RequestParameter("calendarId", RequestParameterType.Path)] public string CalendarId { get; set; }
        }
    }

    public class EventsResource
    {
        private readonly IClientService m_objService;

        public EventsResource(IClientService p_objService)
        {
            m_objService = p_objService;
        }

        public InsertRequest Insert(Event p_objEvent, string p_strCalendarId)
        {
            return new InsertRequest(m_objService, p_objEvent) { CalendarId = p_strCalendarId };
        }

        public class InsertRequest : StandInRequest<Event>
        {
            public InsertRequest(IClientService p_objService, Event p_objBody) : base(p_objService, "POST", "calendars/{calendarId}/events", p_objBody) { }
            [RequestParameter("calendarId", RequestParameterType.Path)] public string CalendarId { get; set; }
            /// <summary>
            /// Only calendarId and supportsAttachments are offered as parameters in this stub. The
            /// library's insert request also takes others, such as SendUpdates,
            /// ConferenceDataVersion and MaxAttendees.
            /// </summary>
            [RequestParameter("supportsAttachments", RequestParameterType.Query)] public bool? SupportsAttachments { get; set; }
        }
    }
}
