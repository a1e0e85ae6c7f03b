/*
 * Exercises a writer plug-in from the command line. It fills a CreateMailboxWriterParams with the
 * account, the IMAP server settings, and temp and token folders under the executable's directory.
 * WriterManager then loads the given DLL and factory class with those parameters. The program adds
 * one folder to the writer and uploads one mail into it. Success and failure events print each
 * upload and record whether a mail was exported. That record decides the exit code: 2 for too few
 * arguments, 1 when no writer is made or nothing is exported, and 0 when a mail is exported.
 */
using System;
using System.IO;
using System.Reflection;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace WriterExample
{
    /// <summary>
    /// Loads a writer plug-in the way the wizard does, creates a folder path and uploads one mail (built from
    /// its fields, or an .eml file when one is given), printing what happened.
    /// </summary>
    class Program
    {
        static int Main(string[] p_strArgs)
        {
            // Five arguments are required. A sixth argument, an .eml path, is optional and read
            // further down.
            if (p_strArgs.Length < 5)
            {
                Console.WriteLine("usage: WriterExample.exe <plug-in dll> <factory class> <account> <password> <folder path> [mail.eml]");
                return 2;
            }
            string l_strExeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            CreateMailboxWriterParams l_objParams = new CreateMailboxWriterParams();
            l_objParams.userInfo = new GenericUserInfo();
            l_objParams.tempPath = l_strExeDir + "\\Temp";
            l_objParams.UserAdmin = new Credentials(p_strArgs[2], p_strArgs[3]);
            l_objParams.IMAPServerName = "imap.gmail.com";
            l_objParams.PortNumber = 993;
            l_objParams.UserId = p_strArgs[2];
            l_objParams.tokenPath = l_strExeDir + "//Token";
            // Directory.CreateDirectory does nothing when the folder already exists, so repeated
            // runs do not fail here.
            Directory.CreateDirectory(l_strExeDir + "/Temp");

            // The plug-in DLL path is resolved against the executable's folder, not the current
            // directory. The parameters object is passed as the only element of the argument
            // array.
            IWriter l_objWriter = (IWriter)new TORTEZA.WriterManager.WriterManager().GetWriter(l_strExeDir + "\\" + p_strArgs[0], p_strArgs[1], new object[] { l_objParams });
            if (l_objWriter == null)
            {
                Console.WriteLine("writer: not created (plug-in not loaded or sign-in refused)");
                return 1;
            }
            Console.WriteLine("writer: created");
            bool l_bExported = false;
            // The flag is set only from this event, not from AddItem's return value. It alone
            // decides the exit code at the end.
            l_objWriter.OnExportSuccess += p_objInfo => { l_bExported = true; Console.WriteLine("mail exported: \"" + p_objInfo.Subject + "\" in " + p_objInfo.FolderPath); };
            l_objWriter.OnExportFailure += p_objInfo => Console.WriteLine("mail failed: \"" + p_objInfo.Subject + "\" " + p_objInfo.ErrorMsg);

            Folder l_objFolder = new Folder { m_folderPath = p_strArgs[4], m_FolderType = FolderType.FOLDER_TYPE_IPF_NOTE, m_objFolderID = new FolderID { m_strFolderID = "1" } };
            Console.WriteLine("folder " + p_strArgs[4] + ": AddFolder returned " + l_objWriter.AddFolder(l_objFolder));

            Mail l_objMail = new Mail { Subject = "Mail Migration example", SenderName = "Mail Migration", SenderEmailAddress = p_strArgs[2],
                                        To = p_strArgs[2], Body = "Sent by the writer example.", SentOn = DateTime.Now, UnRead = true,
                                        m_strFolderPath = p_strArgs[4], FolderPath = p_strArgs[4] };
            // With a sixth argument the mail also carries the file's absolute path next to the
            // fields set above. GetFullPath resolves a relative path against the current
            // directory, not the executable's folder.
            if (p_strArgs.Length > 5)
                l_objMail.m_strEMLFilePath = Path.GetFullPath(p_strArgs[5]);
            Console.WriteLine("mail: AddItem returned " + l_objWriter.AddItem(l_objFolder, new CreateParams { objGenericMsgItem = l_objMail }));
            l_objWriter.Release();
            // The IMAP writer's keep-alive thread would hold the process for up to 30 s more.
            Environment.Exit(l_bExported ? 0 : 1);
            return 0;
        }
    }
}
