/*
 * Mails a document report to one address with the "RaportOdbDok" template: name, date, client,
 * period and a status sentence chosen by all.
 */
using Meltalix.Business;

namespace Meltalix.Mailing
{
    public class RaportOdbDokMail : MailerCore
    {
        public RaportOdbDokMail(ContextApp context) : base(context, "RaportOdbDok")
        {
        }

        public void SendMsg(string subject, string imie_naz, string dt, bool all, string klient, string okres, string opiekun)
        {
            // An empty address returns before any values are added.
            if (string.IsNullOrEmpty(opiekun))
            {
                return;
            }

            values.Add("[_IMIE_NAZWISKO_]", imie_naz);
            values.Add("[_DATA_]", dt);
            values.Add("[_KLIENT_]", klient);
            values.Add("[_OKRES_]", okres);

            // True states all documents were delivered; false states not all are yet.
            if (all)
            {
                values.Add("[_MSG_]", "Wszystkie dokumenty zostały dostarczone.");
            }
            else
            {
                values.Add("[_MSG_]", "Nie wszystkie dokumenty jeszcze zostały dostarczone.");
            }

            Send(subject, opiekun);
        }
    }
}
