/*
 * Builds an IMAP mailbox writer from a parameter object after checking its temp path, credentials
 * and server name. A failed check, or a constructor that reports failure through its ref flag,
 * yields null instead of an exception, and the cause goes to the shared log.
 */
using System;
using TORTEZA.Writer.IMailboxWriter;
using TORTEZA.Writer.SysWriterCommon;
using Logger;

namespace IMAPWriter
{
    public class IMAPWriterFactory : IMailboxWriterFactory
    {
        #region Variables
            public static ExceptionLogger m_objLogFile = new ExceptionLogger("");
        #endregion
        #region IMailWriterFactory Implimentation
            /// <summary>
            /// This method will use to create the IMAP instance.
            /// </summary>
            /// <param name="p_objCreateParam"></param>
            /// <returns></returns>
            public override IMailboxWriter CreateInstance(CreateMailboxWriterParams p_objCreateParam)
            {
                IMAPWriter objIMAPWriter=null;
                bool blnSuccess = false;
                
                try
                {
                    // Each check throws into the catch below, so callers never see these
                    // exceptions; a null UserAdmin also ends up there, as a
                    // NullReferenceException.
                    if (p_objCreateParam == null)
                    {
                        throw new Exception("CreateMailboxWriterParams is null");
                    }
                    if (string.IsNullOrEmpty(p_objCreateParam.tempPath))
                    {
                        throw new Exception("temp storage path is empty");
                    }
                    // Only null is rejected here, so an empty username or password is passed on to
                    // the constructor.
                    if (p_objCreateParam.UserAdmin.UserName==null)
                    {
                        throw new Exception("Username is empty");
                    }
                    if (p_objCreateParam.UserAdmin.Password==null)
                    {
                        throw new Exception("Password is empty");
                    }
                    if (p_objCreateParam.IMAPServerName==null)
                    {
                        throw new Exception("IMAP server name is empty");
                    }
                    // Assigned through the type name, so the value is shared rather than held per
                    // writer; it is set before the constructor runs.
                    Constants.UseImapCommands =p_objCreateParam.IsImapCommands;
                    // blnSuccess starts false and is changed only through the constructor's ref
                    // parameter.
                    objIMAPWriter = new IMAPWriter(p_objCreateParam.UserAdmin.UserName, p_objCreateParam.UserAdmin.Password, p_objCreateParam.IMAPServerName,p_objCreateParam.PortNumber, ref blnSuccess, p_objCreateParam.tempPath);
                    if (!blnSuccess)
                        objIMAPWriter = null;
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("IMAPWriterFactory", "CreateInstance", ex);
                }
                // Null when checking or construction failed, and the reason is logged.
                return objIMAPWriter;
            }
        #endregion
    }
}
