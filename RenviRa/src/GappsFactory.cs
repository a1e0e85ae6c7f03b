/*
 * Builds a mailbox writer for the caller. It checks the creation parameters, constructs a
 * SysGappsWriter from them, and hands it back only after UserAuthentication accepts the same
 * parameters. Failures never reach the caller as exceptions. Anything thrown is logged through the
 * shared static logger, and the caller gets null.
 */
using System;
using Logger;
using TORTEZA.Writer.IMailboxWriter;
using TORTEZA.Writer.SysWriterCommon;

namespace RenviRa
{
    internal class GappsFactory : IMailboxWriterFactory
    {
        #region Member Variables

        /// <summary>
        /// Static, so every factory instance writes through one logger created under the
        /// "GappsWriter" name.
        /// </summary>
        public static ExceptionLogger m_objLogFile = new ExceptionLogger("GappsWriter");

        public string[] Scopes;
        private GmailEngine m_GmailEngine = null;

        #endregion

        #region Public Methods

        // Create an instance of the Gmail 
        public override IMailboxWriter CreateInstance(CreateMailboxWriterParams p_objCreateParam)
        {
            SysGappsWriter objSysGappsWriter = null;
            try
            {
                // These validation throws are caught by the handler below, so the caller sees null
                // rather than an exception.
                if (p_objCreateParam == null)
                {
                    throw (new Exception("CreateMailboxWriterParams is null"));
                }
                if (string.IsNullOrEmpty(p_objCreateParam.tempPath))
                {
                    throw (new Exception("temp storage path is empty"));
                }
                objSysGappsWriter = new SysGappsWriter(p_objCreateParam);
                // When userInfo is null, or when authentication returns false, null is returned
                // below, so a writer that is returned is always signed in.
                if (p_objCreateParam.userInfo != null)
                {
                    if (objSysGappsWriter.UserAuthentication(p_objCreateParam))
                    {
                        return objSysGappsWriter;
                    }
                }
            }
            catch (Exception exp)
            {
                // The message and the stack trace are written as two separate error entries with
                // identical tags.
                m_objLogFile.LogError("LogOnToExchMailBox", "CreateInstance", exp.Message);
                m_objLogFile.LogError("LogOnToExchMailBox", "CreateInstance", exp.StackTrace);
            }

            return null;
        }

        #endregion Public Methods
    }
}
