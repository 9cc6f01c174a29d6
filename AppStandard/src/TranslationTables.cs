/*
 * Holds the app's German UI texts in one static dictionary, lets pages look them up by element
 * name, and mirrors the table into a local database resolved as IDatabase from the FreshMvvm
 * container. Start-up goes through InitStaticValues. It settles App.Language and stores it, fills
 * the dictionary from the built-in German literals, writes every entry to the database, and then
 * applies a small set of override entries to both. Translate, and CountryList for languages other
 * than German and EnglishUS, read the shared dictionary and return marker strings for anything not
 * filled. InitStaticValues, CheckTranslateTableInDB and the language step report exceptions to App
 * Center Crashes and swallow them. The write, override and read helpers let exceptions reach their
 * caller. ReadTranslationTableFromDB works in the other direction and replaces the dictionary with
 * stored values for one locale.
 */
using System;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using FFImageLoading.Forms;
using Plugin.Permissions;
using SkiaSharp;
using System.Net.Http;
using System.Collections.Generic;
using FreshMvvm;

using AppStandard.Interfaces;
using AppStandard.Model;
using Plugin.Messaging;
using Acr.UserDialogs;
using Plugin.NetStandardStorage.Abstractions;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;
using System.Runtime.Serialization.Json;

namespace AppStandard
{
    /// <summary>
    /// Static holder of the app's UI texts. Keys have the form "&lt;locale&gt;#&lt;element&gt;",
    /// for example "de-DE#LoginButtonText". One process-wide dictionary is shared by every page,
    /// and nothing here locks it.
    /// </summary>
    public class TranslationTables
    {
        /// <summary>
        /// This is filled by SetInitialValues and, for the keys it names, overwritten by
        /// GetTranslationChangesFromBackend. Every method that refills it clears it first, so a
        /// lookup made during a refill can miss.
        /// </summary>
        private static Dictionary<string, string> TranslationTable = new Dictionary<string, string>();

        /// <summary>
        /// Looks up a text by element name under the fixed locale "de-DE", whatever App.Language
        /// holds. An unknown key, or a call made before InitStaticValues, returns the marker string
        /// "&lt;TranslationNotFound&gt;" and never throws or returns null.
        /// </summary>
        public static string Translate(string elementName)
        {
            // The marker is the default outcome for every miss. Once SetInitialValues has run with
            // App.Language set to anything but German, the dictionary is empty, so every call
            // returns this value.
            string result = "<TranslationNotFound>";
            // The locale is hard-coded, so only keys stored with the "de-DE#" prefix can ever be
            // found.
            string locCode = "de-DE";

            // The key is built from two string concatenations, so "LoginButtonText" becomes
            // "de-DE#LoginButtonText". A null elementName concatenates as an empty string, gives
            // "de-DE#", and ends in the marker.
            if (TranslationTable.ContainsKey(locCode + "#" + elementName))
            {
                // The key is composed a second time for the indexer. Both compositions produce the
                // same string, so after a successful ContainsKey the indexer finds the entry
                // rather than throwing KeyNotFoundException, as long as nothing clears the
                // dictionary between the two calls. A stored empty string is returned unchanged,
                // so a blank text and a missing one can be told apart by comparing with the
                // marker.
                return TranslationTable[locCode + "#" + elementName];
            }

            // Reached whenever the composed key is absent. Example: Translate("Address_Country7")
            // builds "de-DE#Address_Country7", which SetInitialValues never stores, so the marker
            // comes back. Translate("loginbuttontext") also misses, because the dictionary's
            // default string comparer is ordinal and case-sensitive and the stored key is
            // "de-DE#LoginButtonText".
            return result;
        }

        /// <summary>
        /// Country names for the address picker. A new array is built on every read, so callers may
        /// change the copy they get.
        /// </summary>
        public static string[] CountryList
        {
            get
            {
                // The null start value never escapes. The switch has a default section, and both
                // of its sections assign result before breaking, so the getter always returns an
                // array.
                string[] result = null;

                 // EnglishUS and German both get the full German country list, with the three
                 // German-speaking countries first and the rest in alphabetical order.
                 switch (App.Language)
                {
                    // This label has no statements of its own. C# lets stacked case labels share
                    // the following section, so EnglishUS runs exactly the German section below.
                    case App.LanguageType.EnglishUS:
                    // The list is only meaningful because the text tables are German-only. English
                    // users see German country names too.
                    case App.LanguageType.German:
                    {
                        // The names are literals, not table lookups, so SetInitialValues, the
                        // overrides and ReadTranslationTableFromDB have no effect on this list.
                        // For German and EnglishUS the content is therefore the same whether or
                        // not InitStaticValues has run.
                        result = new string[] { "Deutschland","Österreich","Schweiz","Afghanistan","Ägypten","Åland",
                            "Albanien","Algerien","Amerikanisch-Samoa","Amerikanische Jungferninseln","Andorra","Angola",
                            "Anguilla","Antarktis","Antigua und Barbuda","Äquatorialguinea","Argentinien","Armenien",
                            "Aruba","Aserbaidschan","Äthiopien","Australien","Bahamas","Bahrain","Bangladesch","Barbados",
                            "Belgien","Belize","Benin","Bermuda","Bhutan","Bolivien","Bonaire, Sint Eustatius und Saba",
                            "Bosnien und Herzegowina","Botswana","Bouvetinsel","Brasilien","Britische Jungferninseln",
                            "Britisches Territorium im Indischen Ozean","Brunei","Bulgarien","Burkina Faso","Burundi","Chile",
                            "China","Cookinseln","Costa Rica","Curacao","Dänemark","Demokratische Republik Kongo",
                            "Dominica","Dominikanische Republik","Dschibuti","Ecuador","El Salvador","Elfenbeinküste",
                            "Eritrea","Estland","Falkland-Inseln","Färöer-Inseln","Fidschi","Finnland","Frankreich","Französisch-Guayana",
                            "Französisch-Polynesien","Französische Süd- und Antarktisgebiete","Gabun","Gambia","Georgien",
                            "Ghana","Gibraltar","Grenada","Griechenland","Grönland","Großbritannien","Guadeloupe","Guam",
                            "Guatemala","Guernsey","Guinea","Guinea-Bissau","Guyana","Haiti","Heard und McDonaldinseln",
                            "Honduras","Hongkong","Indien","Indonesien","Irak","Iran","Irland",
                            "Island","Isle of Man","Israel","Italien","Jamaika","Japan","Jemen","Jersey","Jordanien",
                            "Kaimaninseln","Kambodscha","Kamerun","Kanada","Kap Verde","Kasachstan","Katar","Kenia","Kirgisistan",
                            "Kiribati","Kokosinseln","Kolumbien","Komoren","Kosovo","Kroatien","Kuba","Kuwait","Laos","Lesotho",
                            "Lettland","Libanon","Liberia","Libyen","Liechtenstein","Litauen","Luxemburg","Macao","Madagaskar",
                            "Malawi","Malaysia","Malediven","Mali","Malta","Marokko","Marshallinseln","Martinique","Mauretanien",
                            "Mauritius","Mayotte","Mazedonien","Mexiko","Mikronesien","Moldawien","Monaco","Mongolei","Montenegro",
                            "Montserrat","Mosambik","Myanmar","Namibia","Nauru","Nepal","Neukaledonien","Neuseeland","Nicaragua",
                            "Niederlande","Niederländische Antillen","Niger","Nigeria","Niue","Nordkorea","Nördliche Marianen",
                            "Norfolkinsel","Norwegen","Oman","Osttimor","Pakistan","Palästinensische Autonomiegebiete","Palau",
                            "Panama","Papua-Neuguinea","Paraguay","Peru","Philippinen","Pitcairninseln","Polen","Portugal",
                            "Puerto Rico","Republik Kongo","Réunion","Ruanda","Rumänien","Russland","Saint-Barthélemy","Saint-Pierre und Miquelon",
                            "Salomon-Inseln","Sambia","Samoa","San Marino","São Tomé und Príncipe","Saudi-Arabien","Schweden","Senegal",
                            "Serbien","Serbien und Montenegro","Seychellen","Sierra Leone","Simbabwe","Singapur","Sint Maarten","Slowakei",
                            "Slowenien","Somalia","Spanien","Sri Lanka","St. Helena","St. Kitts und Nevis","St. Lucia","St. Martin",
                            "St. Vincent und die Grenadinen","Südafrika","Sudan","Südgeorgien und die Südlichen Sandwichinseln",
                            "Südkorea","Südsudan","Suriname","Svalbard und Jan Mayen","Swasiland","Syrien","Tadschikistan","Taiwan",
                            "Tansania","Thailand","Togo","Tokelau","Tonga","Trinidad und Tobago","Tschad","Tschechische Republik",
                            "Tunesien","Türkei","Turkmenistan","Turks- und Caicosinseln","Tuvalu","Uganda","Ukraine","Ungarn","United States Minor Outlying Islands",
                            "Uruguay","Usbekistan","Vanuatu","Vatikanstadt","Venezuela","Vereinigte Staaten von Amerika (USA)","Vereinte Arabische Emirate",
                            "Vietnam","Wallis und Futuna","Weihnachtsinsel","Weißrussland","Westsahara",
                            "Zentralafrikanische Republik","Zypern"};
                        // Ends the shared German and EnglishUS section. C# does not let a
                        // non-empty section run into the next label, so this break is required for
                        // the code to compile.
                        break;
                    }
                    // Other languages get the five short-list entries Address_Country1 to 5.
                    // Entries 0 and 6, the prompt and "USA", are left out. Because Translate
                    // always reads "de-DE#" keys, these entries are empty markers unless the
                    // German table is loaded.
                    default:
                    {
                        // Each entry is looked up separately, so a missing key shows as
                        // "<TranslationNotFound>" in the list rather than being skipped.
                        result = new string[] { Translate("Address_Country1"), Translate("Address_Country2"), Translate("Address_Country3"), Translate("Address_Country4"), Translate("Address_Country5") };
                        // This branch returns exactly five entries, one per lookup, in the order
                        // Address_Country1 to Address_Country5, whatever the table holds.
                        break;
                    }
                 }

                 // Under the default section the contents reflect the table at the moment of the
                 // read. Reading before InitStaticValues, or while the table is cleared, gives an
                 // array of five markers rather than an empty array.
                 return result;
            }         
        }

        /// <summary>
        /// Start-up entry point. It sets the language, loads the built-in texts, stores them in the
        /// local database and applies overrides. Any exception is reported to App Center and
        /// swallowed, so start-up goes on even with a partly filled or empty table.
        /// </summary>
        public static void InitStaticValues()
        {
            // All steps share one try block, so an exception in any step skips every later one.
            // For example, if WriteTranslationTableToDB throws on some key, the in-memory table
            // from SetInitialValues stays filled, but GetTranslationChangesFromBackend never runs
            // and its overrides reach neither memory nor the database.
            try
            {
                // The language has to be settled first, because SetInitialValues only fills the
                // table for App.LanguageType.German.
                SetAppLanguageOnDeviceUILanguageORLocalDBLanguageValue();

                // Its true/false result is discarded, so the table is rebuilt and rewritten on
                // every start, whatever the database already holds.
                CheckTranslateTableInDB();

                // The table is filled before it is written, because WriteTranslationTableToDB
                // stores whatever the dictionary holds at that moment. If the order were swapped,
                // an empty table would be written.
                SetInitialValues();
                // Each entry is written with its own UpdateDBValue call, including the long legal
                // texts, so the number of database writes grows with the number of keys filled
                // above.
                WriteTranslationTableToDB();

                // Runs last, so its values replace the built-in ones both in memory and in the
                // database.
                GetTranslationChangesFromBackend();
            }
            catch (Exception exc)
            {
                // This also covers failures in the database writes. A failure partway through
                // leaves some keys written and others not.
                Crashes.TrackError(exc);
            }
        }

        /// <summary>
        /// Clears the table and fills it again with the built-in German texts. For any language
        /// other than German the table ends up empty, and every Translate call returns the marker.
        /// </summary>
        public static void SetInitialValues()
        {
            // Clearing first makes a repeated call a full reset, and it also removes any values
            // loaded from the backend or the database.
            TranslationTable.Clear();

            // Only German has a case, and there is no default section. For any other App.Language
            // value the switch does nothing, and the dictionary stays empty after the clear above.
            switch (App.Language)
            {
                // The braces around the case body only scope it. The break that ends the section
                // sits after the closing brace, which is legal because a case section only has to
                // end in a jump statement.
                case App.LanguageType.German:
                    {
                        // Every assignment in this block goes through the indexer, so a key
                        // written twice keeps its later value instead of throwing as Add would.
                        // The default comparer is ordinal and case-sensitive, so callers must pass
                        // the element name exactly as it appears after the "de-DE#" prefix.
                        TranslationTable["de-DE#NextIntroButton"] = "WEITER";
                        TranslationTable["de-DE#CloseIntroButton"] = "SCHLIESSEN";

                        // IntroductionTitle and IntroText further down hold the same text under
                        // separate keys, so an override of one leaves the other unchanged.
                        TranslationTable["de-DE#IntroductionTitle"] = "Einführung";
                        TranslationTable["de-DE#SkipIntroButtonText"] = "EINFÜHRUNG ÜBERSPRINGEN";

                        // The Text and Title keys are separate entries. The title value "Fehler"
                        // is also stored under ErrorUploadOrPayment, and each copy can be
                        // overridden on its own.
                        TranslationTable["de-DE#MsgAlertDraftInCartText"] = "Der Entwurf befindet sich aktuell im Warenkorb und kann nicht gelöscht werden.";
                        TranslationTable["de-DE#MsgAlertDraftInCartTitle"] = "Fehler";

                        // StartPageTitle and TemplateSizesListPageTitle carry identical values but
                        // remain independent entries, so changing one does not change the other.
                        TranslationTable["de-DE#StartPageTitle"] = "Foto Postkarte";
                        TranslationTable["de-DE#StartPageTabTitle"] = "POSTKARTE";
                        // StartPageText1 and StartPageText2 are stored separately, with no
                        // trailing space or line break, so any joining is left to the caller.
                        TranslationTable["de-DE#StartPageText1"] = "Willkommen bei der SelveRix Foto Postkarten App";
                        TranslationTable["de-DE#StartPageText2"] = "Schick deine Fotos und Videos in einer Postkarte um die Welt";

                        // TemplateName1 to TemplateName5 form a numbered series. A key built from
                        // a number outside that range, for example "TemplateName" + 6, composes
                        // "de-DE#TemplateName6", which is not stored, so Translate returns the
                        // marker.
                        TranslationTable["de-DE#TemplateName1"] = "1er Foto";
                        TranslationTable["de-DE#TemplateName2"] = "3er Panorama";
                        TranslationTable["de-DE#TemplateName3"] = "3er Klassik";
                        TranslationTable["de-DE#TemplateName4"] = "4er Collage";
                        TranslationTable["de-DE#TemplateName5"] = "6er Collage";

                        TranslationTable["de-DE#MsgAlertInternetTitle"] = "Internet Verbindung";
                        TranslationTable["de-DE#MsgAlertInternetError"] = "Es besteht zurzeit leider keine Verbindung zum Internet. Bitte starte die Bestellung erneut, wenn du wieder online bist.";

                        TranslationTable["de-DE#TemplateSizesListPageTitle"] = "Foto Postkarte";
                        TranslationTable["de-DE#TemplateSizesListPageLabel"] = "Postkartengröße wählen";

                        TranslationTable["de-DE#TemplateListPageTitle"] = "Design auswählen";
                        // TemplateListPageTitle and TemplateListPageLabel pair a page title with
                        // an instruction label. The same Title and Label suffix pattern is used
                        // for TemplateSizesListPage and DraftListPage.
                        TranslationTable["de-DE#TemplateListPageLabel"] = "Vorlage wählen";

                        TranslationTable["de-DE#TemplatePageTitle"] = "Fotos auswählen";

                        // The padding before the equals signs in this section only aligns the
                        // source. It lies outside the literals, so neither keys nor values gain
                        // spaces from it.
                        TranslationTable["de-DE#VideoSelectButtonLabel"]            = "VIDEO WÄHLEN";
                        // VideoSelectRemoveButtonLabel is mixed case while VideoSelectButtonLabel
                        // is upper case, and each is returned exactly as stored, since the table
                        // applies no casing.
                        TranslationTable["de-DE#VideoSelectRemoveButtonLabel"]      = "Video ersetzen/löschen";


                        TranslationTable["de-DE#FotoEditButtonLabel"]               = "Bearbeiten";
                        TranslationTable["de-DE#SaveTemplateButtonLabel"]           = "Vorlage abschließen";                       

                        // ChooseFotoSourceLabel and ChooseVideoSourceLabel differ by one word in
                        // the key, and Translate matches the whole key, so each variant must be
                        // requested by its exact name.
                        TranslationTable["de-DE#ChooseFotoSourceLabel"]             = "Foto auswählen";                       
                        TranslationTable["de-DE#ChooseVideoSourceLabel"]            = "Video auswählen";                       
                        // "Abbrechen" in this casing is also stored under StampSourceCancelLabel,
                        // RegisterCancelButtonText and DeleteItemInShoppingCartCancel.
                        // CancelButtonText further down holds the upper-case "ABBRECHEN". Each key
                        // returns its own casing.
                        TranslationTable["de-DE#SourceCancelLabel"]                 = "Abbrechen";
                        TranslationTable["de-DE#CameraSourceLabel"]                 = "Kamera";

                        // The Foto and Video suffixes select the variant. A key with neither
                        // suffix, "MediathekSourceLabel", is not stored and returns the marker.
                        TranslationTable["de-DE#MediathekSourceLabelFoto"]          = "Fotos";
                        TranslationTable["de-DE#MediathekSourceLabelVideo"]         = "Videos";

                        // RemoveVideoLabel is a separate key from VideoSelectRemoveButtonLabel,
                        // with different wording, so a change to one text does not carry over to
                        // the other.
                        TranslationTable["de-DE#RemoveVideoLabel"]                  = "Video entfernen";

                        // FotoEdit, ImageCropViewTitle and FotoEditTitle all hold "Foto
                        // bearbeiten" under separate keys.
                        TranslationTable["de-DE#FotoEdit"]                          = "Foto bearbeiten";
                        TranslationTable["de-DE#ChooseFotoSourceAndEditLabel"]      = "Foto bearbeiten oder ersetzen";


                        // These two keys use a "Msg_" prefix with an underscore, unlike most other
                        // message keys. With the ordinal match, "MsgEditFotoMessage" without the
                        // underscore misses and returns the marker.
                        TranslationTable["de-DE#Msg_EditFotoMessageTitle"]               = "Hinweis";
                        TranslationTable["de-DE#Msg_EditFotoMessage"]                    = "Bitte das Foto zur Bearbeitung erneut auswählen";

                        TranslationTable["de-DE#IsVideoEnabledLabel"]               = "Mit Video versenden";

                        // FotoHintText1 to FotoHintText5 are a numbered series. Texts 3 and 4 are
                        // assembled from runtime values below, while 1, 2 and 5 are fixed
                        // literals.
                        TranslationTable["de-DE#FotoHintText1"]                     = "Bitte füge deine Fotos in die Bildboxen ein.";
                        TranslationTable["de-DE#FotoHintText2"]                     = "Tippe auf das Bild, um es zu bearbeiten oder ein anderes Foto auszuwählen.";
                        // The price is formatted with two decimals, for example 1.5 becomes
                        // "1.50". The decimal separator follows the current culture, so a German
                        // device shows "1,50". The value is read once when the table is built, so
                        // later price changes show only after the table is filled again.
                        TranslationTable["de-DE#FotoHintText3"]                     = "Deine Foto Postkarte für " + String.Format("{0:0.00}", Definitions.PostcardPriceBrutto) + " € inkl. MwSt und weltweitem Versand.";
                        // Built from the storage period and video price at table-build time. A
                        // period of 12 and a price of 2 would read "... für 12 Monate Hosting ...
                        // für 2.00 € ..." under the invariant culture.
                        TranslationTable["de-DE#FotoHintText4"]                     = "Zusätzliches Video für " + Definitions.VideoStoragePeriod 
                                                                                        + " Monate Hosting auf unseren Servern für " 
                                                                                        + String.Format("{0:0.00}", Definitions.VideoPriceBrutto) 
                                                                                        + " € inkl. MwSt und weltweitem Versand.";

                        // Kept as an empty string, not left out, so Translate returns "" instead
                        // of the not-found marker.
                        TranslationTable["de-DE#FotoHintText5"]                     = "";
                        // The 12 months is written into the text and does not come from
                        // Definitions.VideoStoragePeriod, so the two can differ.
                        TranslationTable["de-DE#VideoInfoText"]                     = "Du kannst mit deiner Foto Postkarte ein Video verschicken. Der Empfänger kann das Video durch Scannen eines QR-Codes auf der Karte für 12 Monate anschauen. Bitte denk daran, dass der QR - Code auf dem Postweg für jedermann sichtbar ist.";
                        // VideoInfoTextTitle stores the same "Hinweis" as several other title
                        // keys, yet it is an independent entry that can be overridden alone.
                        TranslationTable["de-DE#VideoInfoTextTitle"]                = "Hinweis";  

                        // AllPlaceHolderNotFilledQuestion and its two answer keys form one set.
                        // Its OK value is the upper-case "OK", while AddressNotFilledMsgOK below
                        // stores "Ok", so the two keys return different casing.
                        TranslationTable["de-DE#AllPlaceHolderNotFilledQuestion"]   = "Bitte befülle erst alle Bildboxen mit deinen Fotos.";
                        TranslationTable["de-DE#AllPlaceHolderNotFilledAnswerYes"]  = "Trotzdem weiter";
                        TranslationTable["de-DE#AllPlaceHolderNotFilledOK"]         = "OK";

                        TranslationTable["de-DE#ShowVideoButtonText"]               = "Video anzeigen";

                        // MsgDraftHintAlreadyDisplayedTitle is another "Hinweis" title. Keys with
                        // this value include VideoInfoTextTitle, MsgDraftNotSavedTitle,
                        // MsgNoCountrySelectedTitle and Msg_EditFotoMessageTitle, and each is
                        // stored and overridden separately.
                        TranslationTable["de-DE#MsgDraftHintAlreadyDisplayedTitle"]     = "Hinweis";
                        // The single quotes around the folder name are ordinary characters inside
                        // a double-quoted C# literal and need no escaping.
                        TranslationTable["de-DE#MsgDraftHintAlreadyDisplayed"]          = "Deine Foto Postkarte ist jetzt unter 'Entwürfe' gespeichert";

                        TranslationTable["de-DE#MsgAlertVideoAddedTitle"]           = "Video";
                        TranslationTable["de-DE#MsgAlertVideoAdded"]                = "Dein Video wurde erfolgreich eingefügt";

                        TranslationTable["de-DE#MsgDraftNotSavedTitle"]             = "Hinweis";
                        TranslationTable["de-DE#MsgDraftNotSaved"]                  = "Wenn du zu einem neuen Design wechselst, wird deine bisherige Gestaltung zurückgesetzt.";
                        // MsgDraftNotSavedYes and MsgDraftNotSavedNo are the only entries whose
                        // values are exactly "Ja" and "Nein". Other dialogs carry their own answer
                        // keys with longer texts.
                        TranslationTable["de-DE#MsgDraftNotSavedYes"]               = "Ja";
                        TranslationTable["de-DE#MsgDraftNotSavedNo"]                = "Nein";

                        // LOGIN_EXISTS is upper case with an underscore. Because the dictionary
                        // compares keys ordinally and case-sensitively, "Login_Exists" or
                        // "LoginExists" would not find it.
                        TranslationTable["de-DE#LOGIN_EXISTS"]                      = "Der Nutzername ist bereits vergeben.";

                        TranslationTable["de-DE#ImageCropViewTitle"]                = "Foto bearbeiten";
                        // Vergroessern spells the umlaut as "oe" in the key while the value uses
                        // "ö". Only the key spelling matters for Translate.
                        TranslationTable["de-DE#Vergroessern"]                      = "Foto vergrößern";
                        TranslationTable["de-DE#Verschieben"]                       = "Foto verschieben";

                        TranslationTable["de-DE#LoadingContacts"]                   = "Adressbuch Kontakte einlesen....";

                        TranslationTable["de-DE#FotoEditTitle"]                     = "Foto bearbeiten";

                        // VideoPageTitle and PlayVideoButtonLabel hold the same text under
                        // separate keys.
                        TranslationTable["de-DE#VideoPageTitle"]                    = "Video abspielen";
                        TranslationTable["de-DE#PlayVideoButtonLabel"]              = "Video abspielen";
                        TranslationTable["de-DE#StopVideoButtonLabel"]              = "Video stoppen";

                        // Despite its generic key name, the stored text is about closing the
                        // video, so any lookup of BackButtonLabel returns that text.
                        TranslationTable["de-DE#BackButtonLabel"]                   = "VIDEO SCHLIESSEN";

                        // PostcardTextTitle, ChooseFontLabelText and SaveTextButtonLabel end in
                        // different suffixes: Title, LabelText and ButtonLabel. No single naming
                        // pattern applies, so each key has to be copied exactly.
                        TranslationTable["de-DE#PostcardTextTitle"]                 = "Grußtext eingeben";
                        TranslationTable["de-DE#ChooseFontLabelText"]               = "Schriftart wählen";
                        TranslationTable["de-DE#SaveTextButtonLabel"]               = "Text speichern";

                        TranslationTable["de-DE#TextNotFilledQuestion"]             = "Du hast noch keinen Grußtext geschrieben.";
                        // TextNotFilledQuestionAnswerYes holds the same "Trotzdem weiter" as
                        // AllPlaceHolderNotFilledAnswerYes. They are separate entries.
                        TranslationTable["de-DE#TextNotFilledQuestionAnswerYes"]    = "Trotzdem weiter";
                        TranslationTable["de-DE#TextPreviewText"]                   = "Textvorschau";
                        TranslationTable["de-DE#TextEditorText"]                    = "Texteditor";
                        // FirstTextText ends with five dots as typed. It is returned verbatim,
                        // with no trimming or formatting applied by this table.
                        TranslationTable["de-DE#FirstTextText"]                     = "Hier tippen für Grußtext.....";
                        TranslationTable["de-DE#TextToLongHintText"]                = "Der Grußtext ist leider zu lang!";
                        
                        // AddressPlaceholderStreet, AddressPlaceholderPostalCode and
                        // AddressPlaceholderCity have the same values as StreetPlaceholder,
                        // PostalCodePlaceholder and CityPlaceholder in the registration section,
                        // yet each is its own key.
                        TranslationTable["de-DE#AddressPageTitle"]                  = "Adresse";
                        TranslationTable["de-DE#PickAddressButtonLabel"]            = "ADRESSE WÄHLEN";
                        TranslationTable["de-DE#SaveAddressButtonLabel"]            = "Adresse speichern";
                        TranslationTable["de-DE#AddressPlaceholderName"]            = "Name";
                        TranslationTable["de-DE#AddressPlaceholderStreet"]          = "Straße";
                        TranslationTable["de-DE#AddressPlaceholderPostalCode"]      = "PLZ";
                        TranslationTable["de-DE#AddressPlaceholderCity"]            = "Stadt";
                        // The country placeholder is a plain label. The selectable names come from
                        // CountryList, not from this entry.
                        TranslationTable["de-DE#AddressPlaceholderCountry"]         = "Land";

                        // StampSourceLabel and StampSourceCancelLabel sit beside the photo and
                        // video source labels above but are stored under their own keys.
                        TranslationTable["de-DE#StampSourceLabel"]                  = "Briefmarke-Foto";
                        TranslationTable["de-DE#StampSourceCancelLabel"]            = "Abbrechen";

                        TranslationTable["de-DE#PickAddressFromListButtonLabel"]    = "GEMERKTE ADRESSEN";
                        TranslationTable["de-DE#ReceiverAddressListJump"]           = "Empfängerliste";
                        // DefaultCountry has the same text as Address_Country1 and as the first
                        // element of the full CountryList array. A text comparison against either
                        // therefore finds it, at index 0 in the full array.
                        TranslationTable["de-DE#DefaultCountry"]                    = "Deutschland";
                        TranslationTable["de-DE#AddressNotFilledMsg"]               = "Bitte füge eine Adresse ein.";
                        TranslationTable["de-DE#AddressNotFilledMsgOK"]             = "Ok";

                        // The space before the exclamation mark is part of the literal and is
                        // returned as stored.
                        TranslationTable["de-DE#StampImageNotFilledMsg"]            = "Sie können ein eigenes Foto als Briefmarke wählen !";
                        TranslationTable["de-DE#StampImageNotFilledMsgYes"]         = "Nein, mit Standardbriefmarke weiter";

                        // Environment.NewLine depends on the platform, so the line break in these
                        // texts follows the running OS.
                        TranslationTable["de-DE#NoAddressContacts"]                 = "Es wurden keine Kontakte im Adressbuch gefunden!" + Environment.NewLine 
                                                                                        + "Bitte tragen Sie die Adresse manuell ein.";

                        TranslationTable["de-DE#SelectAddressPageTitle"]            = "Adresse auswählen";

                        TranslationTable["de-DE#MsgPreparingPreview"]               = "Vorschau erstellen";



                        // Index 0 is the prompt entry, and CountryList does not use it. Entries 1
                        // to 6 are country names.
                        TranslationTable["de-DE#Address_Country0"]                  = "Bitte ein Land wählen...";
                        TranslationTable["de-DE#Address_Country1"]                  = "Deutschland";
                        TranslationTable["de-DE#Address_Country2"]                  = "Niederlande";
                        TranslationTable["de-DE#Address_Country3"]                  = "Österreich";
                        TranslationTable["de-DE#Address_Country4"]                  = "Belgien";
                        TranslationTable["de-DE#Address_Country5"]                  = "Frankreich";
                        // Address_Country6 is not part of CountryList's short list. Its text "USA"
                        // is not equal to any element of the full CountryList array, where the
                        // only entry containing it is "Vereinigte Staaten von Amerika (USA)", so
                        // an exact text comparison between the two does not match.
                        TranslationTable["de-DE#Address_Country6"]                  = "USA";

                        // MsgNoCountrySelected and Address_Country0 both ask for a country choice,
                        // but they are separate keys with different wording.
                        TranslationTable["de-DE#MsgNoCountrySelectedTitle"]         = "Hinweis";
                        TranslationTable["de-DE#MsgNoCountrySelected"]              = "Bitte ein Land auswählen!";

                        TranslationTable["de-DE#AddressLRUListPageTitle"]           = "Gemerkte Adressen";
                        // DeleteContact and DeleteDraft both store "Löschen", while DeleteSCItem
                        // holds the upper-case "LÖSCHEN". Each key returns its own casing.
                        TranslationTable["de-DE#DeleteContact"]                     = "Löschen";
                        // Question1 and Question2 are meant to surround an inserted name. The
                        // leading and trailing spaces are needed, or the name runs into the words.
                        TranslationTable["de-DE#DeleteContactQuestion1"]            = "Wirklich die germerkte Adresse ";
                        // Joining DeleteContactQuestion1, a name N and DeleteContactQuestion2
                        // gives "... Adresse N löschen ?". The space before the question mark
                        // comes from this literal.
                        TranslationTable["de-DE#DeleteContactQuestion2"]            = " löschen ?";

                        TranslationTable["de-DE#PreviewTitle"]                      = "Vorschau";
                        TranslationTable["de-DE#FrontPageLabel"]                    = "VORDERSEITE";
                        TranslationTable["de-DE#BackPageLabel"]                     = "RÜCKSEITE";
                        TranslationTable["de-DE#PutInShoppingCart"]                 = "Warenkorb vorbereiten....";
                        TranslationTable["de-DE#QRCodeHintText"]                    = "Mit dieser Karte wurde dir ein Video gesendet. Scanne einfach den QR-Code, installiere die App und schau dir dein Video an.";
                        // The \" sequences are C# escapes, so the stored value contains plain
                        // double quotes around the quoted words.
                        TranslationTable["de-DE#QRCodeHintTextNoVideo"]             = "QR-Code scannen und die App \"Foto Postkarten\" installieren.";

                        // DraftListTabPageTitle is the upper-case form and DraftListPageTitle the
                        // mixed-case form of the same word. Which one appears depends only on
                        // which key is requested.
                        TranslationTable["de-DE#DraftListTabPageTitle"]             = "ENTWÜRFE";
                        TranslationTable["de-DE#DraftListPageTitle"]                = "Entwürfe";
                        TranslationTable["de-DE#DraftListPageLabel"]                = "Entwurf wählen";
                        TranslationTable["de-DE#DraftItemText"]                     = "Entwurf";
                        TranslationTable["de-DE#DeleteDraft"]                       = "Löschen";
                        // As with the contact question, the spaces at the ends of Question1 and
                        // Question2 separate the inserted draft name.
                        TranslationTable["de-DE#DeleteDraftQuestion1"]              = "Wirklich den Entwurf ";
                        // With a draft name D, the three parts join to "Wirklich den Entwurf D
                        // löschen ?", following the same pattern as the contact question.
                        TranslationTable["de-DE#DeleteDraftQuestion2"]              = " löschen ?";
                        // EmptyDraftListText1 and EmptyDraftListText2 are separate sentences with
                        // no joining space or line break between them.
                        TranslationTable["de-DE#EmptyDraftListText1"]               = "Du hast noch keine Foto Postkarte gestaltet.";
                        TranslationTable["de-DE#EmptyDraftListText2"]               = "Bitte gestalte erst eine Postkarte. Dein Entwurf erscheint hier, sobald du deine Karte in den Warenkorb legst.";

                        TranslationTable["de-DE#ShoppingCartPageTitle"]             = "Warenkorb";
                        TranslationTable["de-DE#ShoppingCartTabPageTitle"]          = "WARENKORB";
                        TranslationTable["de-DE#AllItemsLabel"]                     = "Alle Artikel";
                        TranslationTable["de-DE#SumLabel"]                          = "Gesamtsumme";
                        TranslationTable["de-DE#CheckoutButtonLabel"]               = "ZUR KASSE";
                        TranslationTable["de-DE#AdditionalPostcardButtonLabel"]     = "WEITERE POSTKARTE";
                        TranslationTable["de-DE#DuplicateSCItem"]                   = "DUPLIZIEREN";
                        TranslationTable["de-DE#DeleteSCItem"]                      = "LÖSCHEN";

                        // TaxLabel and TaxLabelIncl end with a space, so a value appended directly
                        // after them is separated by it. For example, "zzgl. MwSt. " + "X %" gives
                        // "zzgl. MwSt. X %".
                        TranslationTable["de-DE#TaxLabel"]                          = "zzgl. MwSt. ";
                        TranslationTable["de-DE#TaxLabelIncl"]                      = "enth. MwSt. ";
                        // Like FotoHintText4, this uses the storage period as it is at table-build
                        // time.
                        TranslationTable["de-DE#PriceHintText1"]                    = "* Alle Preisangaben verstehen sich inkl. MwSt., Versandkosten u. ggf. inkl. Kosten für " 
                                                                                       + Definitions.VideoStoragePeriod + " Monate Video-Hosting";

                        TranslationTable["de-DE#DuplicateText"]                     = "Deine Foto Postkarte wurde dupliziert. Bitte kontrolliere sie noch einmal und gib die neue Empfängeradresse ein.";
                        TranslationTable["de-DE#EmptyShoppingCartText1"]            = "Dein Warenkorb ist noch leer.";
                        TranslationTable["de-DE#EmptyShoppingCartText2"]            = "Bitte gestalte erst eine Postkarte und lege diese in den Warenkorb.";
                        TranslationTable["de-DE#CreatePostCardButtonText"]          = "Neue Foto Postkarte gestalten";
                        // The shopping-cart delete question has its own Delete and Cancel keys.
                        // Their texts match DeleteDraft and SourceCancelLabel, but they are stored
                        // separately.
                        TranslationTable["de-DE#DeleteItemInShoppingCartMsg"]       = "Möchtest du deine Foto Postkarte wirklich löschen?";
                        TranslationTable["de-DE#DeleteItemInShoppingCartDelete"]    = "Löschen";
                        TranslationTable["de-DE#DeleteItemInShoppingCartCancel"]    = "Abbrechen";
                        // The leading space separates the symbol from the amount the caller puts
                        // before it. PayPalCurrency, by contrast, is the bare code "EUR".
                        TranslationTable["de-DE#Currency"]                          = " €";
                        TranslationTable["de-DE#PayPalCurrency"]                    = "EUR";

                        TranslationTable["de-DE#YourShoppingCartLabel"]             = "Dein Warenkorb";

                        // LoginPageTitle is "Login", while LoginText2 in the settings section is
                        // "Anmelden". The two keys are independent.
                        TranslationTable["de-DE#LoginPageTitle"]                    = "Login";
                        TranslationTable["de-DE#EMailPlaceholder"]                  = "E-Mail";
                        TranslationTable["de-DE#PasswordPlaceholder"]               = "Passwort";
                        // LoginText is a progress message without trailing dots, unlike
                        // RegisterText and ResetPasswordText, which end in three dots.
                        TranslationTable["de-DE#LoginText"]                         = "Anmeldung wird durchgeführt";
                        TranslationTable["de-DE#MsgAlertLoginTitle"]                = "Fehler Anmeldung";
                        TranslationTable["de-DE#MsgAlertLoginError"]                = "Bei der Anmeldung ist ein Fehler aufgetreten. Bitte prüfe deine Angaben. Achte dabei auch auf die Groß- und Kleinschreibung.";
                        TranslationTable["de-DE#PasswordForgotButtonText"]          = "Passwort vergessen?";
                        TranslationTable["de-DE#LoginButtonText"]                   = "ANMELDEN";
                        TranslationTable["de-DE#RegisterButtonText"]                = "JETZT REGISTRIEREN";
                        // ErrorEntryText_UserName uses an underscore before the field name, the
                        // same pattern as ErrorEntryText_Password, and the exact spelling is
                        // required for a match.
                        TranslationTable["de-DE#ErrorEntryText_UserName"]           = "Bitte überprüfe deine Anmeldedaten. Achte dabei auch auf die Groß- und Kleinschreibung.";
                        TranslationTable["de-DE#LoginHintText"]                     = "Bitte melde dich mit deinem SelveRix Konto an oder registriere dich.";
                        // MsgAlertLoginNoData and MsgAlertNoUserOrPwd each come as a Title key and
                        // an Error key. Composing one name from the other means swapping exactly
                        // those suffixes.
                        TranslationTable["de-DE#MsgAlertLoginNoDataTitle"]          = "Die Anmeldung ist fehlgeschlagen.";
                        TranslationTable["de-DE#MsgAlertLoginNoDataError"]          = "Bitte überprüfe deine Anmeldedaten.";
                        TranslationTable["de-DE#MsgAlertNoUserOrPwdTitle"]          = "Fehlende Angaben";
                        TranslationTable["de-DE#MsgAlertNoUserOrPwdError"]          = "Bitte tragen Sie Ihren Benutzernamen und das Kennwort ein!";

                        TranslationTable["de-DE#ForgotPasswordPageTitle"]           = "Passwort vergessen";
                        TranslationTable["de-DE#ResetPasswordButtonText"]           = "NEUES PASSWORT ANFORDERN";
                        TranslationTable["de-DE#ResetPasswordText"]                 = "Passwort wird zurück gesetzt...";
                        TranslationTable["de-DE#MsgAlertResetPwdTitle"]             = "Passwort zurücksetzen";
                        TranslationTable["de-DE#MsgAlertResetPwdError"]             = "Es ist ein Fehler beim Zurücksetzen aufgetreten. Bitte später noch einmal probieren.";
                        TranslationTable["de-DE#ForgotPasswordHintText"]            = "Bitte gib die zu deinem SelveRix Konto gehörende E-Mail Adresse ein und wir senden Die ein neues Passwort zu.";
                        // Despite "Password" in its key, this entry stores the text about an
                        // invalid e-mail address, and Translate returns it unchanged for that key.
                        TranslationTable["de-DE#ErrorEntryText_Password"]           = "Ungültige E-Mail Adresse";
                        // MsgSuccessResetPwdTitle lacks the "Alert" that its text key
                        // MsgAlertSuccessResetPwdText has, so the two names are not built from one
                        // common stem.
                        TranslationTable["de-DE#MsgSuccessResetPwdTitle"]           = "Passwort zurücksetzen";
                        TranslationTable["de-DE#MsgAlertSuccessResetPwdText"]       = "Sie bekommen an die angegebene eMail Adresse eine Nachricht zum Setzen eines neuen Kennwortes geschickt.";
                        
                        TranslationTable["de-DE#RegisterPageTitle"]                 = "Registrierung";
                        TranslationTable["de-DE#PersonalDataTitle"]                 = "PERSÖNLICHE DATEN";
                        TranslationTable["de-DE#InvoiceAddressTitle"]               = "RECHNUNGSADRESSE";

                        // The length and character rules in these hints are plain text. Nothing in
                        // this class applies them to any input.
                        TranslationTable["de-DE#UserNameHintText1"]                 = "Der Benutzername muss mindestens sechs Zeichen lang sein.";
                        TranslationTable["de-DE#UserNameHintText2"]                 = "Erlaubte Sonderzeichen sind @ . = _ und -.";
                        TranslationTable["de-DE#UserNamePlaceholder"]               = "Benutzername";
                        TranslationTable["de-DE#CompanyNamePlaceholder"]            = "Firma";
                        TranslationTable["de-DE#StreetPlaceholder"]                 = "Straße";
                        TranslationTable["de-DE#FirstNamePlaceholder"]              = "Vorname";
                        TranslationTable["de-DE#LastNamePlaceholder"]               = "Nachname";
                        TranslationTable["de-DE#StreetNrPlaceholder"]               = "Nr";
                        TranslationTable["de-DE#AdditionalAddressInfoPlaceholder"]  = "Adresszusatz";

                        // DoRegisterButtonText is upper case while RegisterCancelButtonText is
                        // mixed case. Each key returns its own casing.
                        TranslationTable["de-DE#DoRegisterButtonText"]              = "REGISTRIEREN";
                        TranslationTable["de-DE#RegisterCancelButtonText"]          = "Abbrechen";
                        TranslationTable["de-DE#RegisterText"]                      = "Registrierung wird durchgeführt...";
                        TranslationTable["de-DE#MsgAlertRegisterTitle"]             = "Registrierung";
                        TranslationTable["de-DE#MsgAlertRegisterError"]             = "Es ist ein Fehler beim der Registrierung aufgetreten. Bitte später noch einmal probieren.";
                        // SalutationMen and SalutationWomen are the two salutation entries. A key
                        // for any other salutation returns the marker.
                        TranslationTable["de-DE#SalutationMen"]                     = "Herr";
                        TranslationTable["de-DE#SalutationWomen"]                   = "Frau";
                        // The trailing space is part of the prefix, so "D - " followed by a postal
                        // code reads as one string.
                        TranslationTable["de-DE#CountryPrefix"]                     = "D - ";
                        TranslationTable["de-DE#PostalCodePlaceholder"]             = "PLZ";
                        TranslationTable["de-DE#CityPlaceholder"]                   = "Stadt";
                        TranslationTable["de-DE#BirthdayText"]                      = "Geburtsdatum";
                        TranslationTable["de-DE#PasswordTitle"]                     = "PASSWORTEINGABE";
                        // PasswordHintText1 and ErrorMsgPasswordCheck_Min6Chars below both state a
                        // minimum of six characters, so the figure is written in two places, and
                        // changing one text does not change the other.
                        TranslationTable["de-DE#PasswordHintText1"]                 = "Das Passwort muss mindestens sechs Zeichen lang sein.";
                        TranslationTable["de-DE#PasswordHintText2"]                 = "Erlaubte Sonderzeichen sind ; / ( ) & * ? + - . ! $.";
                        // PasswordPlaceholder2 has the same value as PasswordPlaceholder in the
                        // login section. The suffix keeps them as distinct keys.
                        TranslationTable["de-DE#PasswordPlaceholder2"]              = "Passwort";
                        TranslationTable["de-DE#PasswordConfirmPlaceholder"]        = "Passwort wiederholen";
                        // The two leading spaces are part of the value.
                        TranslationTable["de-DE#MissingMandatoryField"]             = "  Bitte fehlende Angaben eintragen";
                        // MsgSuccessLoginTitle holds "Registrierung", the same text as
                        // MsgAlertRegisterTitle, despite "Login" in its name.
                        TranslationTable["de-DE#MsgSuccessLoginTitle"]              = "Registrierung";
                        TranslationTable["de-DE#MsgAlertSuccessLoginText"]          = "Die Registrierung war erfolgreich!" + Environment.NewLine
                                                                                        + "Bitte melde dich mit Deinem Konto an.";

                        TranslationTable["de-DE#MsgAlertRegisterPwdTitle"]          = "Passwort Fehler";
                        // The ErrorMsgPasswordCheck keys share one prefix and differ by the suffix
                        // after the underscore, so a key can be composed as
                        // "ErrorMsgPasswordCheck_" plus a suffix. Any suffix not listed, such as
                        // "_Empty", returns the marker.
                        TranslationTable["de-DE#ErrorMsgPasswordCheck_NotEqual"]    = "Passwörter stimmen nicht überein";
                        TranslationTable["de-DE#ErrorMsgPasswordCheck_Min6Chars"]   = "Passwort muss mind. 6 Zeichen lang sein.";
                        // The upper limit of twenty characters appears only in this error text.
                        // The password hint texts above do not mention it.
                        TranslationTable["de-DE#ErrorMsgPasswordCheck_Max20Chars"]  = "Passwort darf max. 20 Zeichen lang sein.";
                        TranslationTable["de-DE#ErrorMsgPasswordCheck_InvalidChar"] = "Ungültiges Zeichen im Passwort";
                        TranslationTable["de-DE#ErrorMsgPasswordCheck_NoSpecialChar"] = "Passwort muss ein Sonderzeichen enthalten";

                        // The age limit of 18 is written into the text itself. No value from
                        // Definitions is used here.
                        TranslationTable["de-DE#MsgAlertRegisterBirthdayToYoung"]   = "Sie müssen mindestens 18 Jahre alt sein für eine Registrierung!";
                        TranslationTable["de-DE#MsgAlertRegisterBirthdayTitle"]     = "Alter";
                        // AGBText1, AGBText2 and AGBText3 have no spaces at their ends. Joined
                        // directly they read "Ich bin mit denAGBeinverstanden", so the spaces have
                        // to be supplied where the parts are combined.
                        TranslationTable["de-DE#AGBText1"]                          = "Ich bin mit den";
                        TranslationTable["de-DE#AGBText2"]                          = "AGB";
                        TranslationTable["de-DE#AGBText3"]                          = "einverstanden";
                        // AGBDataprotectionTitle writes "Dataprotection" with a lower-case p,
                        // unlike DataProtectionPageTitle. The ordinal comparer treats the two
                        // spellings as different keys.
                        TranslationTable["de-DE#AGBDataprotectionTitle"]            = "AGB / Datenschutz";
                        // ButtonCloseText, ImprintButtonCloseText, DataProtectionButtonCloseText
                        // and HelpButtonCloseText all store "Schließen" under separate keys.
                        TranslationTable["de-DE#ButtonCloseText"]                   = "Schließen";

                        TranslationTable["de-DE#AGBPageTitle"]                      = "Allgemeine Geschäftsbedingungen";
                        // This key is assigned again further down with a different text. A
                        // dictionary indexer overwrites without error, so the later value "FAQ /
                        // Hilfe" is the one that counts.
                        TranslationTable["de-DE#HelpPageTitle"]                     = "FAQ/Hilfe";

                        TranslationTable["de-DE#SettingsPageTitle"]                 = "Einstellungen";
                        TranslationTable["de-DE#SettingsTabPageTitle"]              = "EINSTELLUNGEN";
                        // Settings_ForYouTitle and Settings_Information put an underscore after
                        // "Settings", unlike SettingsPageTitle and SettingsTabPageTitle, and must
                        // be requested with it.
                        TranslationTable["de-DE#Settings_ForYouTitle"]              = "Für dich";
                        TranslationTable["de-DE#LoginText2"]                        = "Anmelden";
                        TranslationTable["de-DE#FeedBackText"]                      = "Feedback";
                        // FAQHelpText holds the same text as the final HelpPageTitle value
                        // assigned further down.
                        TranslationTable["de-DE#FAQHelpText"]                       = "FAQ / Hilfe";

                        TranslationTable["de-DE#LanguageText"]                      = "Sprache";
                        // IntroText repeats IntroductionTitle's value under its own key.
                        TranslationTable["de-DE#IntroText"]                         = "Einführung";

                        TranslationTable["de-DE#Settings_Information"]             = "Information";
                        TranslationTable["de-DE#MoreAppsText"]                      = "Mehr Apps von SelveRix";
                        // AGB_Text differs from AGBText2 only by the underscore. Both store "AGB",
                        // and each must be requested by its exact spelling.
                        TranslationTable["de-DE#AGB_Text"]                          = "AGB";
                        // One long literal built by concatenation. Line breaks come from
                        // Environment.NewLine. Where a literal ends with no space before the next
                        // one, the words join with no space.
                        TranslationTable["de-DE#DataProtectionText"]                = "1. Datenschutz auf einen Blick" + Environment.NewLine + Environment.NewLine
                                                                                       + "Allgemeine Hinweise" + Environment.NewLine + Environment.NewLine
                                                                                       + "Diese Datenschutzerklärung gilt für unsere mobilen iPhone-und "
                                                                                       + "Android - Apps (im Folgenden App).Die folgenden Hinweise geben "
                                                                                       + "einen einfachen Überblick darüber, was mit Ihren personenbezogenen Daten passiert, wenn Sie unsere App installieren undbenutzen."
                                                                                       + "Personenbezogene Daten sind alle Daten, mit denen Sie persönlich identifiziert werden können."
                                                                                       + "Ausführliche Informationen zum Thema Datenschutz entnehmen Sie unserer unter diesem Text aufgeführten Datenschutzerklärung."
                                                                                       + Environment.NewLine
                                                                                       + "Datenerfassung in unserer App." + Environment.NewLine + Environment.NewLine
                                                                                       + "Wer ist verantwortlich für die Datenerfassung?." + Environment.NewLine + Environment.NewLine
                                                                                       + "Die Datenverarbeitung in dieser App erfolgt durch die RALVINIX Net GmbH. "
                                                                                       + "Die Kontaktdaten können Sie dem Impressum dieser App entnehmen."
                                                                                       + Environment.NewLine
                                                                                       + "Wie erfassen wir Ihre Daten?" + Environment.NewLine + Environment.NewLine
                                                                                       + "Die Erfassung personenbezogener Daten durch diese App erfolgt nur, wenn wir rechtlich "
                                                                                       + "hierzu berechtigt sind oder Sie der in Frage stehenden Datenerfassung ausdrücklich zugestimmt haben."
                                                                                       + " Personenbezogene Daten können im Rahmen der App - Nutzung insbesondere auf folgende Weise erhoben werden:" + Environment.NewLine
                                                                                       + "•   Sie geben die Daten selbst bei uns ein(z.B.Nutzername und E-Mail - Adresse)." + Environment.NewLine
                                                                                       + "•   Ihre Daten werden automatisch von unseren Systemen oder den von uns beauftragten Dienstleistern erfasst(z.B.Analysedaten)." + Environment.NewLine
                                                                                       + "•   Ihre Daten werden aufgrund der Zugriffsrechte, die diese App erfordert und die sie uns erteilt haben, erfasst(z.B.Standortdaten)." + Environment.NewLine
                                                                                       + "Die Vorbereitung Ihrer Auftrages auf Basis der von Ihnen ausgesuchten und zusammengestellten Bild - und Videodaten erfolgt mit der App ausschließlich "
                                                                                       + "auf Ihrem mobilenEndgerät, ohne dass es zwingend einer Online-Verbindung zu unseren Servern bedarf." + Environment.NewLine
                                                                                       + "Sobald Sie den Auftrag übermitteln, ein Preisupdate oder Produktupdate über das Internet anfordern, tritt "
                                                                                       + "Ihre App mit unserem Server in Kontakt und speichert temporär die unten genannten Zugriffdaten. "
                                                                                       + "Nach der Nutzung werden diese Daten gelöscht."
                                                                                       + "Darüber hinaus werden personenbezogene Daten nur dann gespeichert, wenn Sie uns diese angeben."
                                                                                       + Environment.NewLine
                                                                                       + "Die von Ihnen übermittelten Bild - bzw.Videodaten werden bei der RALVINIX Net GmbH 30 Tage lang gespeichert "
                                                                                       + "um Reklamationen und Nachbestellungen zu ermöglichen." + Environment.NewLine
                                                                                       + "Welche Daten erfassen wir?" + Environment.NewLine
                                                                                       + "Um die angebotenen Dienste nutzen zu können und Ihre Aufträge ordnungsgemäß abzuwickeln, "
                                                                                       + "erheben wir die folgenden personenbezogenen Daten:" + Environment.NewLine + Environment.NewLine
                                                                                       + "•   Anrede" + Environment.NewLine + "•   Name, Vorname" + Environment.NewLine
                                                                                       + "•   gegebenenfalls Firmenname" + Environment.NewLine + "•   Benutzername" + Environment.NewLine
                                                                                       + "•   Adresse" + Environment.NewLine + "•   Telefonnummer" + Environment.NewLine
                                                                                       + "•   E - Mail - Adresse" + Environment.NewLine + "•   Geburtsdatum" + Environment.NewLine
                                                                                       + "•   Kontoverbindung" + Environment.NewLine + "•   IP - Adresse" + Environment.NewLine + Environment.NewLine
                                                                                       + "Welche Zugriffsrechte benötigt die App?" + Environment.NewLine + Environment.NewLine
                                                                                       + "Die Erfassung personenbezogener Daten durch diese App erfolgt nur, wenn wir rechtlich "
                                                                                       + "hierzu berechtigt sind oder Sie der in Frage stehenden Datenerfassung ausdrücklich zugestimmt haben."
                                                                                       + Environment.NewLine
                                                                                       + "•   Standortdaten(Kartenfunktion und ortsbezogene Nachrichten für Sehenswürdigkeiten)"
                                                                                       + Environment.NewLine
                                                                                       + "•   Gerätenummer Ihrer mobilen Endgerätes" + Environment.NewLine
                                                                                       + "•   Fotos, Videos" + Environment.NewLine + "•   Kamera(Scan von QR - Codes zur Anmeldung)"
                                                                                       + Environment.NewLine
                                                                                       + "•   Mikrofon" + Environment.NewLine + "•   Internet / auf alle Netzwerke"
                                                                                       + Environment.NewLine + Environment.NewLine
                                                                                       + "Die App benötigt Zugriff auf das Internet / auf alle Netzwerke, um die Wetterdaten für "
                                                                                       + "die individuelle Gestaltung Ihres Foto-und Videoauftrages zu laden." + Environment.NewLine + Environment.NewLine
                                                                                       + "Für welche Zwecke nutzen wir Ihre Daten?" + Environment.NewLine + Environment.NewLine
                                                                                       + "Wir verarbeiten die von Ihnen bereitgestellten personenbezogenen Daten "
                                                                                       + "um Sie als Vertragspartner identifizieren zu können, eine Altersüberprüfung "
                                                                                       + "und die Prüfung Ihrer Daten auf Plausibilität durchzuführen, Ihre Bestellung abzuwickeln, "
                                                                                       + "um Rückfragen in unserem Kundendienst zu bearbeiten, um unsere Produkte-und Dienstleistungen "
                                                                                       + "fehlerfrei bereitzustellen, zu informieren, für Sie zu verbessern und"
                                                                                       + "die Abwicklung von Gewährleistungsansprüchen zu ermöglichen."
                                                                                       + Environment.NewLine + Environment.NewLine
                                                                                       + "Welche Rechte haben Sie bezüglich Ihrer Daten?" + Environment.NewLine + Environment.NewLine
                                                                                       + "Sie haben jederzeit das Recht unentgeltlich Auskunft über Herkunft, Empfänger und Zweck Ihrer "
                                                                                       + "gespeicherten personenbezogenen Daten zu erhalten. Sie haben außerdem ein Recht, die Berichtigung, "
                                                                                       + "Sperrung oder Löschung dieser Daten zu verlangen. Hierzu sowie zu weiteren Fragen zum Thema Datenschutz"
                                                                                       + " können Sie sich jederzeit unter der im Impressum angegebenen Adresse an uns wenden."
                                                                                       + "Des Weiteren steht Ihnen ein Beschwerderecht bei der zuständigen Aufsichtsbehörde zu."
                                                                                       + Environment.NewLine + Environment.NewLine
                                                                                       + "Analyse - Tools" + Environment.NewLine + Environment.NewLine
                                                                                       + "Bei der Benutzung unserer App kann Ihr Nutzungsverhaltens statistisch ausgewertet werden."
                                                                                       + "Das geschieht mit sogenannten Analyseprogrammen."
                                                                                       + "Die Analyse Ihres Nutzungsverhaltens erfolgt in der Regel anonym; das Nutzungsverhalten kann nicht zu "
                                                                                       + "Ihnen zurückverfolgt werden. Sie können dieser Analyse widersprechen."
                                                                                       + "Detaillierte Informationen dazu finden Sie in der folgenden Datenschutzerklärung." 
                                                                                       + Environment.NewLine 
                                                                                       + "Sie können dieser Analyse widersprechen."
                                                                                       + "Über die Widerspruchsmöglichkeiten informieren wir Sie in dieser Datenschutzerklärung."
                                                                                       + Environment.NewLine
                                                                                       + "2.Allgemeine Hinweise und Pflichtinformationen" + Environment.NewLine + Environment.NewLine
                                                                                       + "Datenschutz" + Environment.NewLine + Environment.NewLine
                                                                                       + "Die RALVINIX Net GmbH nimmt den Schutz Ihrer persönlichen Daten sehr ernst. Wir behandeln "
                                                                                       + "Ihre personenbezogenen Daten vertraulich und entsprechend der gesetzlichen Datenschutzvorschriften sowie dieser Datenschutzerklärung."
                                                                                       + Environment.NewLine
                                                                                       + "Wenn Sie diese Appbenutzen, werden verschiedene personenbezogene Daten erhoben. "
                                                                                       + "Personenbezogene Daten sind Daten, mit denen Sie persönlich identifiziert werden können. "
                                                                                       + "Die vorliegende Datenschutzerklärung erläutert, welche Daten wir erheben und wofür wir sie nutzen. "
                                                                                       + "Sie erläutert auch, wie und zu welchem Zweck das geschieht." + Environment.NewLine
                                                                                       + "Wir weisen darauf hin, dass die Datenübertragung im Internet(z.B.bei der Kommunikation zwischen App und Server) Sicherheitslücken aufweisen kann."
                                                                                       + "Ein lückenloser Schutz der Daten vor dem Zugriff durch Dritte ist nicht möglich."
                                                                                       + Environment.NewLine + Environment.NewLine
                                                                                       + "Hinweis zur verantwortlichen Stelle" + Environment.NewLine + Environment.NewLine
                                                                                       + "Die verantwortliche Stelle für die Datenverarbeitung auf dieser App ist:" + Environment.NewLine + Environment.NewLine
                                                                                       + "RALVINIX Net GmbH" + Environment.NewLine
                                                                                       + "OT Musterort" + Environment.NewLine
                                                                                       + "Musterstraße 1" + Environment.NewLine
                                                                                       + "12345 Musterstadt" + Environment.NewLine
                                                                                       + "Telefon: +49(0)000 - 000 000" + Environment.NewLine
                                                                                       + "E - Mail: info @alvivel.example" + Environment.NewLine + Environment.NewLine
                                                                                       + "Verantwortliche Stelle ist die natürliche oder juristische Person, "
                                                                                       + "die allein oder gemeinsam mit anderen über die Zwecke und Mittel der Verarbeitung von"
                                                                                       + " personenbezogenen Daten(z.B.Namen, E-Mail - Adressen o.Ä.) entscheidet." + Environment.NewLine + Environment.NewLine
                                                                                       + "Widerruf Ihrer Einwilligung zur Datenverarbeitung" + Environment.NewLine + Environment.NewLine
                                                                                       + "Viele Datenverarbeitungsvorgänge sind nur mit Ihrer ausdrücklichen Einwilligung möglich. "
                                                                                       + "Sie können eine bereits erteilte Einwilligung jederzeit widerrufen. "
                                                                                       + "Dazu reicht eine formlose Mitteilung per E - Mail an uns. "
                                                                                       + "Die Rechtmäßigkeit der bis zum Widerruf erfolgten Datenverarbeitung bleibt vom Widerruf unberührt."
                                                                                       + Environment.NewLine
                                                                                       + "Widerspruchsrecht gegen die Datenerhebung in besonderen Fällen sowie gegen Direktwerbung(Art. 21 DSGVO)"
                                                                                       + Environment.NewLine
                                                                                       + "Wenn die Datenverarbeitung auf Grundlage von Art. 6 Abs. 1 lit.e oder f DSGVO erfolgt, haben Sie"
                                                                                       + " jederzeit das Recht, aus Gründen, die sich aus Ihrer besonderen Situation ergeben,"
                                                                                       + " gegen die Verarbeitung Ihrer personenbezogenen Daten"
                                                                                       + " Widerspruch einzulegen; dies gilt auch für ein auf diese Bestimmungen gestütztes Profiling."
                                                                                       + " Die jeweilige Rechtsgrundlage, auf denen eine Verarbeitung beruht,"
                                                                                       + " entnehmen Sie dieser Datenschutzerklärung. Wenn Sie Widerspruch einlegen,"
                                                                                       + " werden wir Ihre betroffenen personenbezogenen Daten nicht mehr verarbeiten,"
                                                                                       + " es sei denn, wir können zwingende schutzwürdige Gründe für die Verarbeitung nachweisen,"
                                                                                       + " die Ihre Interessen, Rechte und Freiheiten überwiegen oder die Verarbeitung dient"
                                                                                       + " der Geltendmachung, Ausübung oder Verteidigung von Rechtsansprüchen(Widerspruch nach Art. 21 Abs. 1 DSGVO)."
                                                                                       + Environment.NewLine
                                                                                       + "Werden Ihre personenbezogenen Daten verarbeitet, um Direktwerbung zu betreiben, so haben Sie"
                                                                                       + " das Recht, jederzeit Widerspruch gegen die Verarbeitung Sie betreffender personenbezogener"
                                                                                       + " Daten zum Zwecke derartiger Werbung einzulegen; dies gilt auch für das Profiling,"
                                                                                       + " soweit es mit solcher Direktwerbung in Verbindung steht. Wenn Sie widersprechen, "
                                                                                       + "werden Ihre personenbezogenen Daten anschließend nicht mehr zum Zwecke der Direktwerbung"
                                                                                       + " verwendet(Widerspruch nach Art. 21 Abs. 2 DSGVO). " + Environment.NewLine + Environment.NewLine
                                                                                       + "Beschwerderecht bei der zuständigen Aufsichtsbehörde" + Environment.NewLine
                                                                                       + "Im Falle von Verstößen gegen die DSGVO steht den Betroffenen ein Beschwerderecht bei "
                                                                                       + "einer Aufsichtsbehörde, insbesondere in dem Mitgliedsstaat Ihres gewöhnlichen Aufenthalts, "
                                                                                       + "Arbeitsplatzes oder des Orts des mutmaßlichen Verstoßes zu."
                                                                                       + " Das Beschwerderecht besteht unbeschadet anderweitiger verwaltungsrechtlicher"
                                                                                       + " oder gerichtlicher Rechtsbehelfe." + Environment.NewLine
                                                                                       + "Recht auf Datenübertragbarkeit" + Environment.NewLine + Environment.NewLine
                                                                                       + "Sie haben das Recht, Daten, die wir auf Grundlage Ihrer Einwilligung oder in Erfüllung eines Vertrags automatisiert verarbeiten, "
                                                                                       + "an sich oder an einen Dritten in einem gängigen, maschinenlesbaren Format aushändigen zu lassen. "
                                                                                       + "Sofern Sie die direkte Übertragung der Daten an einen anderen Verantwortlichen verlangen, "
                                                                                       + "erfolgt dies nur, soweit es technisch machbar ist." + Environment.NewLine + Environment.NewLine
                                                                                       + "SSL - bzw.TLS - Verschlüsselung" + Environment.NewLine + Environment.NewLine
                                                                                       + "Diese Seite nutzt aus Sicherheitsgründen und zum Schutz der Übertragung vertraulicher Inhalte,"
                                                                                       + " wie zum Beispiel Bestellungen oder Anfragen, die Sie an uns als Seitenbetreiber senden, eine SSL-bzw.TLS - Verschlüsselung."
                                                                                       + "Eine verschlüsselte Verbindung erkennen Sie daran, dass die Adresszeile des "
                                                                                       + "Browsers von http:// auf https:// wechselt und an dem Schloss-Symbol in Ihrer Browserzeile."
                                                                                       + Environment.NewLine + "Wenn die SSL - bzw.TLS - Verschlüsselung aktiviert ist, können die Daten, die Sie an uns übermitteln, "
                                                                                       + "nicht von Dritten mitgelesen werden. " + Environment.NewLine
                                                                                       + "Auskunft, Sperrung, Löschung und Berichtigung" + Environment.NewLine + Environment.NewLine
                                                                                       + "Sie haben im Rahmen der geltenden gesetzlichen Bestimmungen jederzeit das Recht auf "
                                                                                       + "unentgeltliche Auskunft über Ihre gespeicherten personenbezogenen Daten, deren Herkunft und "
                                                                                       + "Empfänger und den Zweck der Datenverarbeitung und ggf. ein Recht auf Berichtigung, Sperrung oder Löschung dieser Daten. "
                                                                                       + "Hierzu sowie zu weiteren Fragen zum Thema personenbezogene Daten können Sie sich jederzeit unter der im Impressum"
                                                                                       + " angegebenen Adresse an uns wenden." + Environment.NewLine
                                                                                       + "Recht auf Einschränkung der Verarbeitung" + Environment.NewLine + Environment.NewLine
                                                                                       + "Sie haben das Recht, die Einschränkung der Verarbeitung Ihrer personenbezogenen Daten zu verlangen."
                                                                                       + "Hierzu können Sie sich jederzeit unter der im Impressum angegebenen Adresse an uns wenden."
                                                                                       + " Das Recht auf Einschränkung der Verarbeitung besteht in folgenden Fällen:" + Environment.NewLine
                                                                                       + "•   Wenn Sie die Richtigkeit Ihrer bei uns gespeicherten personenbezogenen Daten bestreiten, "
                                                                                       + "benötigen wir in der Regel Zeit, um dies zu überprüfen. "
                                                                                       + "Für die Dauer der Prüfung haben Sie das Recht, die Einschränkung der Verarbeitung Ihrer personenbezogenen Daten zu verlangen."
                                                                                       + Environment.NewLine
                                                                                       + "•   Wenn die Verarbeitung Ihrer personenbezogenen Daten unrechtmäßig geschah / geschieht, "
                                                                                       + "können Sie statt der Löschung die Einschränkung der Datenverarbeitung verlangen."
                                                                                       + Environment.NewLine
                                                                                       + "•   Wenn wir Ihre personenbezogenen Daten nicht mehr benötigen, Sie sie jedoch zur Ausübung,"
                                                                                       + " Verteidigung oder Geltendmachung von Rechtsansprüchen benötigen,"
                                                                                       + " haben Sie das Recht, statt der Löschung die Einschränkung der"
                                                                                       + " Verarbeitung Ihrer personenbezogenen Daten zu verlangen." + Environment.NewLine
                                                                                       + "•   Wenn Sie einen Widerspruch nach Art. 21 Abs. 1 DSGVO eingelegt haben, muss eine Abwägung"
                                                                                       + " zwischen Ihren und unseren Interessen vorgenommen werden. Solange noch nicht feststeht,"
                                                                                       + " wessen Interessen überwiegen, haben Sie das Recht, die Einschränkung der"
                                                                                       + " Verarbeitung Ihrer personenbezogenen Daten zu verlangen." + Environment.NewLine
                                                                                       + "Wenn Sie die Verarbeitung Ihrer personenbezogenen Daten eingeschränkt haben,"
                                                                                       + " dürfen diese Daten – von ihrer Speicherung abgesehen – nur mit Ihrer Einwilligung "
                                                                                       + "oder zur Geltendmachung, Ausübung oder Verteidigung von Rechtsansprüchen oder zum"
                                                                                       + " Schutz der Rechte einer anderen natürlichen oder juristischen Person oder aus Gründen"
                                                                                       + " eines wichtigen öffentlichen Interesses der Europäischen Union oder eines Mitgliedstaats verarbeitet werden."
                                                                                       + Environment.NewLine
                                                                                       + "Widerspruch gegen Werbe - Mails" + Environment.NewLine + Environment.NewLine
                                                                                       + "Der Nutzung von im Rahmen der Impressumspflicht veröffentlichten Kontaktdaten zur "
                                                                                       + "Übersendung von nicht ausdrücklich angeforderter Werbung und Informationsmaterialien wird hiermit"
                                                                                       + " widersprochen.Die Betreiber der Seiten behalten sich ausdrücklich rechtliche Schritte im Falle"
                                                                                       + " der unverlangten Zusendung von Werbeinformationen, etwa durch Spam-E - Mails, vor."
                                                                                       + Environment.NewLine
                                                                                       + "Widerspruch gegen Werbe - Mails" + Environment.NewLine + Environment.NewLine
                                                                                       + "Der Nutzung von im Rahmen der Impressumspflicht veröffentlichten Kontaktdaten zur"
                                                                                       + " Übersendung von nicht ausdrücklich angeforderter Werbung und Informationsmaterialien"
                                                                                       + " wird hiermit widersprochen.Die RALVINIX Net GmbH behält sich ausdrücklich rechtliche"
                                                                                       + " Schritte im Falle der unverlangten Zusendung von Werbeinformationen, etwa durch"
                                                                                       + " Spam-E - Mails, vor." + Environment.NewLine
                                                                                       + "3.Datenschutzbeauftragter" + Environment.NewLine + Environment.NewLine
                                                                                       + "Gesetzlich vorgeschriebener Datenschutzbeauftragter" + Environment.NewLine
                                                                                       + "Wir haben für unser Unternehmen einen Datenschutzbeauftragten bestellt."
                                                                                       + Environment.NewLine
                                                                                       + "Dr. Hans Beispiel" + Environment.NewLine + "RALVINIX Net GmbH" + Environment.NewLine
                                                                                       + "OT Musterort" + Environment.NewLine + "Musterstraße 1" + Environment.NewLine
                                                                                       + "12345 Musterstadt" + Environment.NewLine + "Telefon: +49(0)000 - 000 000" + Environment.NewLine
                                                                                       + "E - Mail: datenschutz @alvivel.example" + Environment.NewLine
                                                                                       + "4.Datenerfassung in unserer App" + Environment.NewLine + Environment.NewLine
                                                                                       + "Server - Log - Dateien" + Environment.NewLine + Environment.NewLine
                                                                                       + "Bei der bloß informatorischen Nutzung unserer App, also wenn Sie sich nicht registrieren oder uns"
                                                                                       + " anderweitig Informationen übermitteln, erheben wir nur solche Daten, die Ihre Appan unseren"
                                                                                       + " Server übermittelt(sog. Server-Logfiles). Wenn Sie unsere Appaufrufen, erheben wir die "
                                                                                       + "folgenden Daten, die für uns technisch erforderlich sind, um den Betrieb der Foto - Softwarezu gewährleisten:"
                                                                                       + Environment.NewLine + "•   Genutzte App" + Environment.NewLine
                                                                                       + "•   Datum und Uhrzeit zum Zeitpunkt des Zugriffes" + Environment.NewLine
                                                                                       + "•   Menge der gesendeten Daten in Byte" + Environment.NewLine + "•   Verwendete App-Version"
                                                                                       + Environment.NewLine + "•   Verwendetes Betriebssystem" + Environment.NewLine
                                                                                       + "•   Verwendete IP-Adresse(ggf.: in anonymisierter Form)" + Environment.NewLine + Environment.NewLine
                                                                                       + "Die Verarbeitung erfolgt gemäß Art. 6 Abs. 1 lit.f DSGVO auf Basis unseres berechtigten Interesses"
                                                                                       + " an der Verbesserung der Stabilität und Funktionalität unserer App. Eine Weitergabe oder "
                                                                                       + "anderweitige Verwendung der Daten findet nicht statt. Wir behalten uns allerdings vor,"
                                                                                       + " die Server-Logfiles nachträglich zu überprüfen, sollten"
                                                                                       + " konkrete Anhaltspunkte auf eine rechtswidrige Nutzung hinweisen." + Environment.NewLine + Environment.NewLine
                                                                                       + "Registrierung in der App" + Environment.NewLine + Environment.NewLine
                                                                                       + "Sie können sich in unserer Appregistrieren, um zusätzliche Funktionen zu nutzen. "
                                                                                       + "Die dazu eingegebenen Daten verwenden wir nur zum Zwecke der Nutzung des jeweiligen Angebotes"
                                                                                       + " oder Dienstes, für den Sie sich registriert haben."
                                                                                       + "Die bei der Registrierung abgefragten Pflichtangaben müssen vollständig angegeben werden."
                                                                                       + " Anderenfalls werden wir die Registrierung ablehnen." + Environment.NewLine
                                                                                       + "Für wichtige Änderungen etwa beim Angebotsumfang oder bei technisch notwendigen Änderungen"
                                                                                       + " nutzen wir die bei der Registrierung angegebene E - Mail - Adresse, um Sie auf diesem Wege zu informieren."
                                                                                       + Environment.NewLine
                                                                                       + "Die Verarbeitung der bei der Registrierung eingegebenen Daten erfolgt auf Grundlage"
                                                                                       + " Ihrer Einwilligung(Art. 6 Abs. 1 lit.a DSGVO).Sie können eine von Ihnen erteilte"
                                                                                       + " Einwilligung jederzeit widerrufen. Dazu reicht eine formlose Mitteilung per E - Mail"
                                                                                       + " an uns. Die Rechtmäßigkeit der bereits erfolgten Datenverarbeitung bleibt vom Widerruf unberührt."
                                                                                       + Environment.NewLine
                                                                                       + "Die bei der Registrierung erfassten Daten werden von uns gespeichert, solange Sie"
                                                                                       + " registriert sind und werden anschließend gelöscht.Gesetzliche Aufbewahrungsfristen bleiben unberührt."
                                                                                       + Environment.NewLine + Environment.NewLine
                                                                                       + "Verarbeiten von Daten(Kunden - und Vertragsdaten)" + Environment.NewLine + Environment.NewLine
                                                                                       + "Wir erheben, verarbeiten und nutzen personenbezogene Daten nur, soweit sie für die Begründung,"
                                                                                       + " inhaltliche Ausgestaltung oder Änderung des Rechtsverhältnisses erforderlich sind(Bestandsdaten). "
                                                                                       + "Dies erfolgt auf Grundlage von Art. 6 Abs. 1 lit.b DSGVO, der die Verarbeitung von "
                                                                                       + "Daten zur Erfüllung eines Vertrags oder vorvertraglicher Maßnahmen gestattet."
                                                                                       + " Personenbezogene Daten über die Inanspruchnahme unserer Internetseiten(Nutzungsdaten) "
                                                                                       + "erheben, verarbeiten und nutzen wir nur, soweit dies erforderlich ist, um dem Nutzer die Inanspruchnahme d"
                                                                                       + "es Dienstes zu ermöglichen oder abzurechnen." + Environment.NewLine
                                                                                       + "Die erhobenen Kundendaten werden nach Abschluss des Auftrags oder Beendigung der Geschäftsbeziehung gelöscht."
                                                                                       + "Gesetzliche Aufbewahrungsfristen bleiben unberührt. " + Environment.NewLine
                                                                                       + "Datenübermittlung bei Vertragsschluss für Online - Shops, Händler und Warenversand" + Environment.NewLine
                                                                                       + "Wir übermitteln personenbezogene Daten an Dritte nur dann, wenn dies im Rahmen der Vertragsabwicklung"
                                                                                       + " notwendig ist, etwa an die mit der Lieferung der Ware betrauten Unternehmen oder das mit der Zahlungsabwicklung beauftragte Kreditinstitut."
                                                                                       + " Eine weitergehende Übermittlung der Daten erfolgt nicht bzw. nur dann, wenn Sie der Übermittlung ausdrücklich zugestimmt haben."
                                                                                       + " Eine Weitergabe Ihrer Daten an Dritte ohne ausdrückliche Einwilligung, etwa zu Zwecken der Werbung, erfolgt nicht."
                                                                                       + Environment.NewLine
                                                                                       + "Grundlage für die Datenverarbeitung ist Art. 6 Abs. 1 lit.b DSGVO, der die Verarbeitung von Daten zur Erfüllung"
                                                                                       + " eines Vertrags oder vorvertraglicher Maßnahmen gestattet. " + Environment.NewLine
                                                                                       + "Datenübermittlung bei Vertragsschluss für Dienstleistungen und digitale Inhalte" + Environment.NewLine
                                                                                       + "Wir übermitteln personenbezogene Daten an Dritte nur dann, wenn dies im Rahmen der Vertragsabwicklung "
                                                                                       + "notwendig ist, etwa an das mit der Zahlungsabwicklung beauftragte Kreditinstitut."
                                                                                       + Environment.NewLine + "Eine weitergehende Übermittlung der Daten erfolgt nicht bzw. nur dann,"
                                                                                       + " wenn Sie der Übermittlung ausdrücklich zugestimmt haben. Eine Weitergabe Ihrer Daten an Dritte"
                                                                                       + " ohne ausdrückliche Einwilligung, etwa zu Zwecken der Werbung, erfolgt nicht."
                                                                                       + Environment.NewLine + "Grundlage für die Datenverarbeitung ist Art. 6 Abs. 1 lit.b DSGVO,"
                                                                                       + " der die Verarbeitung von Daten zur Erfüllung eines Vertrags oder vorvertraglicher Maßnahmen gestattet."
                                                                                       + Environment.NewLine + Environment.NewLine
                                                                                       + "5.Zahlungsanbieter" + Environment.NewLine + Environment.NewLine
                                                                                       + "PayPal" + Environment.NewLine + Environment.NewLine
                                                                                       + "In unserer App bieten wir u.a.die Bezahlung via PayPal an."
                                                                                       + "Anbieter dieses Zahlungsdienstes ist die PayPal(Europe) S.à.r.l.et Cie, S.C.A.,"
                                                                                       + " 22 - 24 Boulevard Royal, L-2449 Luxembourg(im Folgenden PayPal)."
                                                                                       + Environment.NewLine
                                                                                       + "Wenn Sie die Bezahlung via PayPal auswählen, werden die von Ihnen eingegebenen Zahlungsdaten an PayPal übermittelt."
                                                                                       + Environment.NewLine
                                                                                       + "Die Übermittlung Ihrer Daten an PayPal erfolgt auf Grundlage von Art. 6 Abs. 1 lit.a DSGVO(Einwilligung) und Art. 6 Abs. 1 lit.b DSGVO"
                                                                                       + "(Verarbeitung zur Erfüllung eines Vertrags). Sie haben die Möglichkeit, Ihre Einwilligung zur Datenverarbeitung jederzeit zu widerrufen. "
                                                                                       + "Ein Widerruf wirkt sich auf die Wirksamkeit von in der Vergangenheit liegenden Datenverarbeitungsvorgängen nicht aus.";

                        // ImprintText and ImprintPageTitle both store "Impressum". Imprint_Text,
                        // which differs from ImprintText only by an underscore, holds the full
                        // imprint body, and the ordinal comparer keeps the two keys apart.
                        TranslationTable["de-DE#ImprintText"]                 = "Impressum";

                        TranslationTable["de-DE#ImprintPageTitle"]            = "Impressum";
                        // Some lines in the imprint body below consist of a single space between
                        // two line breaks, so they are not strictly empty lines.
                        TranslationTable["de-DE#ImprintButtonCloseText"]      = "Schließen";
                        // The imprint is stored as one string. Blank lines are made from doubled
                        // Environment.NewLine.
                        TranslationTable["de-DE#Imprint_Text"]                = "Angaben gemäß § 5 TMG:"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "RALVINIX Net GmbH" 
                                                                                       + Environment.NewLine + "Musterstraße 1" 
                                                                                       + Environment.NewLine + "OT Musterort" 
                                                                                       + Environment.NewLine + "12345 Musterstadt"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "Postadresse:"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "RALVINIX Net GmbH" 
                                                                                       + Environment.NewLine + "Musterstraße 1" 
                                                                                       + Environment.NewLine + "OT Musterort" 
                                                                                       + Environment.NewLine + "12345 Musterstadt"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "Vertreten durch:"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "Geschäftsführer:" 
                                                                                       + Environment.NewLine + "Herr Max Mustermann" 
                                                                                       + Environment.NewLine + "Frau Erika Musterfrau"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "Kontakt:"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "Telefon: +49 (0) 000 - 000 000" 
                                                                                       + Environment.NewLine + "Telefax: +49 (0) 000 - 000 001"
                                                                                       + Environment.NewLine + "E-Mail: info@alvivel.example" 
                                                                                       + Environment.NewLine + "Web: www.alvivel.example"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "Registereintrag:"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "Eintragung im Handelsregister."
                                                                                       + Environment.NewLine + "Registergericht: Registergericht Musterstadt"
                                                                                       + Environment.NewLine + "Registernummer: HRB 00000"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "Umsatzsteuer:"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "Umsatzsteuer-Identifikationsnummer gemäß §27 a Umsatzsteuergesetz:" 
                                                                                       + Environment.NewLine + "DE 000000000"
                                                                                       + Environment.NewLine
                                                                                       + Environment.NewLine + "Herausgeber: " + Environment.NewLine
                                                                                       + Environment.NewLine + "RALVINIX Net GmbH Musterort "
                                                                                       + Environment.NewLine + "Die Daten auf unserem World-Wide-Web-Server wurden sorgfältig auf"
                                                                                       + " der Basis zu diesem Zeitpunkt gültiger Informationen überprüft. Es wird jedoch keine Gewähr"
                                                                                       + " für die Vollständigkeit, Richtigkeit oder tatsächliche Aktualität der Daten übernommen."
                                                                                       + Environment.NewLine + "Der Betreiber der Webseite, die RALVINIX Net GmbH, betont ausdrücklich, dass der "
                                                                                       + "Anbieter auf den Inhalt der verlinkten Seiten keinerlei Einfluss hat. "
                                                                                       + "Darüber hinaus distanziert sich der Betreiber ausdrücklich von den Inhalten aller verlinkten "
                                                                                       + "Web-Seiten in ihrer Gesamtheit inklusive aller Unterseiten. Diese Erklärung bezieht sich auf "
                                                                                       + "sämtliche Linkverweise dieser Web-Seite inklusive aller Banner." 
                                                                                       + Environment.NewLine + " " 
                                                                                       + Environment.NewLine + Environment.NewLine 
                                                                                       + "Alle Rechte vorbehalten."
                                                                                       + Environment.NewLine + " "
                                                                                       + Environment.NewLine + "Sämtliche Inhalte der Website sind geschützt und die Reproduktion,"
                                                                                       + " Vervielfältigung, Veröffentlichung, Abspeicherung, Übertragung, öffentliche Vorführung oder "
                                                                                       + "Ausstrahlung der Websites im Ganzen oder teilweise, auf elektronischem Wege"
                                                                                       + " ohne vorherige schriftlich Erlaubnis nicht zulässig." 
                                                                                       + Environment.NewLine + " " 

                                                                                       + Environment.NewLine + "Bildquellen-Nachweis: Zur Illustration dieser Website verwendete"
                                                                                       + " Fotoaufnahmen von www.fotolia.de (diverse Künstler)"
                                                                                       + Environment.NewLine 
                                                                                       + Environment.NewLine + "Streitschlichtung:" 
                                                                                       + Environment.NewLine  
                                                                                       + Environment.NewLine + "Die Europäische Kommission stellt eine " 
                                                                                       + "Plattform zur Online-Streitbeilegung (OS) bereit:"
                       + Environment.NewLine + "ec.europa.eu/consumers/odr."
                       + Environment.NewLine + "Unsere E-Mail-Adresse finden Sie oben im Impressum.";

                        // DataProtectionPageTitle and DataProtectionTextTitle hold the same text.
                        // The body itself is stored under DataProtectionText.
                        TranslationTable["de-DE#DataProtectionPageTitle"]            = "Datenschutzerklärung";
                        TranslationTable["de-DE#DataProtectionButtonCloseText"]      = "Schließen";
                        TranslationTable["de-DE#DataProtectionTextTitle"]            = "Datenschutzerklärung";

                        // This replaces the earlier value for the same key, so the text shown is
                        // this one.
                        TranslationTable["de-DE#HelpPageTitle"]                    = "FAQ / Hilfe";
                        TranslationTable["de-DE#HelpButtonCloseText"]              = "Schließen";

                        // OrderNameLabelText and OrderUserName both store "Name", as does
                        // AddressPlaceholderName. The keys are independent.
                        TranslationTable["de-DE#OrderPageTitle"]                    = "Bestelldaten";
                        TranslationTable["de-DE#OrderNameLabelText"]                = "Name";
                        TranslationTable["de-DE#OrderDataLabelText"]                = "Deine Bestelldaten";
                        TranslationTable["de-DE#OrderAddressLabelText"]             = "Rechnungsadresse";
                        TranslationTable["de-DE#OrderPaymentMethodLabelText"]       = "Zahlart";
                        TranslationTable["de-DE#OrderWebCreditCardLabelTextTitle"]  = "Kreditkarte";
                        TranslationTable["de-DE#OrderPayPalPlusLabelTextTitle"]     = "PayPal";
                        // The first literal ends with a space and the second begins with one, so
                        // the stored value has two spaces before "abschließen.".
                        TranslationTable["de-DE#OrderPayPalPlusLabelText"]          = "Bitte melde dich bei PayPal an, um Deine Bestellung " 
                                                                                        + " abzuschließen.";
                        TranslationTable["de-DE#VoucherButtonText"]                 = "GUTSCHEIN EINTRAGEN";
                        TranslationTable["de-DE#PayButtonText"]                     = "BEI PAYPAL ANMELDEN";
                        TranslationTable["de-DE#OrderUserName"]                     = "Name";
                        TranslationTable["de-DE#OrderAddress"]                      = "Adresse";

                        TranslationTable["de-DE#MsgDialogTitlePayPal"]              = "PayPal";
                        TranslationTable["de-DE#MsgPayPalSuccessText"]              = "Die PayPal Zahlung war erfolgreich! Bitte laden Sie jetzt die Daten hoch.";
                        TranslationTable["de-DE#MsgPayPalErrorText"]                = "Die PayPal Zahlung ist leider gescheitert!";
                        TranslationTable["de-DE#MsgPayPalDisplayErrorTitle"]        = "PayPal Fehler";
                        TranslationTable["de-DE#MsgWebCreditCardDisplayErrorTitle"] = "Kreditkarten Fehler";
                        TranslationTable["de-DE#MsgPayPalDisplayErrorText"]         = "Bei der Bezahlung mit PayPal ist ein Fehler aufgetreten! Bitte später erneut versuchen.";
                        TranslationTable["de-DE#MsgWebCreditCardDisplayErrorText"]  = "Bei der Bezahlung mit Kreditkarte ist ein Fehler aufgetreten! Bitte später erneut versuchen.";
                        TranslationTable["de-DE#PayPalItemName"]                    = "Foto Postkarte";
                        TranslationTable["de-DE#PayPalItemNameDescription"]         = "PrileNix Foto Postkarte";


                        // UploadDataButtonText and UploadButtonText are separate keys with
                        // different texts. Only the exact name selects one.
                        TranslationTable["de-DE#UploadDataButtonText"]              = "DATEN ÜBERTRAGEN";

                        // QRCodeHeadingNoVideo and QRCodeHeading follow the same NoVideo suffix
                        // pattern as QRCodeHintTextNoVideo and QRCodeHintText. The suffix picks
                        // the variant.
                        TranslationTable["de-DE#QRCodeHeadingNoVideo"]              = "Eigene Grüße versenden?";
                        TranslationTable["de-DE#QRCodeHeading"]                     = "Dein persönlicher Video-Gruß";
                                           
                        TranslationTable["de-DE#OrderOverviewPageTitle"]            = "Bestellbestätigung";
                        // PayButtonLabel and PayButtonText differ only in their last word and hold
                        // different texts, so swapping them in a lookup changes the wording
                        // returned.
                        TranslationTable["de-DE#PayButtonLabel"]                    = "JETZT KAUFEN";
                        // OrderOverviewText1, OrderOverviewText2, DPText and OrderOverviewText3
                        // are fragments without edge spaces. Joined directly, Text1 and Text2 give
                        // "...mit denund den", so spaces must be added where they are combined.
                        TranslationTable["de-DE#OrderOverviewText1"]                = "Mit der Bestellung erklärst du dich mit den";
                        TranslationTable["de-DE#OrderOverviewText2"]                = "und den";
                        TranslationTable["de-DE#DPText"]                            = "Datenschutzvereinbarungen";
                        TranslationTable["de-DE#OrderOverviewText3"]                = "einverstanden.";

                        TranslationTable["de-DE#MsgAlertNoAGBConfirmedTitle"]       = "Bestätigung";
                        TranslationTable["de-DE#MsgAlertNoAGBConfirmed"]            = "Bitte die AGB und Datenschutzbestimmungen bestätigen";

                        // VoucherTextInvoice is the short label "Gutschein", separate from the
                        // longer VoucherText prompt further down.
                        TranslationTable["de-DE#VoucherTextInvoice"]                = "Gutschein";

                        TranslationTable["de-DE#DoPayment"]                         = "Zahlung durchführen";

                        // ErrorUploadOrPayment is a shared title value. The specific upload and
                        // payment messages that follow are separate keys.
                        TranslationTable["de-DE#ErrorUploadOrPayment"]              = "Fehler";
                        TranslationTable["de-DE#UploadToGallavoServerError"]           = "Bei der Übertragung ist ein Fehler aufgetreten! Bitte versuchen Sie es später erneut.";
                        TranslationTable["de-DE#PaymentError"]                      = "Bei der Zahlung ist ein Fehler aufgetreten! Bitte versuchen Sie es später erneut.";

                        TranslationTable["de-DE#MsgAlertInvalidVoucherTitle"]       = "Fehler Gutschein";
                        TranslationTable["de-DE#MsgAlertInvalidVoucher"]            = "Leider ist der Gutschein nicht gültig! Bitte überprüfen Sie den Gutschein oder fahren fort.";

                        TranslationTable["de-DE#MsgRedeemVoucher"]                  = "Gutschein einlösen...";

                        // The general voucher keys do not share a stem. The title is
                        // MsgAlertVoucherGeneralErrorTitle, while the message is
                        // MsgAlertGeneralVoucherError, with the words in a different order.
                        TranslationTable["de-DE#MsgAlertVoucherGeneralErrorTitle"]  = "Gutschein Fehler";
                        TranslationTable["de-DE#MsgAlertGeneralVoucherError"]       = "Beim Einlösen des Gutscheins ist ein Fehler aufgetreten. Bitte später erneut versuchen!";
                        // The numeric suffix is what connects a key to its error code, so callers
                        // presumably build the key from the code. Codes not listed here come back
                        // as the not-found marker.
                        TranslationTable["de-DE#MsgAlertVoucherError_4020"]         = "Gutschein nicht gültig";
                        // The keys ending _4021 and _4022 store identical text. Each code still
                        // needs its own entry, because Translate does no fallback from one key to
                        // another.
                        TranslationTable["de-DE#MsgAlertVoucherError_4021"]         = "Gutschein abgelaufen";
                        TranslationTable["de-DE#MsgAlertVoucherError_4022"]         = "Gutschein abgelaufen";
                        TranslationTable["de-DE#MsgAlertVoucherError_4023"]         = "Unbekannter Gutscheincode";
                        TranslationTable["de-DE#MsgAlertVoucherError_4024"]         = "Gutschein noch nicht gültig";
                        TranslationTable["de-DE#MsgAlertVoucherError_4030"]         = "Die Autorisierung ist fehlgeschlagen. Login und/oder Passwort falsch";
                        TranslationTable["de-DE#MsgAlertVoucherError_4040"]         = "Gutschein Erzeugung nicht unterstützt";
                        TranslationTable["de-DE#MsgAlertVoucherError_4041"]         = "Gutscheincode bereits vorhanden";
                        TranslationTable["de-DE#MsgAlertVoucherError_4050"]         = "Bestellung enthält Gutschein, der nicht eingelöst werden konnte. Auftrag wurde geändert";
                        TranslationTable["de-DE#MsgAlertVoucherError_4060"]         = "Gutscheincode konnte nicht validiert werden";
                        TranslationTable["de-DE#MsgAlertVoucherError_4070"]         = "Gutscheingenerierung derzeit nicht möglich";
                        TranslationTable["de-DE#MsgAlertVoucherError_4080"]         = "Wertgutscheingenerierung derzeit nicht möglich";
                        TranslationTable["de-DE#MsgAlertVoucherError_4090"]         = "Wert des Gutscheins konnte vorübergehend nicht überprüft werden";
                        // OrderOverviewHeader_Article and OrderOverviewHeader_Price use an
                        // underscore before the column name.
                        TranslationTable["de-DE#OrderOverviewHeader_Article"]       = "Anzahl / Artikel";
                        TranslationTable["de-DE#OrderOverviewHeader_Price"]         = "Preis";

                        TranslationTable["de-DE#UploadDataPageTitle"]               = "Auftrag übertragen";
                        TranslationTable["de-DE#UploadButtonText"]                  = "AUFTRAG ERSTELLEN";

                        // These progress texts end in four dots as typed.
                        TranslationTable["de-DE#MsgShowPayPalWebPage"]              = "PayPal Seite wird aufgerufen....";
                        TranslationTable["de-DE#UploadToGallavoServerGetOffer"]        = "Auftrag wird erstellt....";
                        TranslationTable["de-DE#UploadToGallavoServer"]                = "Daten werden übertragen....";

                        // MsgUploadOK and MsgUploadError are the success and failure texts. This
                        // table only stores them and does not decide which one is used.
                        TranslationTable["de-DE#MsgUploadOK"]                       = "Die Auftragserstellung war erfolgreich. Bitte fahren Sie mit der Bezahlung fort.";
                        TranslationTable["de-DE#MsgUploadError"]                    = "Die Auftragserstellung war leider NICHT erfolgreich. Bitte versuchen Sie es später noch einmal.";
                        TranslationTable["de-DE#MsgPayPalError"]                    = "Die PayPal Zahlung war leider fehlerhaft! Bitte versuchen Sie es noch einmal.";
                        TranslationTable["de-DE#MsgPayPalCancel"]                   = "Die PayPal Zahlung wurde abgebrochen! Bitte versuchen Sie es noch einmal.";

                        TranslationTable["de-DE#VoucherPageTitle"]                  = "Gutschein einlösen";
                        // The line break puts the question and the instruction on separate lines.
                        // The space before the question mark is part of the literal.
                        TranslationTable["de-DE#VoucherText"]                       = "Hast du einen Gutscheincode ?" + Environment.NewLine
                                                                                        + "Dann gib hier den Code ein.";
                        TranslationTable["de-DE#RedeemVoucherButtonText"]           = "GUTSCHEIN EINLÖSEN";
                        TranslationTable["de-DE#CancelButtonText"]                  = "ABBRECHEN";
                        TranslationTable["de-DE#VoucherCodePlaceholder"]            = "Gutscheincode";

                        // FeedbackPageTitle and FeedBackText both store "Feedback", and their keys
                        // differ in the case of the B, which the ordinal comparer treats as
                        // different.
                        TranslationTable["de-DE#FeedbackPageTitle"]                 = "Feedback";
                        TranslationTable["de-DE#FeedbackText1"]                     = "Deine Meinung ist uns wichtig!";
                        TranslationTable["de-DE#FeedbackText2"]                     = "Dir gefällt unsere App? Das ist super!" + Environment.NewLine
                                                                                        + "Dann bewerte uns im Store und erzähle anderen, was dir gefällt.";
                        TranslationTable["de-DE#FeedbackText3"]                     = "Du hast Ideen oder Wünsche? Schreib sie uns, damit wir die App noch besser machen können.";

                        // The ampersand is a literal character in the value. The table applies no
                        // escaping or markup.
                        TranslationTable["de-DE#FeedbackIdeasButtonText"]           = "FEEDBACK & IDEEN";
                        TranslationTable["de-DE#StoreButtonText"]                   = "IM STORE BEWERTEN";

                        // EMailSubject, EMailBody and EMailReceiverAddress make up the feedback
                        // mail, each as a separate entry.
                        TranslationTable["de-DE#EMailSubject"]                      = "Feedback zur Postkarten App";
                        // The body is the greeting line, then two line breaks, then the start of
                        // the message. The result is the greeting, one empty line, and the body.
                        TranslationTable["de-DE#EMailBody"]                         = "Hallo Postkarten App Team," + Environment.NewLine
                                                                                        + Environment.NewLine + "meine Meinung zur App....";

                        // The receiving address is stored as a table value like any text. It is
                        // written to the database with the rest and would be replaced by an
                        // override keyed "de-DE#EMailReceiverAddress".
                        TranslationTable["de-DE#EMailReceiverAddress"]              = "digital@selverix.example";
                        TranslationTable["de-DE#NoFeedbackEMailPossible"]           = "Auf dem Gerät kann keine eMail versendet werden!";

                        // ConfirmationPageTitle and OrderOverviewPageTitle both store
                        // "Bestellbestätigung".
                        TranslationTable["de-DE#ConfirmationPageTitle"]             = "Bestellbestätigung";
                        TranslationTable["de-DE#ConfirmationText1"]                 = "Vielen Dank für deine Bestellung!";
                        TranslationTable["de-DE#ConfirmationText2"]                 = "In Kürze erhälst du eine E-Mail mit allen Daten zu deiner Bestellung.";
                        TranslationTable["de-DE#ConfirmationText3"]                 = "Du kannst jetzt weitere Postkarten gestalten.";
                        TranslationTable["de-DE#ConfirmationOKButtonText"]          = "WEITERE POSTKARTEN GESTALTEN";

                        TranslationTable["de-DE#MoreAppsPagePageTitle"]             = "Mehr Apps von SelveRix";

                        TranslationTable["de-DE#PayPalPaymentPageTitle"]            = "PayPal Bezahlung";
                        TranslationTable["de-DE#WebCreditCardPaymentPageTitle"]     = "Kreditkartenbezahlung";

                        TranslationTable["de-DE#MsgAlertResetPwdInvalidMail"]       = "Bitte gibt eine gültige Emailadresse ein.";
                        TranslationTable["de-DE#ConnectionLostText"]                = "Es gibt ein Problem mit Deiner Internetverbindung. Bitte versuche es nochmal.";
                        // ConnectionLostTitle is assigned after its text key. Order inside this
                        // block matters only for keys assigned more than once, since each
                        // assignment here writes its own key.
                        TranslationTable["de-DE#ConnectionLostTitle"]               = "Verbindungsproblem";
                    }
                    // After this break the table exists only in memory. Filling and storing are
                    // separate steps, and nothing reaches the database until
                    // WriteTranslationTableToDB runs.
                    break;
            }
        }

        /// <summary>
        /// Checks whether the database already holds a translation, by reading a single sample key.
        /// For any language other than German nothing is read, and the result is false.
        /// </summary>
        private static bool CheckTranslateTableInDB()
        {
            try
            {
                // Resolving inside the try means a missing IDatabase registration is caught below
                // and turns into false instead of aborting the caller.
                IDatabase db = FreshIOC.Container.Resolve<IDatabase>();
                string reqTranslationTestValue = string.Empty;

                switch (App.Language)
                {
                    case App.LanguageType.German:
                        // Reads "LogInButton". SetInitialValues never writes that key; the table
                        // has "LoginButtonText". So the outcome depends on what else has written
                        // to the database.
                        reqTranslationTestValue = db.ReadDBValue("de-DE#LogInButton");
                        break;
                }

                // Only a string equal to string.Empty counts as missing. A null returned from
                // ReadDBValue is not equal to string.Empty and would give true.
                return (reqTranslationTestValue == string.Empty ? false : true);
            }
            catch (Exception exc)
            {
                // A failure to resolve or read is reported and treated as "not present".
                Crashes.TrackError(exc);

                return false;
            }
        }

        /// <summary>
        /// Writes every in-memory entry to the database one key at a time. An exception partway
        /// through leaves the earlier keys written, and it propagates to InitStaticValues.
        /// </summary>
        private static void WriteTranslationTableToDB()
        {
            // Resolves the database through the FreshMvvm IoC container. IDatabase must be
            // registered before start-up, or Resolve throws.
            IDatabase db = FreshIOC.Container.Resolve<IDatabase>();

            // The loop only reads the dictionary. If a TranslationTable key were added or removed
            // while it runs, the Keys enumerator would throw InvalidOperationException, which
            // reaches InitStaticValues like any other failure.
            foreach (string elementKey in TranslationTable.Keys)
            {
                // Indexing by the key being enumerated always hits, so this lookup cannot throw
                // KeyNotFoundException. Only the database call can fail here.
                db.UpdateDBValue(elementKey, TranslationTable[elementKey]);
            }
        }

        /// <summary>
        /// Applies override texts, both in memory and in the database. Only keys that already exist
        /// in the table are applied, so an override can change a text but never add one.
        /// </summary>
        private static void GetTranslationChangesFromBackend()
        {
            // The update set is built inside this method, and no request is made here, so the
            // overrides are exactly the entries added below.
            Dictionary<string, string> translationUpdateTable = new Dictionary<string, string>();
            // Resolved before the loop, so a missing IDatabase registration throws even when no
            // override key matches.
            IDatabase db = FreshIOC.Container.Resolve<IDatabase>();

            // This key is not among the built-in keys, so the ContainsKey check below skips it and
            // nothing changes.
            translationUpdateTable.Add("de-DE#WelcomeLabel", "Willkommen");

            // Overrides are applied in the enumeration order of the local dictionary. Each one
            // writes a different key, so the order does not change the outcome.
            foreach (string elementKey in translationUpdateTable.Keys)
            {
                // Without this check, new keys could be added that are then written to the
                // database with no built-in fallback.
                if (TranslationTable.ContainsKey(elementKey))
                {
                    // Memory is updated before the database. If UpdateDBValue then throws, the
                    // running app has the new text while the database keeps the value written
                    // earlier by WriteTranslationTableToDB.
                    TranslationTable[elementKey] = translationUpdateTable[elementKey];
                    db.UpdateDBValue(elementKey, translationUpdateTable[elementKey]);
                }
            }
        }

        /// <summary>
        /// Replaces the in-memory table with the database values for one locale. The locale is
        /// "de-DE" for German and "en-US" for everything else.
        /// </summary>
        private static void ReadTranslationTableFromDB()
        {
            // Every language without its own case falls back to "en-US", so locString is never
            // empty when the read below runs.
            string locString = "en-US";

            switch (App.Language)
            {
                case App.LanguageType.German:
                    locString = "de-DE";
                    break;
            }

            // The whole set for the locale is fetched in one call into a separate dictionary
            // before the shared table is touched.
            Dictionary<string, string> dbTable = FreshIOC.Container.Resolve<IDatabase>().ReadTranslationValues(locString);

            // The table is cleared only after the read, so if ReadTranslationValues throws, the
            // old table stays intact.
            TranslationTable.Clear();

            // If ReadTranslationValues returned null, reading dbTable.Keys would throw
            // NullReferenceException after the clear above and leave the shared table empty.
            // Entries copied here are found by Translate only when their keys have the "de-DE#"
            // form it composes.
            foreach (string s in dbTable.Keys)
            {
                // This uses Add, not the indexer, so a duplicate key would throw. Keys from a
                // single Dictionary are unique, so that cannot happen here.
                TranslationTable.Add(s, dbTable[s]);
            }
        }

        /// <summary>
        /// Picks the app language and saves it under "AppLanguage". As written, the language always
        /// ends up German, and "German" is always stored, whatever value was saved before.
        /// </summary>
        private static void SetAppLanguageOnDeviceUILanguageORLocalDBLanguageValue()
        {
            // The try covers resolving, reading and both writes. Any of them failing ends the
            // language step early without stopping InitStaticValues, which calls it first.
            try
            {
                // Each helper in this class resolves IDatabase for itself. No instance is kept
                // between calls.
                IDatabase db = FreshIOC.Container.Resolve<IDatabase>();

                // The stored value is only compared with "German" using ordinal, case-sensitive
                // string equality, so "german", null or any other value does not match.
                string locString = db.ReadDBValue("AppLanguage");

                if (locString == "German")
                {
                    App.Language = App.LanguageType.German; 
                }
                // This unconditional assignment makes the check above and the locale check below
                // have no effect.
                App.Language = App.LanguageType.German;
                db.UpdateDBValue("AppLanguage", "German");

                // Because of the assignment above, this branch is never taken.
                if (App.Language == App.LanguageType.EnglishUS)
                {
                    // The comparison is case-insensitive in effect: the locale is uppercased and
                    // checked for the "DE-" prefix, so "de-AT" and "de-CH" would also match.
                    if (L10n.Locale().ToUpper().StartsWith("DE-", StringComparison.CurrentCulture) == true)
                    {
                        // If this branch ran, it would set the same language and write the same
                        // stored value as the unconditional lines above.
                        App.Language = App.LanguageType.German;
                        db.UpdateDBValue("AppLanguage", "German");
                    }
                }
            }
            catch (Exception exc)
            {
                // Failures are reported and swallowed. If the failure happens before the
                // assignment, App.Language keeps whatever value it had before the call.
                Crashes.TrackError(exc);
            }
        }
    }
}
