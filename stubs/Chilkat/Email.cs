// Stand-in for Chilkat.Email (the commercial Chilkat library is not served): the members the project
// calls, handing the MIME work on to MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MimeKit;

namespace Chilkat
{
    public class Email
    {
        private MimeMessage m_objMessage = new MimeMessage();

        public string Subject
        {
            get { return m_objMessage.Subject; }
            set { m_objMessage.Subject = value; }
        }

        /// <summary>
        /// Set-only here, unlike Chilkat's Body, which can also be read. Setting it replaces the
        /// whole MIME body with a single plain-text part, so any attachments or HTML part loaded
        /// earlier are lost.
        /// </summary>
        public string Body
        {
            set { m_objMessage.Body = new TextPart("plain") { Text = value ?? string.Empty }; }
        }

        public string From
        {
            get { return m_objMessage.Headers[HeaderId.From]; }
            set { m_objMessage.Headers[HeaderId.From] = value; }
        }

        public string ReplyTo
        {
            get { return m_objMessage.Headers[HeaderId.ReplyTo]; }
            set { m_objMessage.Headers[HeaderId.ReplyTo] = value; }
        }

        /// <summary>The Date header, in local time.</summary>
        public DateTime EmailDate
        {
            // Read-only in this stub, whereas Chilkat's EmailDate can also be set.
            get { return m_objMessage.Date.LocalDateTime; }
        }

        public bool LoadEml(string p_strPath)
        {
            try
            {
                m_objMessage = MimeMessage.Load(p_strPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SaveEml(string p_strPath)
        {
            try
            {
                m_objMessage.WriteTo(p_strPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The whole message as text with CRLF line ends.</summary>
        public string GetMime()
        {
            using (MemoryStream l_objStream = new MemoryStream())
            {
                FormatOptions l_objOptions = FormatOptions.Default.Clone();
                l_objOptions.NewLineFormat = NewLineFormat.Dos;
                m_objMessage.WriteTo(l_objOptions, l_objStream);
                return Encoding.UTF8.GetString(l_objStream.ToArray());
            }
        }

        /// <summary>The header's value, or null when the message has none.</summary>
        public string GetHeaderField(string p_strName)
        {
            return m_objMessage.Headers[p_strName];
        }

        /// <summary>Sets the header, replacing any value it had.</summary>
        public void AddHeaderField(string p_strName, string p_strValue)
        {
            m_objMessage.Headers[p_strName] = p_strValue;
        }

        public bool AddTo(string p_strName, string p_strAddress)
        {
            return AddAddress(m_objMessage.To, p_strName, p_strAddress);
        }

        public bool AddCC(string p_strName, string p_strAddress)
        {
            return AddAddress(m_objMessage.Cc, p_strName, p_strAddress);
        }

        public bool AddBcc(string p_strName, string p_strAddress)
        {
            return AddAddress(m_objMessage.Bcc, p_strName, p_strAddress);
        }

        public int NumAttachments
        {
            get { return Attachments().Count; }
        }

        /// <summary>The decoded size in bytes of the attachment at the index.</summary>
        public int GetAttachmentSize(int p_iIndex)
        {
            using (MemoryStream l_objStream = new MemoryStream())
            {
                ((MimePart)Attachments()[p_iIndex].Value).Content.DecodeTo(l_objStream);
                return (int)l_objStream.Length;
            }
        }

        public bool DropSingleAttachment(int p_iIndex)
        {
            KeyValuePair<Multipart, MimeEntity> l_objAttachment = Attachments()[p_iIndex];
            return l_objAttachment.Key.Remove(l_objAttachment.Value);
        }

        public void DropAttachments()
        {
            foreach (KeyValuePair<Multipart, MimeEntity> l_objAttachment in Attachments())
                l_objAttachment.Key.Remove(l_objAttachment.Value);
        }

        /// <summary>Keeps only the file name of each attachment's file name.</summary>
        public void RemoveAttachmentPaths()
        {
            foreach (KeyValuePair<Multipart, MimeEntity> l_objAttachment in Attachments())
            {
                MimePart l_objPart = l_objAttachment.Value as MimePart;
                if (l_objPart != null && l_objPart.FileName != null)
                    l_objPart.FileName = Path.GetFileName(l_objPart.FileName.Replace('\\', '/'));
            }
        }

        // The attachments in message order, each with the multipart that holds it.
        private List<KeyValuePair<Multipart, MimeEntity>> Attachments()
        {
            List<KeyValuePair<Multipart, MimeEntity>> l_lstAttachments = new List<KeyValuePair<Multipart, MimeEntity>>();
            using (MimeIterator l_objIterator = new MimeIterator(m_objMessage))
            {
                while (l_objIterator.MoveNext())
                {
                    if (l_objIterator.Current is MimePart && ((MimePart)l_objIterator.Current).IsAttachment && l_objIterator.Parent is Multipart)
                        l_lstAttachments.Add(new KeyValuePair<Multipart, MimeEntity>((Multipart)l_objIterator.Parent, l_objIterator.Current));
                }
            }
            return l_lstAttachments;
        }

        private static bool AddAddress(InternetAddressList p_objList, string p_strName, string p_strAddress)
        {
            try
            {
                p_objList.Add(new MailboxAddress(p_strName, p_strAddress));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
