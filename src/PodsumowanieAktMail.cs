/*
 * Mails a person's name and a data block to one address using the "PodsAktywnosci" template.
 */
using Meltalix.Business;

namespace Meltalix.Mailing
{
    public class PodsumowanieAktMail : MailerCore
    {
        public PodsumowanieAktMail(ContextApp context) : base(context, "PodsAktywnosci")
        {
        }

        public void SendMsg(string subject, string imie_naz, string dane, string opiekun)
        {
            // A null or empty address returns early, adding no values and sending nothing.
            if (string.IsNullOrEmpty(opiekun))
            { 
                return; 
            }

            // Keys must match the placeholders in "PodsAktywnosci".
            values.Add("[_IMIE_NAZWISKO_]", imie_naz);
            values.Add("[_DANE_]", dane);
            Send(subject, opiekun);
        }
    }
}
