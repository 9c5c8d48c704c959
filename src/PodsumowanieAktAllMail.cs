/*
 * Mails a person's name and a data block to the given admin addresses using the
 * "PodsAktywnosciAll" template.
 */
using Meltalix.Business;

namespace Meltalix.Mailing
{
    public class PodsumowanieAktAllMail : MailerCore
    {
        public PodsumowanieAktAllMail(ContextApp context) : base(context, "PodsAktywnosciAll")
        {
        }

        public void SendMsg(string subject, string imie_naz, string dane, params string[] admins)
        {
            // An empty address list returns early, adding no values and sending nothing.
            if(admins.Length == 0)
            {
                return;
            }

            // Keys must match the placeholders in "PodsAktywnosciAll".
            values.Add("[_IMIE_NAZWISKO_]", imie_naz);
            values.Add("[_DANE_]", dane);
            Send(subject, admins);
        }
    }
}
