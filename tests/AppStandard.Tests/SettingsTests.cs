/*
 * Drives the Settings tab through text commands on a phone started by TestFolders, checking the
 * screen text that each command returns. A shared helper skips the intro and switches tabs, so
 * each test begins on the SettingsPage. Tests tap items by the number the phone reports for a
 * label, then send "back" to confirm they return to settings. The feedback test also captures
 * console output, because the composed mail is printed there rather than shown on screen.
 */
using System;
using System.IO;
using AppStandard.Host;
using Xunit;

namespace AppStandard.Tests
{
    // Issue 8: the Settings tab: text pages, the intro again, feedback and store review, more apps.
    public class SettingsTests
    {
        /// <summary>
        /// The order matters: "show" must render the first screen before ÜBERSPRINGEN can be looked
        /// up and tapped, and the assert stops setup early if the tab switch does not reach the
        /// SettingsPage.
        /// </summary>
        static Phone StartOnSettings()
        {
            var phone = TestFolders.StartPhone();
            phone.Run("show");
            phone.Run("tap " + phone.Number("ÜBERSPRINGEN"));
            Assert.Contains("[SettingsPage]", phone.Run("tap " + phone.Number("tab: EINSTELLUNGEN")));
            return phone;
        }

        [Fact]
        public void FaqAgbPrivacyAndImprintShowTheirTextsWithPricesAndStoragePeriodFilledIn()
        {
            using (var phone = StartOnSettings())
            {
                // Each page is opened and left with back inside the loop, so every item is tapped
                // from the SettingsPage again.
                foreach (var item in new[] { "FAQ / Hilfe", "AGB", "Datenschutzerklärung", "Impressum" })
                {
                    var screen = phone.Run("tap " + phone.Number(item));
                    Assert.Contains("[WebTextPage]", screen);
                    // No ### may remain on any of the four pages, in keeping with the filled-in
                    // texts the test name asks for.
                    Assert.DoesNotContain("###", screen);
                    if (item == "FAQ / Hilfe" || item == "AGB")
                    {
                        // The expected text uses the current culture's decimal separator, so 1.99
                        // gives "1,99" under de-DE and "1.99" under the invariant culture. The
                        // page must format its prices the same way.
                        Assert.Contains(string.Format("Deine Foto Postkarte für {0:0.00} €", 1.99), screen);
                        Assert.Contains(string.Format("für 12 Monate Hosting auf unseren Servern für {0:0.00} €", 0.99), screen);
                    }
                    Assert.Contains("[SettingsPage]", phone.Run("back"));
                }
            }
        }

        [Fact]
        public void ShowTheIntroAgainShowsItsSixScreensAndBackReturnsToSettings()
        {
            using (var phone = StartOnSettings())
            {
                var screen = phone.Run("tap " + phone.Number("Einführung"));
                Assert.Contains("[IntroCaruselSettingsPage]", screen);
                // All six images, startscreen1.png to startscreen6.png, must already be in the
                // first screen's text, before any carousel item is tapped.
                for (int i = 1; i <= 6; i++)
                {
                    Assert.Contains("image: startscreen" + i + ".png", screen);
                }
                Assert.Contains("carousel item 2 (shown)", phone.Run("tap " + phone.Number("carousel item 2")));
                Assert.Contains("[SettingsPage]", phone.Run("back"));
            }
        }

        [Fact]
        public void FeedbackComposesTheMailToTheAppTeamAndRatingOpensTheStoreReview()
        {
            using (var phone = StartOnSettings())
            {
                Assert.Contains("[FeedbackPage]", phone.Run("tap " + phone.Number("| Feedback")));
                Assert.Contains("store's review page", phone.Run("tap " + phone.Number("IM STORE BEWERTEN")));

                // The mail never appears in the screen text, so Console.Out is swapped for a
                // StringWriter for this one tap. The finally block restores it, so a failing tap
                // does not leave later output captured.
                var printed = new StringWriter();
                var console = Console.Out;
                Console.SetOut(printed);
                try
                {
                    phone.Run("tap " + phone.Number("FEEDBACK & IDEEN"));
                }
                finally
                {
                    Console.SetOut(console);
                }
                var mail = printed.ToString();
                Assert.Contains("[e-mail] To: digital@selverix.example", mail);
                Assert.Contains("[e-mail] Subject: Feedback zur Postkarten App", mail);
                Assert.Contains("Hallo Postkarten App Team,", mail);
            }
        }

        [Fact]
        public void MoreAppsShowsTheAddressOfTheVendorsPageWithoutLoadingIt()
        {
            using (var phone = StartOnSettings())
            {
                var screen = phone.Run("tap " + phone.Number("Mehr Apps"));
                Assert.Contains("[MoreAppsPage]", screen);
                // The page only has to show the address as text after "web:", matching the test
                // name's "without loading it".
                Assert.Contains("web: http://www.vendor-apps.example", screen);
                Assert.Contains("[SettingsPage]", phone.Run("back"));
            }
        }
    }
}
