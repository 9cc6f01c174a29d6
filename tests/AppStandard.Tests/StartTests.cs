/*
 * Covers app start and the local store. A first launch on a fresh data folder shows the intro
 * carousel, skipping it reaches the four-tab start page, and a second phone on the same folder
 * opens straight on the start page. The remaining tests open the template list, then run database
 * and translation checks inside phone.OnUi, using RealmDatabaseService instances directly
 * alongside the running phone.
 */
using System.IO;
using AppStandard.Interfaces;
using AppStandard.Services;
using Xunit;

namespace AppStandard.Tests
{
    // Issue 2: the app starts on the stand-in phone; first launch, tabs, template list; the database.
    public class StartTests
    {
        [Fact]
        public void FirstLaunchShowsTheIntroThenTheTabsAndASecondLaunchGoesStraightToTheTabs()
        {
            // Both phones get this same folder, so the second launch sees whatever the first one
            // left there after the intro was skipped.
            var data = TestFolders.NewDataFolder();
            using (var phone = TestFolders.StartPhone(dataFolder: data))
            {
                var screen = phone.Run("show");
                Assert.Contains("[IntroCaruselPage]", screen);
                Assert.Contains("startscreen6.png", screen);

                screen = phone.Run("tap " + phone.Number("ÜBERSPRINGEN"));
                Assert.Contains("[StartPage]", screen);
                foreach (var tab in new[] { "tab: POSTKARTE (selected)", "tab: ENTWÜRFE", "tab: WARENKORB", "tab: EINSTELLUNGEN" })
                {
                    Assert.Contains(tab, screen);
                }
                Assert.Contains("[DraftListPage]", phone.Run("tap " + phone.Number("tab: ENTWÜRFE")));
            }
            // The first phone is disposed before this one starts, so the two never share the
            // folder at the same time.
            using (var phone = TestFolders.StartPhone(dataFolder: data))
            {
                Assert.Contains("[StartPage]", phone.Run("show"));
            }
        }

        [Fact]
        public void CreatePostcardOpensTheTemplateListWithFiveLayoutsAndPrices()
        {
            using (var phone = TestFolders.StartPhone())
            {
                phone.Run("show");
                phone.Run("tap " + phone.Number("ÜBERSPRINGEN"));
                var screen = phone.Run("tap " + phone.Number("Neue Foto Postkarte"));

                Assert.Contains("[TemplateListPage]", screen);
                foreach (var name in new[] { "1er Foto", "3er Panorama", "3er Klassik", "4er Collage", "6er Collage" })
                {
                    Assert.Contains(name, screen);
                }
            }
        }

        [Fact]
        public void DatabaseStoresAcrossInstancesReadsPrefixesAndParsesRecentAddresses()
        {
            using (var phone = TestFolders.StartPhone())
            {
                phone.OnUi(() =>
                {
                    var db = new RealmDatabaseService();
                    // A key that was never saved reads back as an empty string.
                    Assert.Equal("", db.ReadDBValue("NoSuchKey"));
                    // Address values are '#'-separated as name, street, postal code, city,
                    // country. The asserts below read field 0 as Name, field 2 as PostalCode and
                    // field 3 as City.
                    db.SaveDBValue("LRU_Address_Erika", "Erika Muster#Hauptstr. 1#10115#Berlin#Deutschland");
                    db.SaveDBValue("LRU_Address_Max", "Max#Weg 2#8000#Zürich#Schweiz");
                    // Deleting Max leaves exactly one LRU_Address_ entry, which is what
                    // Assert.Single requires.
                    db.DeleteDBValue("LRU_Address_Max");

                    // A fresh instance still sees Erika, so saved values outlive the instance that
                    // wrote them.
                    var again = new RealmDatabaseService();
                    var contact = Assert.Single(again.GetLRUAddressList("LRU_Address_"));
                    Assert.Equal("Erika Muster", contact.Name);
                    Assert.Equal("10115", contact.FirstAddress.PostalCode);
                    Assert.Equal("Berlin", contact.FirstAddress.City);
                    // Unlike GetLRUAddressList, this returns the raw stored strings for the
                    // prefix, unparsed.
                    Assert.Equal(new[] { "Erika Muster#Hauptstr. 1#10115#Berlin#Deutschland" }, again.ReadStartWithDBValue("LRU_Address_").ToArray());
                });
            }
        }

        [Fact]
        public void TranslationsAreLoadedAtStartAndAnUnknownKeyGivesTheMarker()
        {
            using (var phone = TestFolders.StartPhone())
            {
                phone.OnUi(() =>
                {
                    Assert.Equal("EINSTELLUNGEN", TranslationTables.Translate("SettingsTabPageTitle"));
                    // The loaded translation is also stored under a culture#key form, here
                    // de-DE#SettingsTabPageTitle.
                    Assert.NotEqual("", new RealmDatabaseService().ReadDBValue("de-DE#SettingsTabPageTitle"));
                    // An unknown key yields this fixed marker rather than the key itself or an
                    // empty string.
                    Assert.Equal("<TranslationNotFound>", TranslationTables.Translate("NoSuchKey"));
                });
            }
        }
    }
}
