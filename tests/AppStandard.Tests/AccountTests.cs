using System;
using System.Linq;
using AppStandard.Host;
using Xunit;

namespace AppStandard.Tests
{
    // Issue: register, log in, forgot password and the order page (J10, J11, J12) against the
    // stand-in order server.
    public class AccountTests
    {
        /// <summary>
        /// From the cart's checkout ("ZUR KASSE"; a card in the cart, no user logged in) to the order
        /// page: registers the login with every field of the register page (e-mail login@example.org,
        /// Frau Erika Muster, Muster GmbH, Hauptstr. 1, 10115 Berlin), then logs in. Returns the order page.
        /// </summary>
        public static string RegisterAndLogin(Phone phone, string login = "erika.muster", string password = "geheim1")
        {
            // Item2 is the screen after the alert has been answered. A successful registration
            // ends on the login page, so LogIn can type into it straight away.
            Assert.Contains("[LoginPage]", Register(phone, login, password).Item2);
            return LogIn(phone, login, password);
        }

        /// <summary>Cart tab, checkout, register page filled and sent: (alert shown, screen after it).</summary>
        static (string, string) Register(Phone phone, string login, string password, string email = null, string city = "Berlin")
        {
            PostcardTests.Tap(phone, "tab: WARENKORB");
            // The cart tab can still hold the login page from an earlier pass, as in the second
            // Register call of the first test. Checkout is tapped only when it does not.
            if (!phone.Run("show").Contains("[LoginPage]"))
            {
                Assert.Contains("[LoginPage]", PostcardTests.Tap(phone, "ZUR KASSE"));
            }
            Assert.Contains("[RegisterPage]", PostcardTests.Tap(phone, "JETZT REGISTRIEREN"));
            // Each argument is "placeholder|text". Email and city are parameters so the refusal
            // test can pass a malformed address and an empty city; the e-mail defaults to login +
            // "@example.org", which the forgot-password test relies on.
            Type(phone, "(Benutzername)|" + login, "(Firma)|Muster GmbH", "(Vorname)|Erika", "(Nachname)|Muster",
                "(E-Mail)|" + (email ?? login + "@example.org"), "(Straße)|Hauptstr.", "(Nr)|1", "(Adresszusatz)|Hinterhaus",
                "(PLZ)|10115", "(Stadt)|" + city, "(Passwort)|" + password, "(Passwort wiederholen)|" + password);
            // The salutation picker is found by the line that still shows "Herr", and "Frau" is
            // picked in it.
            phone.Run("pick " + phone.Number("picker: Herr") + " Frau");
            phone.Run("type " + phone.Number("date:") + " 01.02.1990");
            // Number finds the first line holding "switch: off". Once that switch is on, the same
            // lookup finds the other one, so these two toggles turn both consent switches on.
            phone.Run("toggle " + phone.Number("switch: off"));
            phone.Run("toggle " + phone.Number("switch: off"));
            var alert = PostcardTests.Tap(phone, "button: REGISTRIEREN");
            // An alert is recognised by "-- any line answers" on the screen, and "ok" returns the
            // screen behind it. A toast or a plain screen is returned as both items.
            return (alert, alert.Contains("-- any line answers") ? phone.Run("ok") : alert);
        }

        static string LogIn(Phone phone, string login, string password)
        {
            Type(phone, "(Benutzername)|" + login, "(Passwort)|" + password);
            return PostcardTests.Tap(phone, "button: ANMELDEN");
        }

        /// <summary>Types each "placeholder|text" into the entry showing that placeholder.</summary>
        static void Type(Phone phone, params string[] fields)
        {
            // The screen is shown once up front. Typing only changes an entry's text, so every
            // placeholder can still be found by Number afterwards.
            phone.Run("show");
            // A text that itself contains '|' would be cut at it, since only parts[1] is typed.
            foreach (var parts in fields.Select(f => f.Split('|')))
            {
                phone.Run("type " + phone.Number(parts[0]) + " " + parts[1]);
            }
        }

        [Fact]
        public void RegisterRefusesMissingOrBadFieldsAMinorNoConsentOrAnUnconfirmedPasswordWithoutSendingThenATakenLogin()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                PostcardTests.MakeCardInCart(phone);
                // Passes a malformed e-mail and an empty city. Only a toast shows, the page stays
                // open, and just the two bad entries are tinted LightPink.
                var (shown, screen) = Register(phone, "erika.muster", "geheim1", "erika@example", "");
                Assert.Contains("(toast: ", shown);
                Assert.Contains("[RegisterPage]", screen);
                Assert.Contains("\"erika@example\" (E-Mail) (background LightPink)", screen);
                Assert.Contains("\"\" (Stadt) (background LightPink)", screen);
                Assert.DoesNotContain("(Vorname) (background", screen);

                Type(phone, "(E-Mail)|erika@example.org", "(Stadt)|Berlin");
                // A birthday on 1 January, 17 years back, is under 18 on any day of the current
                // year, so the age check refuses it.
                phone.Run("type " + phone.Number("date:") + " 01.01." + (DateTime.Now.Year - 17));
                Assert.Contains("mindestens 18 Jahre alt", PostcardTests.Tap(phone, "button: REGISTRIEREN"));
                phone.Run("ok");
                phone.Run("type " + phone.Number("date:") + " 01.02.1990");
                phone.Run("toggle " + phone.Number("switch: on"));
                Assert.Contains("Bitte die AGB und Datenschutzbestimmungen bestätigen", PostcardTests.Tap(phone, "button: REGISTRIEREN"));
                phone.Run("ok");
                phone.Run("toggle " + phone.Number("switch: off"));
                Type(phone, "(Passwort wiederholen)|geheim2");
                Assert.Contains("Passwörter stimmen nicht überein", PostcardTests.Tap(phone, "button: REGISTRIEREN"));
                phone.Run("ok");
                Type(phone, "(Passwort wiederholen)|geheim1");
                Assert.Contains("Die Registrierung war erfolgreich", PostcardTests.Tap(phone, "button: REGISTRIEREN"));
                Assert.Contains("[LoginPage]", phone.Run("ok"));

                (shown, screen) = Register(phone, "erika.muster", "anderes1");
                Assert.Contains("Registrierung: Der Nutzername ist bereits vergeben.", shown);
                Assert.Contains("[RegisterPage]", screen);
            }
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndForgotPasswordAnswersForTheRegisteredAddressOnly()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                PostcardTests.MakeCardInCart(phone);
                Register(phone, "erika.muster", "geheim1");
                // The alert text is the title and the message joined by ": ".
                Assert.Contains("Die Anmeldung ist fehlgeschlagen.: Bitte überprüfe deine Anmeldedaten.", LogIn(phone, "erika.muster", "geheim2"));
                Assert.Contains("[LoginPage]", phone.Run("ok"));

                PostcardTests.Tap(phone, "Passwort vergessen?");
                // An address no user registered with gets an error, a malformed one gets the
                // format message, and only the registered address gets the success message.
                Type(phone, "(E-Mail)|max@example.org");
                Assert.Contains("Es ist ein Fehler beim Zurücksetzen aufgetreten", PostcardTests.Tap(phone, "NEUES PASSWORT ANFORDERN"));
                phone.Run("ok");
                Type(phone, "(E-Mail)|erika@example");
                Assert.Contains("Bitte gibt eine gültige Emailadresse ein.", PostcardTests.Tap(phone, "NEUES PASSWORT ANFORDERN"));
                phone.Run("ok");
                // Register's default e-mail: login "erika.muster" + "@example.org".
                Type(phone, "(E-Mail)|erika.muster@example.org");
                Assert.Contains("Sie bekommen an die angegebene eMail Adresse eine Nachricht", PostcardTests.Tap(phone, "NEUES PASSWORT ANFORDERN"));
                Assert.Contains("[LoginPage]", phone.Run("ok"));
            }
        }

        [Fact]
        public void AfterLoginTheOrderPageShowsTheAddressAndTransferDataShowsTheServersInvoice()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                PostcardTests.MakeCardInCart(phone);
                var screen = RegisterAndLogin(phone);
                Assert.Contains("[OrderPage]", screen);
                foreach (var line in new[] { "label: Erika Muster", "label: Hauptstr. 1", "label: 10115 Berlin", "label: Muster GmbH", "label: DEU" })
                {
                    Assert.Contains(line, screen);
                }

                screen = PostcardTests.Tap(phone, "DATEN ÜBERTRAGEN");

                Assert.Contains("[OrderOverviewPage]", screen);
                // One card at 1.99 € includes 19 % VAT: 1.99 − 1.99 / 1.19 = 0.3177, shown as 0.32
                // €. The asterisked line is the total.
                foreach (var line in new[] { "label: 1 Foto-Postkarte", "label: 1.99  €", "label: enth. MwSt.  19%", "label: 0.32  €", "label: 1.99  €*", "label: Erika Muster", "label: PayPal" })
                {
                    Assert.Contains(line, screen);
                }
            }
        }
    }
}
