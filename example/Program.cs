// Sends each of the five mails to one recipient: dotnet run --project example -- HOST PORT SENDER RECIPIENT
using System;
using System.IO;
using Meltalix.Business;
using Meltalix.Mailing;

// Host, Port and From are set on the settings object reached through this context. Each mail below
// is built from the same context, so these values must be filled in before the first mail is
// constructed.
var context = new ContextApp();
var setting = context.MailSystem.MailSetting;
// Arguments are read by position with no checks: fewer than four arguments, or a port that is not
// a number, throws before any mail is sent.
setting.Host = args[0];
setting.Port = int.Parse(args[1]);
setting.From = args[2];
var to = args[3];

new NieobecnosciMail(context).SendMsg("Nieobecności", "Jan Kowalski: urlop 14-18.12", "Anna Nowak", to);
Console.WriteLine("NieobecnosciMail -> " + to);
new PodabeDokKadryMail(context).SendMsg("Pobrane dokumenty kadrowe", "Anna Nowak", "umowa.pdf, aneks.pdf", to);
Console.WriteLine("PodabeDokKadryMail -> " + to);
new PodsumowanieAktAllMail(context).SendMsg("Podsumowanie aktywności wszystkich", "Anna Nowak", "Logowania: 42", to);
Console.WriteLine("PodsumowanieAktAllMail -> " + to);
new PodsumowanieAktMail(context).SendMsg("Podsumowanie aktywności", "Anna Nowak", "Logowania: 7", to);
Console.WriteLine("PodsumowanieAktMail -> " + to);
// The tests show that false picks the sentence saying not all documents have arrived yet.
new RaportOdbDokMail(context).SendMsg("Raport odbioru dokumentów", "Anna Nowak", "2026-12-01", false, "Firma X", "11/2026", to);
Console.WriteLine("RaportOdbDokMail -> " + to);
// Failures never reach this program; they are only recorded in this log file.
Console.WriteLine("A failed send is logged in " + Path.Combine(ContextApp.START_APP_PATH, "log.txt"));
