/*
 * Mails the absence list and a person's name, stamped with today's date, to one address using the
 * "Nieobecnosci" template.
 */
using System;
using Meltalix.Business;
using Common.Functions;

namespace Meltalix.Mailing
{
    public class NieobecnosciMail : MailerCore
    {
        public NieobecnosciMail(ContextApp context) : base(context, "Nieobecnosci")
        {
        }

        public void SendMsg(string subject, string lista_nieobec, string imie_naz, string opiekun)
        {
            // The date is taken at call time, not passed in.
            values.Add("[_DZIEN_]", Converters.DateToString(DateTime.Now));
            values.Add("[_DANE_]", lista_nieobec);
            values.Add("[_IMIE_NAZWISKO_]", imie_naz);
            Send(subject, opiekun);
        }
    }
}
