/*
 * Drives the IMAP writer through its IWriter surface and checks the result by reading the server
 * back with a separate MailKit client. Each test makes a writer with StandIns.ImapWriter, adds
 * folders and then items, and calls Release before inspecting anything, so the checks see only
 * what the writer has finished with. Mailbox names get a random eight-character suffix so that
 * reruns against the same account never find messages from an earlier run. Messages reads a
 * mailbox's envelopes and flags, and Sessions counts the account's open server sessions for the
 * check that the connection gets closed.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using MailKit;
using MimeKit;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The IMAP writer plug-in, loaded through WriterManager, against the IMAP stand-in.
    /// </summary>
    public class ImapWriterTests
    {
        private static Mail NewMail(string p_strSubject, bool p_bUnRead)
        {
            // The To field lists two addresses separated by "; ", and
            // MailFromFieldsAndFromEmlArrive expects them back as two separate To mailboxes.
            // UnRead is the only input varied per test, since the Seen flag is what the assertions
            // read.
            return new Mail { Subject = p_strSubject, SenderName = "Ann", SenderEmailAddress = "ann@example.com", To = "bob@example.com; carol@example.com",
                              Body = "Body of " + p_strSubject, SentOn = new DateTime(2024, 5, 6, 7, 8, 9), UnRead = p_bUnRead };
        }

        private static IMessageSummary[] Messages(string p_strMailbox)
        {
            using (var l_objClient = StandIns.Imap())
            {
                IMailFolder l_objFolder = l_objClient.GetFolder(p_strMailbox);
                // Opened read-only so that reading the mailbox cannot change the flags the tests
                // assert on.
                l_objFolder.Open(FolderAccess.ReadOnly);
                // Fetching from index 0 to -1 takes every message in the mailbox. ToArray copies
                // the summaries before the client is disposed at the end of the using block.
                return l_objFolder.Fetch(0, -1, MessageSummaryItems.Envelope | MessageSummaryItems.Flags).ToArray();
            }
        }

        // The IMAP sessions the stand-in has open for the test account.
        private static int Sessions()
        {
            // Runs doveadm who with the same config file the server uses. The output is read to
            // its end before WaitForExit, so a full output pipe cannot block the child process.
            var l_objWho = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("doveadm", "-c /var/lib/mailmigration-stubs/dovecot.conf who")
                                                            { UseShellExecute = false, RedirectStandardOutput = true });
            // The account name is escaped so that its dots match literally. The first number after
            // it, between spaces, is taken as the session count, and an account with no sessions
            // has no line, which gives 0.
            System.Text.RegularExpressions.Match l_objMatch = System.Text.RegularExpressions.Regex.Match(l_objWho.StandardOutput.ReadToEnd(), System.Text.RegularExpressions.Regex.Escape(StandIns.Account) + " +(\\d+) ");
            l_objWho.WaitForExit();
            return l_objMatch.Success ? int.Parse(l_objMatch.Groups[1].Value) : 0;
        }

        [Fact]
        public void WrongPasswordGivesNoWriter()
        {
            string l_strLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExceptionLog.txt");
            // Only text appended after this offset is searched, so an entry from an earlier test
            // cannot pass the assertion. A missing log counts as empty.
            int l_iLogged = File.Exists(l_strLog) ? File.ReadAllText(l_strLog).Length : 0;
            Assert.Null(StandIns.ImapWriter("not-the-password"));
            // The factory logs why it gives none.
            Assert.Contains("IMAPWriterFactory.CreateInstance", File.ReadAllText(l_strLog).Substring(l_iLogged));
        }

        [Fact]
        public void FolderPathBecomesNestedMailboxes()
        {
            string l_strProjects = "Projects " + Guid.NewGuid().ToString("N").Substring(0, 8);
            IWriter l_objWriter = StandIns.ImapWriter(StandIns.Password);
            // A backslash path under Inbox must become INBOX/<name>/2024 on the server, with each
            // level a real parent folder, which the ParentFolder check confirms.
            Assert.True(l_objWriter.AddFolder(StandIns.MailFolder("Inbox\\" + l_strProjects + "\\2024")));
            // Release ends the writer before a second client inspects the server.
            l_objWriter.Release();
            using (var l_objClient = StandIns.Imap())
            {
                IMailFolder l_objYear = l_objClient.GetFolder("INBOX/" + l_strProjects + "/2024");
                Assert.Equal("INBOX/" + l_strProjects, l_objYear.ParentFolder.FullName);
            }
        }

        [Fact]
        public void MailFromFieldsAndFromEmlArrive()
        {
            string l_strMailbox = "Inbox\\Uploads " + Guid.NewGuid().ToString("N").Substring(0, 8);
            IWriter l_objWriter = StandIns.ImapWriter(StandIns.Password);
            var l_lstExported = new System.Collections.Generic.List<string>();
            // Subjects are recorded in the order the success event fires, and the assertion
            // expects the field-built mail before the EML mail.
            l_objWriter.OnExportSuccess += p_objInfo => l_lstExported.Add(p_objInfo.Subject);
            Folder l_objFolder = StandIns.MailFolder(l_strMailbox);
            l_objWriter.AddFolder(l_objFolder);

            Assert.True(l_objWriter.AddItem(l_objFolder, new CreateParams { objGenericMsgItem = NewMail("By its fields", true) }));

            string l_strEml = Path.Combine(StandIns.BinDir, "Temp", Guid.NewGuid() + ".eml");
            var l_objMessage = new MimeMessage();
            l_objMessage.From.Add(new MailboxAddress("Dave", "dave@example.com"));
            l_objMessage.To.Add(new MailboxAddress("Eve", "eve@example.com"));
            l_objMessage.Subject = "From an EML file";
            l_objMessage.Body = new TextPart("plain") { Text = "Hello" };
            l_objMessage.WriteTo(l_strEml);
            // With m_strEMLFilePath set, the asserted subject is the file's and not "ignored", so
            // the upload takes its content from the file. This mail's UnRead is false, and it must
            // arrive Seen.
            Mail l_objEmlMail = NewMail("ignored", false);
            l_objEmlMail.m_strEMLFilePath = l_strEml;
            Assert.True(l_objWriter.AddItem(l_objFolder, new CreateParams { objGenericMsgItem = l_objEmlMail }));
            l_objWriter.Release();

            Assert.Equal(new[] { "By its fields", "From an EML file" }, l_lstExported);
            // Backslashes become slashes and Inbox becomes INBOX to name the server mailbox. For
            // example, Inbox\Uploads 1a2b3c4d is read as INBOX/Uploads 1a2b3c4d.
            IMessageSummary[] l_arrMessages = Messages(l_strMailbox.Replace('\\', '/').Replace("Inbox", "INBOX"));
            Assert.Equal(2, l_arrMessages.Length);
            IMessageSummary l_objFields = l_arrMessages.Single(m => m.Envelope.Subject == "By its fields");
            // A mail with UnRead=true must arrive without the Seen flag.
            Assert.False(l_objFields.Flags.Value.HasFlag(MessageFlags.Seen));
            Assert.Equal("bob@example.com, carol@example.com", string.Join(", ", l_objFields.Envelope.To.Mailboxes.Select(m => m.Address)));
            Assert.True(l_arrMessages.Single(m => m.Envelope.Subject == "From an EML file").Flags.Value.HasFlag(MessageFlags.Seen));
        }

        [Fact]
        public void RawCommandsCreateFolderAndUploadMail()
        {
            // A space in the name: the mailbox goes quoted.
            string l_strMailbox = "Inbox\\Raw " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The baseline is taken after Start, so only sessions opened later count against it.
            StandIns.Start();
            int l_iSessions = Sessions();
            // The second argument true selects the path this test is named for. A null writer here
            // means it could not log in.
            IWriter l_objWriter = StandIns.ImapWriter(StandIns.Password, true);
            Assert.NotNull(l_objWriter);
            // The outcomes are polled for below rather than present when AddItem returns, so they
            // are collected in concurrent queues.
            var l_lstExported = new System.Collections.Concurrent.ConcurrentQueue<string>();
            var l_lstFailed = new System.Collections.Concurrent.ConcurrentQueue<string>();
            l_objWriter.OnExportSuccess += p_objInfo => l_lstExported.Enqueue(p_objInfo.Subject);
            l_objWriter.OnExportFailure += p_objInfo => l_lstFailed.Enqueue(p_objInfo.Subject);
            Folder l_objFolder = StandIns.MailFolder(l_strMailbox);
            l_objWriter.AddFolder(l_objFolder);
            l_objWriter.AddItem(l_objFolder, new CreateParams { objGenericMsgItem = NewMail("Over raw commands", false) });
            l_objWriter.AddItem(l_objFolder, new CreateParams { objGenericMsgItem = NewMail("Unread over raw commands", true) });
            // A folder that was never created: the server refuses the mail, and the writer says so.
            l_objWriter.AddItem(StandIns.MailFolder(l_strMailbox + "-missing"), new CreateParams { objGenericMsgItem = NewMail("Refused", false) });
            // Waits at most 300 × 100 ms = 30 s for all three items to be settled, by either
            // success or failure.
            for (int i = 0; i < 300 && l_lstExported.Count + l_lstFailed.Count < 3; i++)
                Thread.Sleep(100);
            l_objWriter.Release();
            // Release closes the writer's own connection.
            for (int i = 0; i < 50 && Sessions() > l_iSessions; i++)
                Thread.Sleep(100);
            // After up to 50 × 100 ms of polling, the session count must be back to the baseline.
            Assert.Equal(l_iSessions, Sessions());
            // Sorted, because the two successes are not asserted to finish in the order they were
            // added.
            Assert.Equal(new[] { "Over raw commands", "Unread over raw commands" }, l_lstExported.OrderBy(s => s).ToArray());
            Assert.Equal(new[] { "Refused" }, l_lstFailed.ToArray());

            IMessageSummary[] l_arrMessages = Messages(l_strMailbox.Replace('\\', '/').Replace("Inbox", "INBOX"));
            // A mail with UnRead=false arrives Seen, and one with UnRead=true arrives without
            // Seen.
            Assert.True(l_arrMessages.Single(m => m.Envelope.Subject == "Over raw commands").Flags.Value.HasFlag(MessageFlags.Seen));
            Assert.False(l_arrMessages.Single(m => m.Envelope.Subject == "Unread over raw commands").Flags.Value.HasFlag(MessageFlags.Seen));
        }
    }
}
