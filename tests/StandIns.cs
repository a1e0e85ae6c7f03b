using System;
using System.Diagnostics;
using System.IO;
using MailKit.Net.Imap;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Brings up the stand-in servers through stubs/setup.sh, as the README does, and loads writers as the wizard does.
    /// </summary>
    internal static class StandIns
    {
        public const string Account = "migration@gmail.com";
        public const string Password = "Migrate-2024";
        public static readonly string BinDir = Path.GetDirectoryName(typeof(StandIns).Assembly.Location);
        /// <summary>Where the Google stand-in stores what it receives.</summary>
        public const string GoogleDataDir = "/var/lib/mailmigration-stubs/google";
        private static bool s_bStarted;

        public static void Start()
        {
            // The writers' tempPath, as the wizard makes it; on each call, since the wizard's Exit deletes it.
            Directory.CreateDirectory(Path.Combine(BinDir, "Temp"));
            if (s_bStarted)
                return;
            Process l_objSetup = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(BinDir, "..", "stubs", "setup.sh") + "\"") { UseShellExecute = false, RedirectStandardError = true });
            string l_strErrors = l_objSetup.StandardError.ReadToEnd();
            l_objSetup.WaitForExit();
            Assert.True(l_objSetup.ExitCode == 0, l_strErrors);
            s_bStarted = true;
        }

        public static IWriter ImapWriter(string p_strPassword, bool p_bImapCommands = false)
        {
            Start();
            CreateMailboxWriterParams l_objParams = new CreateMailboxWriterParams
            {
                userInfo = new GenericUserInfo(), tempPath = BinDir + "\\Temp", UserAdmin = new Credentials(Account, p_strPassword),
                IMAPServerName = "imap.gmail.com", PortNumber = 993, IsImapCommands = p_bImapCommands
            };
            return (IWriter)new TORTEZA.WriterManager.WriterManager().GetWriter(BinDir + "\\IMAPWriter.dll", "IMAPWriter.IMAPWriterFactory", new object[] { l_objParams });
        }

        /// <summary>The G Suite writer, signed in as the user, or as the user of a domain through its admin.</summary>
        public static IWriter GSuiteWriter(string p_strUserId, string p_strAdminId = null)
        {
            return (IWriter)new TORTEZA.WriterManager.WriterManager().GetWriter(BinDir + "\\RenviRa.dll", "RenviRa.GappsFactory", new object[] { GSuiteParams(p_strUserId, p_strAdminId) });
        }

        /// <summary>The sign-in the wizard hands the G Suite writer, with the token the set-up granted.</summary>
        public static CreateMailboxWriterParams GSuiteParams(string p_strUserId, string p_strAdminId = null)
        {
            Start();
            return new CreateMailboxWriterParams
            {
                userInfo = new GenericUserInfo(), tempPath = BinDir + "\\Temp", UserId = p_strUserId, AdminId = p_strAdminId,
                tokenPath = BinDir + "//Token"
            };
        }

        /// <summary>What the Google stand-in stored: a file of its data folder.</summary>
        public static string GoogleData(params string[] p_arrPath)
        {
            string l_strPath = Path.Combine(GoogleDataDir, Path.Combine(p_arrPath));
            return File.Exists(l_strPath) ? File.ReadAllText(l_strPath) : "";
        }

        /// <summary>A mail folder as the wizard hands it to a writer.</summary>
        public static Folder MailFolder(string p_strPath)
        {
            return new Folder { m_folderPath = p_strPath, m_FolderType = FolderType.FOLDER_TYPE_IPF_NOTE, m_objFolderID = new FolderID { m_strFolderID = p_strPath } };
        }

        /// <summary>A client of the IMAP stand-in, to look at what the writer left there.</summary>
        public static ImapClient Imap()
        {
            Start();
            ImapClient l_objClient = new ImapClient();
            l_objClient.Connect("imap.gmail.com", 993, true);
            l_objClient.Authenticate(Account, Password);
            return l_objClient;
        }
    }
}
