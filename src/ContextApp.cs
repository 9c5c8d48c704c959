using System;
using System.IO;

namespace Meltalix.Business
{
    /// <summary>
    /// Application context handed to the mail classes: where the program starts from, the mail
    /// settings and the log.
    /// </summary>
    public class ContextApp
    {
        public static readonly string START_APP_PATH = AppContext.BaseDirectory;

        public MailSystem MailSystem { get; } = new MailSystem();

        /// <summary>
        /// Appends the message to log.txt in START_APP_PATH.
        /// </summary>
        public void AddLog(string msg)
        {
            File.AppendAllText(Path.Combine(START_APP_PATH, "log.txt"), msg + Environment.NewLine);
        }
    }

    public class MailSystem
    {
        public Mailer.MailSetting MailSetting { get; } = new Mailer.MailSetting();
    }
}
