/*
 * Sends a generated report by email as a send target. Send reads a ReportEmailSenderConfig from
 * its settings argument and builds the message from templates and optional overrides. It then
 * either puts an HTML report straight into the body or attaches the report bytes through a
 * temporary file, and sends over SMTP. EditSendTargetSettings fills that config through a wizard.
 * GetSendTargetSettingsType names the config type, so the settings object passed to Send must be a
 * ReportEmailSenderConfig.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Mail;
using System.Windows.Forms;
using ZenriNex;
using Radeo;
using Radeo.Utilities;
using System.ComponentModel;

namespace ObleRen
{
    /// <summary>
    /// Settings read by Send. An empty UserName or Password leaves that SMTP login value unset, and
    /// an empty override keeps the templated subject or body.
    /// </summary>
    [Serializable]
    public class ReportEmailSenderConfig
    {
        public string SmtpServer;
        public string UserName;
        public string Password;
        public string ToEMail;
        public string FromEMail;
        public string SubjectOverride;
        public string BodyOverride;
        public bool HtmlFormat;
    }

    [Serializable]
    [Description("Report EMail Sender")]
    public class ReportEmailSender : ISendTarget
    {
        /// <summary>
        /// $1 becomes the host's application name and $2 the report title, so the title "Sales"
        /// yields "&lt;app&gt;: Report 'Sales' is Ready".
        /// </summary>
        [XamlLocalizable]
        public static readonly object EMailSubject = "$1: Report '$2' is Ready";
        [XamlLocalizable]
        public static readonly object EMailBodyText = "$1 has automatically generated the report '$2'.\r\n\r\nThe report has been attached to this email for your convenience.\r\n";

        public string Name;
        public bool PutReportIntoBody;

        #region ISendTarget Members

        public void Send(IQueryEngineHost host, string title, byte[] data, string suggestedFilename, object settings)
        {
            // In design mode nothing is built or sent.
            if (host.DesignMode) return;

            // The cast throws if settings is another type, and null settings fails at the next
            // config access.
            ReportEmailSenderConfig config = (ReportEmailSenderConfig)settings;

            SMTP.SmtpDirect smtp = new SMTP.SmtpDirect();
            smtp.SmtpServer = config.SmtpServer;
            if (!string.IsNullOrEmpty(config.UserName))
                smtp.Login = config.UserName;
            if (!string.IsNullOrEmpty(config.Password))
                smtp.Password = config.Password;
            MailMessage msg = new MailMessage();
            msg.BodyFormat = config.HtmlFormat ? MailFormat.Html : MailFormat.Text;
            msg.Subject = EMailSubject.ToString().Replace("$1", host.VersionInfo.AppName).Replace("$2", title);
            msg.Body = EMailBodyText.ToString().Replace("$1", host.VersionInfo.AppName).Replace("$2", title);
            msg.To = config.ToEMail;
            msg.From = config.FromEMail;
            // UtcNow with the "r" format gives an RFC 1123 date, as mail Date headers expect.
            msg.Headers.Add("Date", DateTime.UtcNow.ToString("r"));

            // Overrides are applied after the templates and replace them whole, with no $1/$2
            // substitution.
            if (!string.IsNullOrEmpty(config.SubjectOverride)) msg.Subject = config.SubjectOverride;
            if (!string.IsNullOrEmpty(config.BodyOverride)) msg.Body = config.BodyOverride;

            // The extension check ignores case. The report text replaces any body or override and
            // forces HTML format, and no attachment or temporary file is made.
            if (PutReportIntoBody && (suggestedFilename.ToUpper().EndsWith(".HTML") || suggestedFilename.ToUpper().EndsWith(".HTM")))
            {
                msg.BodyFormat = System.Web.Mail.MailFormat.Html;
                // The bytes are decoded with the system default code page.
                msg.Body = Encoding.Default.GetString(data);
                if (!smtp.Send(host, msg))
                    throw new ApplicationException("EMail Send Failed: " + smtp.LastResponse);
                return;
            }
            
            string file = null;
            string folder = null;
            if (data != null)
            {
                // A fresh GUID-named folder lets the attachment keep the suggested filename
                // without colliding with other sends.
                file = System.IO.Path.Combine(host.GetTempPath(), Guid.NewGuid().ToString());
                System.IO.Directory.CreateDirectory(file);
                folder = file;
                file = System.IO.Path.Combine(file, suggestedFilename);

                System.IO.File.WriteAllBytes(file, data);

                MailAttachment att = new MailAttachment(file);
                msg.Attachments.Add(att);
            }
            // The finally block removes the temporary file and its folder whether sending succeeds
            // or throws. With null data nothing was written and nothing is removed.
            try
            {
                if (!smtp.Send(host, msg))
                    throw new ApplicationException("EMail Send Failed: " + smtp.LastResponse);
            }
            finally
            {
                if (file != null)
                {
                    System.IO.File.Delete(file);
                    System.IO.Directory.Delete(folder, true);
                }
            }
        }

        public Type GetSendTargetSettingsType()
        {
            return typeof(ReportEmailSenderConfig);
        }

        /// <summary>
        /// Returns the config on OK with changed set to true, and null on cancel with changed
        /// false. A null config starts from a new one, and an existing one is edited in place.
        /// </summary>
        public object EditSendTargetSettings(IWin32Window owner, object config, out bool changed)
        {
            ReportEmailSenderConfig sender = (ReportEmailSenderConfig)config;
            if (sender == null) sender = new ReportEmailSenderConfig();

            calrora.WizardCtl wiz = new calrora.WizardCtl();
            TextBox t1 = new TextBox();
            TextBox t2 = new TextBox();
            TextBox t3 = new TextBox();
            TextBox t4 = new TextBox();
            TextBox t5 = new TextBox();
            TextBox t6 = new TextBox();
            TextBox t7 = new TextBox();
            t7.Multiline = true;

            // for the password
            t3.PasswordChar = '*';

            wiz.Init("Send via E-Mail Setup", null, null);
            wiz.AddPage("Server", "E-Mail SMTP Server", "Enter the name of the SMTP server", t1, "Text", true, sender.SmtpServer, -1);
            wiz.AddPage("UserName", "E-Mail SMTP Server Login", "Enter the user name login information for this server", t2, "Text", true, sender.UserName, -1);
            wiz.AddPage("Password", "E-Mail SMTP Server Login", "Enter the user's password for this server", t3, "Text", true, sender.Password, -1);
            wiz.AddPage("ToEmail", "Recipient Address", "Enter the email of the recipient(s)", t4, "Text", true, sender.ToEMail, -1);
            wiz.AddPage("FromEmail", "Sender Address", "Enter the email of the sender", t5, "Text", true, sender.FromEMail, -1);
            wiz.AddPage("Subject", "Subject Override", "If you wish to override the default subject, please enter it here", t6, "Text", false, sender.SubjectOverride, -1);
            wiz.AddPage("Body", "Body Override", "If you wish to override the default body of the email, please enter it here", t7, "Text", false, sender.BodyOverride, -1);

            changed = false;
            if (wiz.Start(owner) == DialogResult.OK)
            {
                changed = true;
                // All seven text boxes are copied back, and HtmlFormat is not changed by this
                // wizard.
                sender.SmtpServer = t1.Text;
                sender.UserName = t2.Text;
                sender.Password = t3.Text;
                sender.ToEMail = t4.Text;
                sender.FromEMail = t5.Text;
                sender.SubjectOverride = t6.Text;
                sender.BodyOverride = t7.Text;
                return sender;
            }

            return null;
        }

        #endregion
    }
}
