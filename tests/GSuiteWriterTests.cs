/*
 * Signs the G Suite writer in and inspects the files that StandIns.GoogleData exposes. tokens.json
 * shows issued tokens, requests.log the calls made, and each user's labels.json and messages.json
 * what was stored. Sign-in is checked for a plain user and for a domain user through an admin;
 * there the Directory lookup decides whether a writer is returned at all. Creating a folder must
 * yield one label per path level. Mail items, built from fields or from an EML file, must be
 * inserted under the folder's label with their non-ASCII text intact.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The G Suite writer plug-in (RenviRa), loaded through WriterManager, against the Google stand-in.
    /// </summary>
    public class GSuiteWriterTests
    {
        private const string User = "migration@gmail.com";

        private static int TokensIssuedTo(string p_strUser)
        {
            // Counts members whose value is exactly the user, so each issued token is taken to
            // name its user once.
            return Regex.Matches(StandIns.GoogleData("tokens.json"), "\": \"" + Regex.Escape(p_strUser) + "\"").Count;
        }

        // The user's labels as the stand-in keeps them: name → id.
        private static Dictionary<string, string> Labels(string p_strUser)
        {
            // The pattern needs id directly before name; ToDictionary throws if two labels share a
            // name, so duplicates fail the tests that use it.
            return Regex.Matches(StandIns.GoogleData("users", p_strUser, "labels.json"), "\"id\": \"([^\"]+)\",\\s*\"name\": \"([^\"]+)\"")
                        .Cast<Match>().ToDictionary(m => m.Groups[2].Value, m => m.Groups[1].Value);
        }

        [Fact]
        public void SignsInAsUser()
        {
            int l_iBefore = TokensIssuedTo(User);
            Assert.NotNull(StandIns.GSuiteWriter(User));
            // One sign-in issues exactly one new token.
            Assert.Equal(l_iBefore + 1, TokensIssuedTo(User));
        }

        [Fact]
        public void SignsInAsDomainUserThroughAdmin()
        {
            // The admin's token may be one granted earlier in this run: the Directory lookup shows whose it is.
            int l_iLogged = StandIns.GoogleData("requests.log").Length, l_iStaff = TokensIssuedTo("staff@migration.example");
            Assert.NotNull(StandIns.GSuiteWriter("staff@migration.example", "admin@migration.example"));
            // A token must be issued to the staff user, however many the admin already had.
            Assert.True(TokensIssuedTo("staff@migration.example") > l_iStaff);
            Assert.Contains("GET /admin/directory/v1/users/staff@migration.example by admin@migration.example", StandIns.GoogleData("requests.log").Substring(l_iLogged));
            // One the Directory does not know gets no writer.
            Assert.Null(StandIns.GSuiteWriter("nobody@migration.example", "admin@migration.example"));
        }

        [Fact]
        public void FolderPathBecomesNestedLabels()
        {
            string l_strTop = "Projects " + Guid.NewGuid().ToString("N").Substring(0, 6);
            IWriter l_objWriter = StandIns.GSuiteWriter(User);
            // Each backslash path becomes a label for every level, joined with '/'.
            Assert.True(l_objWriter.AddFolder(StandIns.MailFolder(l_strTop + "\\2024\\Q1")));
            Assert.True(l_objWriter.AddFolder(StandIns.MailFolder(l_strTop + "\\2024\\Q2")));
            // Exactly four labels, in creation order: Q2 reuses the Projects and 2024 labels made
            // for Q1, and a second copy would also make ToDictionary throw in Labels.
            Assert.Equal(new[] { l_strTop, l_strTop + "/2024", l_strTop + "/2024/Q1", l_strTop + "/2024/Q2" },
                         Labels(User).Keys.Where(k => k.StartsWith(l_strTop)).ToArray());
        }

        [Fact]
        public void MailFromFieldsAndFromEmlInsertedUnderLabelWithTextIntact()
        {
            // A random tag keeps this folder's label apart from those of earlier runs.
            string l_strFolder = "Reisen " + Guid.NewGuid().ToString("N").Substring(0, 6) + "\\2024";
            IWriter l_objWriter = StandIns.GSuiteWriter(User);
            var l_lstExported = new List<string>();
            l_objWriter.OnExportSuccess += p_objInfo => l_lstExported.Add(p_objInfo.Subject);

            Mail l_objMail = new Mail { Subject = "Grüße aus Köln – 東京", SenderName = "Jürgen", SenderEmailAddress = "juergen@example.com",
                                        To = User, Body = "Schöne Grüße, 東京", SentOn = new DateTime(2024, 5, 6, 7, 8, 9), m_strFolderPath = l_strFolder };
            Assert.True(l_objWriter.AddItem(StandIns.MailFolder(l_strFolder), new CreateParams { objGenericMsgItem = l_objMail }));

            string l_strEml = Path.Combine(StandIns.BinDir, "Temp", Guid.NewGuid() + ".eml");
            Directory.CreateDirectory(Path.GetDirectoryName(l_strEml));
            // The EML is written as UTF-8 without a BOM and declared 8bit, so its raw non-ASCII
            // bytes must survive insertion.
            File.WriteAllText(l_strEml, "From: Zoë <zoe@example.com>\r\nTo: " + User + "\r\nSubject: Crème brûlée\r\nDate: Mon, 6 May 2024 07:08:09 +0000\r\n"
                              + "MIME-Version: 1.0\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\nÀ bientôt – 東京\r\n", new UTF8Encoding(false));
            Mail l_objEmlMail = new Mail { Subject = "Crème brûlée", m_strEMLFilePath = l_strEml, m_strFolderPath = l_strFolder };
            Assert.True(l_objWriter.AddItem(StandIns.MailFolder(l_strFolder), new CreateParams { objGenericMsgItem = l_objEmlMail }));

            // Both items report success in insertion order, by subject.
            Assert.Equal(new[] { "Grüße aus Köln – 東京", "Crème brûlée" }, l_lstExported);
            string l_strLabel = Labels(User)[l_strFolder.Replace('\\', '/')];
            // Messages are picked by having this folder's label first, and are expected in
            // insertion order: [0] built from fields, [1] from the EML.
            string[] l_arrIds = Regex.Matches(StandIns.GoogleData("users", User, "messages.json"), "\"id\": \"([0-9a-f]+)\",\\s*\"labelIds\": \\[\\s*\"" + l_strLabel + "\"")
                                     .Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(2, l_arrIds.Length);
            // The stored .eml is parsed with MimeKit, so subject and body must decode back to the
            // original text.
            MimeMessage l_objFields = MimeMessage.Load(Path.Combine(StandIns.GoogleDataDir, "users", User, "messages", l_arrIds[0] + ".eml"));
            Assert.Equal("Grüße aus Köln – 東京", l_objFields.Subject);
            Assert.Equal("Schöne Grüße, 東京", l_objFields.TextBody.Trim());
            MimeMessage l_objFromEml = MimeMessage.Load(Path.Combine(StandIns.GoogleDataDir, "users", User, "messages", l_arrIds[1] + ".eml"));
            Assert.Equal("Crème brûlée", l_objFromEml.Subject);
            Assert.Equal("À bientôt – 東京", l_objFromEml.TextBody.Trim());
        }
    }
}
