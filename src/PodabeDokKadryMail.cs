/*
 * Mails a person's name and a data block to any number of admin addresses using the
 * "PobraneDokKadry" template.
 */
using Meltalix.Business;

namespace Meltalix.Mailing
{
    public class PodabeDokKadryMail : MailerCore
    {
        public PodabeDokKadryMail(ContextApp context) : base(context, "PobraneDokKadry")
        {
        }

        public void SendMsg(string subject, string imie_naz, string dane, params string[] admins)
        {
            // With no addresses it returns before adding values, leaving them empty.
            if(admins.Length == 0)
            {
                return;
            }

            // Keys must match the placeholders in the "PobraneDokKadry" template.
            values.Add("[_IMIE_NAZWISKO_]", imie_naz);
            values.Add("[_DANE_]", dane);
            Send(subject, admins);
        }
    }
}
