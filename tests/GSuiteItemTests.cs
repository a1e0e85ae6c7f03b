/*
 * Loads the G Suite writer for a signed-in user and adds calendar, contact and distribution-list
 * items through AddItem. It then reads back the per-user JSON files that StandIns.GoogleData
 * exposes to check what was stored; Drive uploads go straight through GmailEngine. Stored files
 * keep growing across tests and runs, so every subject and name carries a random run tag. Entry
 * uses that tag to cut out the one JSON object that contains it. Time zones, all-day dates,
 * recurrence rules, Drive links, contact fields and group membership are each checked against that
 * object's collapsed text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using RenviRa;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Calendar events, contacts and distribution lists of the G Suite writer, loaded through WriterManager, and
    /// Drive uploads through its GmailEngine, against the Google stand-in.
    /// </summary>
    public class GSuiteItemTests
    {
        private const string User = "migration@gmail.com";
        /// <summary>
        /// Eight hex characters per test instance, appended to subjects and names so Entry finds
        /// this run's objects among earlier ones.
        /// </summary>
        private readonly string m_strRun = Guid.NewGuid().ToString("N").Substring(0, 8);

        private static string Stored(string p_strFile, string p_strUser = User)
        {
            return StandIns.GoogleData("users", p_strUser, p_strFile);
        }

        // The stored JSON object (one line per member) whose text contains the marker.
        private static string Entry(string p_strFile, string p_strMarker, string p_strUser = User)
        {
            string l_strAll = Stored(p_strFile, p_strUser);
            int l_iAt = l_strAll.IndexOf(p_strMarker, StringComparison.Ordinal);
            Assert.True(l_iAt >= 0, p_strMarker + " not stored in " + p_strFile);
            // The search assumes each stored object starts with a line '\n {' and ends with '\n
            // }'; the cut leaves out the closing brace, and collapsing whitespace lets assertions
            // match the object as one line.
            int l_iStart = l_strAll.LastIndexOf("\n {", l_iAt, StringComparison.Ordinal);
            int l_iEnd = l_strAll.IndexOf("\n }", l_iAt, StringComparison.Ordinal);
            return Regex.Replace(l_strAll.Substring(l_iStart, l_iEnd - l_iStart), @"\s+", " ");
        }

        private bool Add(IWriter p_objWriter, GenericMessageItem p_objItem)
        {
            // Every item, contacts and lists included, is added under a folder named Calendar;
            // where an event lands is checked through the item's own FolderPath.
            return p_objWriter.AddItem(new Folder { m_folderPath = "Calendar" }, new CreateParams { objGenericMsgItem = p_objItem });
        }

        private AppointmentItem Appointment(string p_strSubject)
        {
            // The FolderPath text ends in 'Calendar <run>', which is the marker later used to find
            // the calendar created for it.
            return new AppointmentItem { Subject = p_strSubject + " " + m_strRun, FolderPath = "\\\\Mailbox\\\\Calendar " + m_strRun,
                                         Start = new DateTime(2024, 3, 5, 9, 30, 0), End = new DateTime(2024, 3, 5, 10, 0, 0) };
        }

        [Fact]
        public void TimedAndAllDayAppointmentsBecomeEventsInTheFolderCalendar()
        {
            IWriter l_objWriter = StandIns.GSuiteWriter(User);
            var l_lstExported = new List<string>();
            l_objWriter.OnExportSuccess += p_objInfo => l_lstExported.Add(p_objInfo.Subject);
            AppointmentItem l_objTimed = Appointment("Timed");
            // +0100 on both ends must make the folder's calendar take a system zone whose base
            // offset is one hour, as checked below.
            l_objTimed.StartTimeZoneOffset = l_objTimed.EndTimeZoneOffset = "+0100";
            Assert.True(Add(l_objWriter, l_objTimed));
            AppointmentItem l_objAllDay = Appointment("All day");
            l_objAllDay.AllDayEvent = true;
            l_objAllDay.End = new DateTime(2024, 3, 6);
            Assert.True(Add(l_objWriter, l_objAllDay));

            // OnExportSuccess fires once per added item, in the order added.
            Assert.Equal(new[] { "Timed " + m_strRun, "All day " + m_strRun }, l_lstExported.Take(2));
            string l_strCalendar = Regex.Match(Entry("calendars.json", "Calendar " + m_strRun), "\"id\": \"([^\"]+)\"").Groups[1].Value;
            // Single fails unless the stored timeZone is exactly one system zone id on this
            // machine.
            string l_strZone = TimeZoneInfo.GetSystemTimeZones().Single(z => z.Id == Regex.Match(Entry("calendars.json", "Calendar " + m_strRun), "\"timeZone\": \"([^\"]+)\"").Groups[1].Value).Id;
            Assert.Equal(TimeSpan.FromHours(1), TimeZoneInfo.FindSystemTimeZoneById(l_strZone).BaseUtcOffset);
            string l_strTimed = Entry("events.json", "Timed " + m_strRun);
            Assert.Contains("\"calendarId\": \"" + l_strCalendar + "\"", l_strTimed);
            // The start keeps its wall-clock 09:30 in that zone; the pattern allows an optional
            // fraction and Z.
            Assert.Matches("\"start\": \\{ \"dateTime\": \"2024-03-05T09:30:00[.0Z]*\", \"timeZone\": \"" + l_strZone + "\" \\}", l_strTimed);
            AppointmentItem l_objLocal = Appointment("Local time");
            Assert.True(Add(l_objWriter, l_objLocal));
            // Without offsets the event still gets an Area/City zone name rather than none.
            Assert.Matches("\"timeZone\": \"[A-Za-z_]+/[A-Za-z_/]+\"", Entry("events.json", "Local time " + m_strRun));
            // The all-day event is stored by date alone, with End 2024-03-06 written as given.
            Assert.Contains("\"start\": { \"date\": \"2024-03-05\" }, \"end\": { \"date\": \"2024-03-06\" }", Entry("events.json", "All day " + m_strRun));
        }

        [Fact]
        public void RecurringAppointmentCarriesItsRule()
        {
            IWriter l_objWriter = StandIns.GSuiteWriter(User);
            AppointmentItem l_objWeekly = Appointment("Weekly");
            l_objWeekly.RecurrenceObject = new Recurrence { RecurrencePattern = RecType.OL_WEEKLY };
            l_objWeekly.RecurrenceObject.WeeklyRecurrence.Interval = 1;
            l_objWeekly.RecurrenceObject.WeeklyRecurrence.Occurrence = 4;
            l_objWeekly.RecurrenceObject.WeeklyRecurrence.EndAfter = true;
            l_objWeekly.RecurrenceObject.WeeklyRecurrence.WeekDays = "1;3";
            Assert.True(Add(l_objWriter, l_objWeekly));
            // Days 1;3 become BYDAY=MO,WE, and the rule's trailing CRLF is stored unchanged,
            // showing in the JSON as \r\n.
            Assert.Contains("\"recurrence\": [ \"RRULE:FREQ=WEEKLY;INTERVAL=1;COUNT=4;BYDAY=MO,WE\\r\\n\" ]", Entry("events.json", "Weekly " + m_strRun));
        }

        [Fact]
        public void AppointmentAttachmentIsUploadedToDriveAndAttached()
        {
            IWriter l_objWriter = StandIns.GSuiteWriter(User);
            AppointmentItem l_objItem = Appointment("Agenda");
            // The three bytes are the text ABC, which the last assertion reads back from the
            // uploaded file.
            l_objItem.Attachments.Add(new Attachment { DisplayName = "agenda-" + m_strRun, Extension = ".txt", AsArray = new byte[] { 65, 66, 67 } });
            Assert.True(Add(l_objWriter, l_objItem));
            // The event's fileUrl is a Drive view link whose hex id names the uploaded file.
            string l_strFileId = Regex.Match(Entry("events.json", "Agenda " + m_strRun), "\"fileUrl\": \"https://drive.google.com/file/d/([0-9a-f]+)/view\"").Groups[1].Value;
            // The Drive name joins DisplayName and Extension.
            Assert.Contains("\"name\": \"agenda-" + m_strRun + ".txt\"", Entry("drive.json", l_strFileId));
            Assert.Equal("ABC", StandIns.GoogleData("users", User, "drive", l_strFileId));
        }

        [Fact]
        public void ContactIsStoredWithItsFieldsPhotoAndGroup()
        {
            IWriter l_objWriter = StandIns.GSuiteWriter(User);
            string l_strPhoto = Path.Combine(StandIns.BinDir, "Temp", m_strRun + ".jpeg");
            // A three-byte file serves as the contact photo; the same bytes must come back under
            // the contact's id at the end.
            File.WriteAllBytes(l_strPhoto, new byte[] { 1, 2, 3 });
            ContactItem l_objContact = new ContactItem { FullName = "Ada Lovelace " + m_strRun, FirstName = "Ada", LastName = "Lovelace",
                                                         Email1Address = "ada@example.com", MobileTelephoneNumber = "+44 20 7946 0000",
                                                         HomeAddressCity = "London", HomeAddressCountryCode = "GB", BusinessAddressCity = "Leeds", BusinessAddressPostalCode = "LS1", WorkAddressCountryCode = "GB",
                                                         CustomerID = "C-42", Birthday = new DateTime(1815, 12, 10) };
            l_objContact.Attachments.Add(new Attachment { AttachmentContactPhoto = true, PathName = l_strPhoto });
            Assert.True(Add(l_objWriter, l_objContact));
            string l_strEntry = Entry("contacts.json", "Ada Lovelace " + m_strRun);
            // Namespace prefixes ns0 and ns1 are mapped to gd so the check holds whichever prefix
            // the XML writer chose.
            Assert.Contains("gd:givenName>Ada<", l_strEntry.Replace("ns1:", "gd:").Replace("ns0:", "gd:"));
            Assert.Contains("ada@example.com", l_strEntry);
            Assert.Contains("+44 20 7946 0000", l_strEntry);
            // The business postal code reaches the postcode element, while the work country code
            // GB must not land there.
            Assert.Matches("postcode>LS1<", l_strEntry);
            Assert.DoesNotMatch("postcode>GB<", l_strEntry);
            // Each '.' in these patterns matches the backslash that JSON escaping puts before an
            // embedded quote.
            Assert.Matches("key=.\"CustomerID.\" value=.\"C-42", l_strEntry);
            Assert.Matches("birthday when=.\"1815-12-10", l_strEntry);
            // Membership points at the user's group feed entry ending in /base/6.
            Assert.Matches("groupMembershipInfo href=.\"http://www.google.com/m8/feeds/groups/" + User + "/base/6", l_strEntry);
            // The contact id is the hex tail of its /base/ URL, which also names its stored photo.
            string l_strId = Regex.Match(l_strEntry, "\"id\": \"[^\"]+/base/([0-9a-f]+)\"").Groups[1].Value;
            Assert.Equal("\u0001\u0002\u0003", StandIns.GoogleData("users", User, "photos", l_strId));
        }

        // Signed in as the user, and as a domain's user through its admin and the service account.
        [Theory]
        [InlineData(User, null)]
        [InlineData("staff@migration.example", "admin@migration.example")]
        public void DistributionListBecomesGroupWithItsMembers(string p_strUser, string p_strAdmin)
        {
            // p_strUser also decides whose data files Entry reads below.
            IWriter l_objWriter = StandIns.GSuiteWriter(p_strUser, p_strAdmin);
            DistListItem l_objList = new DistListItem { Subject = "Team " + m_strRun };
            // EmailID can hold several ';'-separated addresses; the second one must still reach
            // the member's contact.
            l_objList.Members.Add(new DistListEntry { Name = "Bea " + m_strRun, EmailID = "bea@example.com;bea.home@example.com" });
            l_objList.Members.Add(new DistListEntry { Name = "Cai " + m_strRun, EmailID = "cai@example.com" });
            l_objList.Members.Add(new DistListEntry { Name = "Dov " + m_strRun, EmailID = "dov@example.com" });
            Assert.True(Add(l_objWriter, l_objList));
            // Each member becomes a contact carrying the new group's id.
            string l_strGroup = Regex.Match(Entry("groups.json", "Team " + m_strRun, p_strUser), "\"id\": \"([^\"]+)\"").Groups[1].Value;
            Assert.Contains(l_strGroup, Entry("contacts.json", "Bea " + m_strRun, p_strUser));
            Assert.Contains("bea.home@example.com", Entry("contacts.json", "Bea " + m_strRun, p_strUser));
            Assert.Contains(l_strGroup, Entry("contacts.json", "Cai " + m_strRun, p_strUser));
            Assert.Contains(l_strGroup, Entry("contacts.json", "Dov " + m_strRun, p_strUser));
        }

        [Fact]
        public void FileAndFolderAreUploadedToDrive()
        {
            GmailEngine l_objEngine = new GmailEngine();
            // The engine is validated with the user's parameters before any upload.
            Assert.True(l_objEngine.validateUser(StandIns.GSuiteParams(User)));
            string l_strFolder = Path.Combine(StandIns.BinDir, "Temp", "Upload " + m_strRun);
            Directory.CreateDirectory(l_strFolder);
            File.WriteAllText(Path.Combine(l_strFolder, "a.txt"), "first");
            File.WriteAllText(Path.Combine(l_strFolder, "b.txt"), "second");
            // saveFileToDrive returns the new file's id, whose stored content is read back next.
            string l_strFileId = l_objEngine.saveFileToDrive(Path.Combine(l_strFolder, "a.txt"), null);
            Assert.Equal("first", StandIns.GoogleData("users", User, "drive", l_strFileId));
            Assert.True(l_objEngine.saveFolderToDrive(l_strFolder));
            // The quotes make the marker match a value that is exactly the folder name.
            string l_strFolderId = Regex.Match(Entry("drive.json", "\"Upload " + m_strRun + "\""), "\"id\": \"([0-9a-f]+)\"").Groups[1].Value;
            Assert.Contains("application/vnd.google-apps.folder", Entry("drive.json", "\"Upload " + m_strRun + "\""));
            // Children are found by a parents array holding only the folder id, placed just before
            // their id, so the earlier lone upload of a.txt does not count; contents are sorted so
            // the check does not depend on upload order.
            string[] l_arrChildren = Regex.Matches(Stored("drive.json"), "\"parents\": \\[\\s*\"" + l_strFolderId + "\"\\s*\\],\\s*\"id\": \"([0-9a-f]+)\"")
                                          .Cast<Match>().Select(m => StandIns.GoogleData("users", User, "drive", m.Groups[1].Value)).OrderBy(t => t).ToArray();
            Assert.Equal(new[] { "first", "second" }, l_arrChildren);
        }
    }
}
