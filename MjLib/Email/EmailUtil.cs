using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace MjLib.Email
{
    /// <summary>
    /// Sending mail: through System.Net.Mail (CreateSmtp, CreateMsg, SendMail), or through the
    /// Windows CDO message object (CreateCDOClient), which also speaks SMTP over implicit SSL (port
    /// 465) where SmtpClient only knows STARTTLS. Address lists are separated by ';' or ','.
    /// </summary>
    public static class EmailUtil
    {
        private const string CDO_CONF = "http://schemas.microsoft.com/cdo/configuration/";

        /// <summary>An SMTP client that logs in with id/pw; null when it cannot be made (no host, bad port).</summary>
        public static SmtpClient CreateSmtp(string _host, int _port, bool _ssl, string _id, string _pw)
        {
            if (string.IsNullOrWhiteSpace(_host))
                return null;
            try
            {
                return new SmtpClient(_host, _port)
                {
                    EnableSsl = _ssl,
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    UseDefaultCredentials = false,
                    Credentials = new NetworkCredential(_id, _pw),
                };
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// A message to one or more recipients, copied to _cc and _cc2, with the files of
        /// _attachments (null and empty entries are skipped); null when an address is not valid or
        /// a file cannot be read.
        /// </summary>
        public static MailMessage CreateMsg(string _fromAddr, string _fromName, string _toAddr, string _toName,
            string _cc, string _cc2, string _subject, string _body, bool _isHtml, string[] _attachments)
        {
            var msg = new MailMessage();
            try
            {
                msg.From = new MailAddress(_fromAddr, _fromName ?? string.Empty);
                List<string> to = SplitAddr(_toAddr);
                if (to.Count == 1)
                    msg.To.Add(new MailAddress(to[0], _toName ?? string.Empty));
                else
                    foreach (string a in to)
                        msg.To.Add(a);
                foreach (string a in SplitAddr(_cc))
                    msg.CC.Add(a);
                foreach (string a in SplitAddr(_cc2))
                    msg.CC.Add(a);
                msg.Subject = _subject ?? string.Empty;
                msg.Body = _body ?? string.Empty;
                msg.IsBodyHtml = _isHtml;
                msg.SubjectEncoding = System.Text.Encoding.UTF8;
                msg.BodyEncoding = System.Text.Encoding.UTF8;
                if (_attachments != null)
                    foreach (string f in _attachments)
                        if (!string.IsNullOrEmpty(f))
                            msg.Attachments.Add(new Attachment(f));
                return msg;
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is System.IO.IOException
                || ex is UnauthorizedAccessException)
            {
                msg.Dispose();
                return null;
            }
        }

        /// <summary>Sends the message (and then releases it and its files); false when there is none or sending fails.</summary>
        public static bool SendMail(MailMessage _msg, SmtpClient _smtp)
        {
            if (_msg == null || _smtp == null)
                return false;
            try
            {
                _smtp.Send(_msg);
                return true;
            }
            catch (SmtpException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            finally
            {
                _msg.Dispose();
            }
        }

        /// <summary>
        /// Sends one plain-text mail through the Windows CDO message object ("CDO.Message"),
        /// logging in with id/pw; _cc and _defaultCc are both copied. False when CDO is not there
        /// (not Windows) or sending fails.
        /// </summary>
        public static bool CreateCDOClient(string _smtp, int _port, bool _ssl, string _id, string _pw,
            string _fromAddr, string _toAddr, string _cc, string _body, string _subject, string[] _attachFiles,
            string _defaultCc)
        {
            Type cdoType = Type.GetTypeFromProgID("CDO.Message", false);
            if (cdoType == null)
                return false;

            try
            {
                dynamic msg = Activator.CreateInstance(cdoType);
                dynamic fields = msg.Configuration.Fields;
                fields[CDO_CONF + "sendusing"].Value = 2;            // cdoSendUsingPort
                fields[CDO_CONF + "smtpserver"].Value = _smtp;
                fields[CDO_CONF + "smtpserverport"].Value = _port;
                fields[CDO_CONF + "smtpusessl"].Value = _ssl;
                fields[CDO_CONF + "smtpauthenticate"].Value = 1;     // cdoBasic
                fields[CDO_CONF + "sendusername"].Value = _id ?? string.Empty;
                fields[CDO_CONF + "sendpassword"].Value = _pw ?? string.Empty;
                fields[CDO_CONF + "smtpconnectiontimeout"].Value = 60;
                fields.Update();

                msg.BodyPart.Charset = "utf-8";
                msg.From = _fromAddr;
                msg.To = string.Join(", ", SplitAddr(_toAddr));
                var cc = SplitAddr(_cc);
                cc.AddRange(SplitAddr(_defaultCc));
                if (cc.Count > 0)
                    msg.CC = string.Join(", ", cc);
                msg.Subject = _subject ?? string.Empty;
                msg.TextBody = _body ?? string.Empty;
                if (_attachFiles != null)
                    foreach (string f in _attachFiles)
                        if (!string.IsNullOrEmpty(f))
                            msg.AddAttachment(f);
                msg.Send();
                return true;
            }
            catch (Exception)
            {
                // COM errors of CDO (server refused, no connection, bad address, file not found)
                return false;
            }
        }

        private static List<string> SplitAddr(string _list)
        {
            var list = new List<string>();
            if (string.IsNullOrEmpty(_list))
                return list;
            foreach (string a in _list.Split(';', ','))
                if (a.Trim() != string.Empty)
                    list.Add(a.Trim());
            return list;
        }
    }
}
