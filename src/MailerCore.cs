/*
 * Fills an HTML template from the MailTemp folder under the application start path with
 * placeholder values and mails it. Subclasses add entries to values and call Send, which loads the
 * template with them, clears them and sends only after a successful load. Exceptions are written
 * to the context log rather than thrown.
 */
using Meltalix.Business;
using System;
using System.Collections.Generic;
using System.IO;

namespace Meltalix.Mailing
{
    public class MailerCore
    {
        readonly Mailer.MailService mailer;
        private readonly string file_name = string.Empty;
        protected string HtmlBody { get; private set; } = string.Empty;
        bool can_send;
        readonly ContextApp context;

        protected Dictionary<string, string> values = new Dictionary<string, string>();

        public MailerCore(ContextApp context, string file_name)
        {
            this.context = context;
            // A base name such as "Nieobecnosci" becomes the template "Nieobecnosci.html".
            this.file_name = file_name + ".html";
            mailer = new Mailer.MailService(context.MailSystem.MailSetting);
        }

        protected void LoadHtmlContent()
        {
            try
            {
                HtmlBody = Mailer.Helper.LoadHtmlContent(Path.Combine(ContextApp.START_APP_PATH, "MailTemp"), file_name,
                    values);
                // Set only when the load did not throw; after a failed load no mail goes out and
                // the failure is written to the context log.
                can_send = true;
            }
            catch (Exception ex)
            {
                can_send = false;
                context.AddLog("Błąd MailerCore: \n" + ex.Message);
            }
        }

        public void Send(string subject, params string[] mails)
        {
            try
            {
                LoadHtmlContent();
                // Cleared after the load even if it failed, so a later SendMsg can Add the same
                // keys again without a duplicate-key exception.
                values.Clear();

                if (can_send)
                {
                    mailer.Send(subject, HtmlBody, null, mails);
                }
            }
            catch (Exception ex)
            {
                context.AddLog("Błąd MailerCore: \n" + ex.Message);
            }
        }
    }
}
