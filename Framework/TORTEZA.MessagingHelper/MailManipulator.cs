using System;
using System.IO;
using Logger;
using MimeKit;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.MessagingHelper
{
    /// <summary>
    /// Turns a mail item into a message file.
    /// </summary>
    public class MailManipulator
    {
        private static ExceptionLogger m_objLogFile = new ExceptionLogger("MailManipulator");

        /// <summary>
        /// Writes the mail as an RFC 822 message (.eml) to p_strEmlPath.
        /// </summary>
        /// <returns>true when the file was written.</returns>
        public bool convertEmailItemToEml(ref Mail p_objMail, string p_strEmlPath, string p_strTempFolder)
        {
            try
            {
                MimeMessage l_objMessage = new MimeMessage();
                l_objMessage.From.Add(new MailboxAddress(p_objMail.SenderName ?? string.Empty, p_objMail.SenderEmailAddress ?? string.Empty));
                AddAddresses(l_objMessage.To, p_objMail.To);
                AddAddresses(l_objMessage.Cc, p_objMail.CC);
                AddAddresses(l_objMessage.Bcc, p_objMail.BCC);
                l_objMessage.Subject = p_objMail.Subject ?? string.Empty;
                if (p_objMail.SentOn != DateTime.MinValue)
                    l_objMessage.Date = p_objMail.SentOn;
                BodyBuilder l_objBody = new BodyBuilder();
                l_objBody.TextBody = p_objMail.Body;
                l_objBody.HtmlBody = p_objMail.HTMLBody;
                l_objMessage.Body = l_objBody.ToMessageBody();
                l_objMessage.WriteTo(p_strEmlPath);
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("MailManipulator", "convertEmailItemToEml", ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the mail as an Outlook message (.msg) to p_strMsgPath, through its RFC 822 form.
        /// </summary>
        /// <returns>true when the file was written.</returns>
        public bool convertEmailItemToMsg(ref Mail p_objMail, string p_strMsgPath, string p_strTempFolder)
        {
            string l_strEml = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".eml");
            try
            {
                if (!convertEmailItemToEml(ref p_objMail, l_strEml, p_strTempFolder))
                    return false;
                MsgKit.Converter.ConvertEmlToMsg(l_strEml, p_strMsgPath);
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("MailManipulator", "convertEmailItemToMsg", ex);
                return false;
            }
            finally
            {
                File.Delete(l_strEml);
            }
        }

        // Recipients are ';' separated, as Outlook keeps them.
        private static void AddAddresses(InternetAddressList p_objList, string p_strRecipients)
        {
            if (!string.IsNullOrEmpty(p_strRecipients))
                p_objList.AddRange(InternetAddressList.Parse(p_strRecipients.Replace(';', ',')));
        }
    }
}
