/*
 * Sends mail from each mail class to a netDumbster SMTP server on a random loopback port, then
 * checks what arrives. xUnit builds a new instance for every test, so each test gets its own
 * server and its own ContextApp pointed at that port, and Dispose stops the server afterwards.
 * AssertMail expects exactly one waiting mail and clears it, so a test can send again and check
 * the next mail on its own. The last test also covers a template that cannot be loaded and a send
 * whose failure is logged.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Common.Functions;
using Meltalix.Business;
using netDumbster.smtp;
using Xunit;

namespace Meltalix.Mailing.Tests
{
    public class MailTests : IDisposable
    {
        /// <summary>
        /// Serves both as the recipient list passed in and as the expected ToAddresses.
        /// </summary>
        static readonly string[] Szef = { "szef@example.com" };
        readonly SimpleSmtpServer server = Configuration.Configure().WithAddress(IPAddress.Loopback).WithRandomPort().Build();
        readonly ContextApp context = new ContextApp();

        public MailTests()
        {
            var setting = context.MailSystem.MailSetting;
            setting.Host = "127.0.0.1";
            // The random port is only known once the server is built, so it is copied into the
            // settings here.
            setting.Port = server.Configuration.Port;
            setting.From = "system@example.com";
        }

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// Asserts that one mail arrived with this subject, for these recipients, holding the values and
        /// no placeholder; then forgets it.
        /// </summary>
        void AssertMail(string subject, string[] to, params string[] values)
        {
            // Fails on zero mails and on more than one, which also catches duplicate sends.
            var mail = Assert.Single(server.ReceivedEmail);
            server.ClearReceivedEmail();
            Assert.Equal(subject, mail.Subject);
            Assert.Equal(to, mail.ToAddresses.Select(address => address.Address));
            var body = mail.MessageParts[0].BodyData;
            // A leftover "[_" means some template key was not replaced.
            Assert.DoesNotContain("[_", body);
            // Matching is by substring, so each value only needs to appear somewhere in the HTML
            // body.
            Assert.All(values, value => Assert.Contains(value, body));
        }

        [Fact]
        public void NieobecnosciMail_reaches_supervisor_with_list_name_and_date()
        {
            new NieobecnosciMail(context).SendMsg("Nieobecności", "Jan Kowalski: urlop", "Anna Nowak", Szef[0]);
            // The date is expected as today's date in Converters' yyyy-MM-dd form.
            AssertMail("Nieobecności", Szef, "Jan Kowalski: urlop", "Anna Nowak", Converters.DateToString(DateTime.Now));
        }

        [Fact]
        public void PodabeDokKadryMail_reaches_every_admin_and_none_without_admins()
        {
            var mail = new PodabeDokKadryMail(context);
            mail.SendMsg("Pobrane", "Anna Nowak", "umowa.pdf");
            // ReceivedEmailCount is checked directly, because Assert.Single would fail on an empty
            // inbox.
            Assert.Equal(0, server.ReceivedEmailCount);

            string[] admins = { "admin1@example.com", "admin2@example.com" };
            mail.SendMsg("Pobrane", "Anna Nowak", "umowa.pdf", admins);
            AssertMail("Pobrane", admins, "Anna Nowak", "umowa.pdf");
        }

        [Fact]
        public void PodsumowanieAktAllMail_reaches_admins_and_none_without_admins()
        {
            var mail = new PodsumowanieAktAllMail(context);
            mail.SendMsg("Podsumowanie", "Anna Nowak", "12 logowań");
            Assert.Equal(0, server.ReceivedEmailCount);

            mail.SendMsg("Podsumowanie", "Anna Nowak", "12 logowań", Szef);
            AssertMail("Podsumowanie", Szef, "Anna Nowak", "12 logowań");
        }

        [Fact]
        public void PodsumowanieAktMail_reaches_supervisor_and_none_without_one()
        {
            var mail = new PodsumowanieAktMail(context);
            // An empty supervisor address counts as having no supervisor.
            mail.SendMsg("Podsumowanie", "Anna Nowak", "3 logowania", "");
            Assert.Equal(0, server.ReceivedEmailCount);

            mail.SendMsg("Podsumowanie", "Anna Nowak", "3 logowania", Szef[0]);
            AssertMail("Podsumowanie", Szef, "Anna Nowak", "3 logowania");
        }

        [Fact]
        public void RaportOdbDokMail_fills_message_by_all()
        {
            var mail = new RaportOdbDokMail(context);
            mail.SendMsg("Raport", "Anna Nowak", "2026-12-01", true, "Firma X", "11/2026", Szef[0]);
            AssertMail("Raport", Szef, "Anna Nowak", "2026-12-01", "Firma X", "11/2026", "Wszystkie dokumenty zostały dostarczone.");

            mail.SendMsg("Raport", "Anna Nowak", "2026-12-01", false, "Firma X", "11/2026", Szef[0]);
            // With the flag set to false, the body must carry the other sentence instead.
            AssertMail("Raport", Szef, "Nie wszystkie dokumenty jeszcze zostały dostarczone.");
        }

        [Fact]
        public void A_second_SendMsg_on_one_mail_sends_its_own_values()
        {
            var mail = new NieobecnosciMail(context);
            mail.SendMsg("Nieobecności", "Jan Kowalski: urlop", "Anna Nowak", Szef[0]);
            AssertMail("Nieobecności", Szef, "Jan Kowalski: urlop", "Anna Nowak");

            // The same instance is reused, and the recipients must be only the new address, not
            // the earlier one as well.
            mail.SendMsg("Nieobecności", "Ewa Lis: L4", "Piotr Wiśniewski", "kierownik@example.com");
            AssertMail("Nieobecności", new[] { "kierownik@example.com" }, "Ewa Lis: L4", "Piotr Wiśniewski");
        }

        [Fact]
        public void MailerCore_sends_no_earlier_body_after_a_failed_load_and_logs_a_failed_send()
        {
            var template = Path.Combine(ContextApp.START_APP_PATH, "MailTemp", "Brak.html");
            // File.WriteAllText throws unless the MailTemp folder already exists under
            // START_APP_PATH.
            File.WriteAllText(template, "Brak");
            var mail = new MailerCore(context, "Brak");
            mail.Send("Brak", Szef);
            AssertMail("Brak", Szef);
            File.Delete(template);
            // Once the template is gone, nothing may be sent, so the body loaded for the first
            // send must not be reused.
            mail.Send("Brak", Szef);
            Assert.Equal(0, server.ReceivedEmailCount);

            var log = Path.Combine(ContextApp.START_APP_PATH, "log.txt");
            // The old log is removed so that the check below sees only this send; File.Delete does
            // not throw when the file is absent.
            File.Delete(log);
            // Binding to port 0 makes the OS pick a free port. Stopping the listener leaves
            // nothing on that port, so the SMTP connection is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            context.MailSystem.MailSetting.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            new PodsumowanieAktMail(context).SendMsg("Podsumowanie", "Anna Nowak", "3 logowania", Szef[0]);
            // SendMsg must catch the failure rather than throw, or this test would stop before
            // reaching this check.
            Assert.Contains("Błąd MailerCore", File.ReadAllText(log));
        }
    }
}
