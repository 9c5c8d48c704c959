// Stand-in for the outside Mailer library (MailSetting, MailService, Helper), which no registry
// serves: only the members that Meltalix.Mailing calls, sending through System.Net.Mail.
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Text;

namespace Mailer
{
    public class MailSetting
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string From { get; set; }
    }

    public class MailService
    {
        readonly MailSetting setting;

        public MailService(MailSetting setting)
        {
            this.setting = setting;
        }

        /// <summary>
        /// Sends one HTML mail to every address in mails; failures are thrown. list is passed as
        /// null by every caller and not used here.
        /// </summary>
        public void Send(string subject, string body, List<string> list, params string[] mails)
        {
            using var message = new MailMessage { From = new MailAddress(setting.From), Subject = subject, Body = body,
                IsBodyHtml = true, SubjectEncoding = Encoding.UTF8, BodyEncoding = Encoding.UTF8 };
            foreach (var mail in mails)
            {
                message.To.Add(mail);
            }
            using var client = new SmtpClient(setting.Host, setting.Port);
            client.Send(message);
        }
    }

    public static class Helper
    {
        /// <summary>
        /// Reads file_name from folder and replaces each key of values with its value.
        /// </summary>
        public static string LoadHtmlContent(string folder, string file_name, Dictionary<string, string> values)
        {
            var html = File.ReadAllText(Path.Combine(folder, file_name), Encoding.UTF8);
            foreach (var pair in values)
            {
                html = html.Replace(pair.Key, pair.Value);
            }
            return html;
        }
    }
}
