/*
 * Sends one voicemail notification email through the Mail helper, with SendAsync off, using the
 * smtpRef settings and one attachment path.
 */
using System.Net.Mail;
using GenericUtilsNet;

namespace VoiceMailScanner
{
    public class EmailNotif
    {
        public string fromuser;
        public string mailto;
        public string extnumber;
        public string subject;
        public string message;
        public string attachment;    // file name + path
        public sSmtp smtpRef;

        public bool SendMail()
        {
            // A non-empty fromuser becomes a double-quoted display name before the angle-bracketed
            // sender address; otherwise only the bracketed address is used.
            string f = fromuser != null && fromuser != "" ? "\"" + fromuser + "\"": "";
            Mail m = new Mail(
                f + "<" + smtpRef.sender + ">", mailto, message, subject, 
                smtpRef.host, smtpRef.port, smtpRef.user, smtpRef.pass);
            m.MailAttachments[0] = attachment;
            m.SendAsync = false;
            return m.Send();
        }
    }
}
