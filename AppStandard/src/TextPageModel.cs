/*
 * Backs the postcard text editor: a font picker, the text, its color and a too-long flag. Init
 * restores the current draft's text and font from the database, keyed by
 * App.CurrentTemplate.DraftDBKey. While the view is shown, a repeating timer measures the text and
 * turns it red when it is taller than allowed. Saving asks for confirmation if the text is blank
 * and stops the timer through the shared App flag. It then writes text and font to
 * App.CurrentTemplate and the database and moves on to the address page.
 */
using AppStandard.Interfaces;
using Acr.UserDialogs;
using FreshMvvm;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using SkiaSharp.Views.Forms;
using AppStandard.Helper;
using AppStandard.Model;

namespace AppStandard
{
    public class TextPageModel : FreshBasePageModel
    {
        IUserDialogs userDialogService;
        IDatabase databaseService;

        private string editorFontFamily;

        private Color postcardTextColor;
        /// <summary>
        /// Set by the height timer; true while the measured text is taller than the allowed
        /// postcard text height.
        /// </summary>
        private bool isTextToLong;
        // Counts the started height timers; only the latest one keeps running.
        private static int heightTimerCount;


        /// <summary>
        /// The fontList field initializer runs before this body, so the list exists when the eight
        /// names are added; setting SelectedFont here also sets EditorFontFamily through its
        /// setter.
        /// </summary>
        public TextPageModel(IDatabase database, IUserDialogs userDialogs) : base()
        {
            FontList.Add("Cinzel");
            FontList.Add("Dancing Script");
            FontList.Add("Inconsolata");
            FontList.Add("Just Another Hand");
            FontList.Add("Lobster");
            FontList.Add("Mops");
            FontList.Add("Petit Formal Script");
            FontList.Add("Source Sans Pro");

            SelectedFont = "Source Sans Pro";
            PostcardTextColor = Color.Black; // Default Text Color 

            this.databaseService = database;
            this.userDialogService = userDialogs;

            this.IsTextToLong = false;
        }

        List<string> fontList = new List<string>();
        /// <summary>
        /// Returns the same list on every read; it raises no change notice, so entries added later
        /// are not announced.
        /// </summary>
        public List<string> FontList { get { return this.fontList; } }

        /// <summary>
        /// Platform font name for the editor, set in this class only by the SelectedFont setter.
        /// </summary>
        public string EditorFontFamily
        {
            get { return this.editorFontFamily; }
            set
            {
                this.editorFontFamily = value;
                RaisePropertyChanged(nameof(this.EditorFontFamily));
            }
        }

        public Color PostcardTextColor
        {
            get { return this.postcardTextColor; }
            set
            {
                this.postcardTextColor = value;
                RaisePropertyChanged(nameof(this.PostcardTextColor));
            }
        }

        public bool IsTextToLong
        {
            get { return this.isTextToLong; }
            set
            {
                this.isTextToLong = value;
                RaisePropertyChanged(nameof(this.IsTextToLong));
            }
        }

        private string selectedFont;
        /// <summary>
        /// Maps a display name to the platform font: iOS takes the font's own name, other platforms
        /// "file.ttf#name". Worked: "Lobster" on Android gives "Lobster.ttf#Lobster". A name
        /// outside the eight cases is still stored and announced, but EditorFontFamily keeps its
        /// previous value.
        /// </summary>
        public string SelectedFont
        {
            get { return this.selectedFont; }
            set
            {
                this.selectedFont = value;

                try
                {
                    switch (this.SelectedFont)
                    {
                        case "Cinzel":
                            EditorFontFamily = Device.RuntimePlatform == Device.iOS ? "Cinzel-Regular" : "Cinzel-Regular.ttf#Cinzel-Regular";
                            break;
                        case "Dancing Script":
                            EditorFontFamily = Device.RuntimePlatform == Device.iOS ? "Dancing Script" : "DancingScript-Bold.ttf#DancingScript-Bold";
                            break;
                        case "Inconsolata":
                            EditorFontFamily = Device.RuntimePlatform == Device.iOS ? "Inconsolata-Regular" : "Inconsolata-Regular.ttf#Inconsolata-Regular";
                            break;
                        case "Just Another Hand":
                            EditorFontFamily = Device.RuntimePlatform == Device.iOS ? "Just Another Hand" : "JustAnotherHand.ttf#JustAnotherHand";
                            break;
                        case "Lobster":
                            EditorFontFamily = Device.RuntimePlatform == Device.iOS ? "Lobster" : "Lobster.ttf#Lobster";
                            break;
                        case "Mops":
                            EditorFontFamily = Device.RuntimePlatform == Device.iOS ? "Mops" : "Mops.ttf#Mops";
                            break;
                        case "Petit Formal Script":
                            EditorFontFamily = Device.RuntimePlatform == Device.iOS ? "PetitFormalScript-Regular" : "PetitFormalScript-Regular.ttf#PetitFormalScript-Regular";
                            break;
                        case "Source Sans Pro":
                            EditorFontFamily = Device.RuntimePlatform == Device.iOS ? "Source Sans Pro" : "SourceSansPro-Regular.ttf#SourceSansPro-Regular";
                            break;

                        default:
                            break;
                    }
                    RaisePropertyChanged(nameof(this.SelectedFont));
                }
                catch (Exception ex)
                {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                }

            }
        }

        private string postcardText;
        public string PostcardText
        {
            get { return this.postcardText; }
            set
            {
                this.postcardText = value;
                RaisePropertyChanged(nameof(this.PostcardText));
            }
        }

        public Command SaveTextCommand => new Command(async () =>
        {
            bool nextPage = await CheckTextFilled();

            // The flag is cleared before navigation so the running height timer returns false on
            // its next tick, and the text is saved before the address page is pushed.
            if (nextPage)
            {
                // Stop these timer that is check the max allowed height of the text
                App.PostcardTextMaxHeightTimerActive = false;

                SaveTextToDatabase();

                await CoreMethods.PushPageModel<AddressPageModel>();
            }
        });

        /// <summary>
        /// Returns false only when the text is null, empty or whitespace and the user declines the
        /// dialog; filled text returns true without any dialog.
        /// </summary>
        async Task<bool> CheckTextFilled()
        {
            bool nextPage = true;

            if (string.IsNullOrWhiteSpace(this.PostcardText))
            {
                bool confirm = await this.userDialogService.ConfirmAsync(config: new ConfirmConfig
                {
                    Message = TranslationTables.Translate("TextNotFilledQuestion"),
                    OkText = TranslationTables.Translate("TextNotFilledQuestionAnswerYes"),
                    CancelText = TranslationTables.Translate("SourceCancelLabel"),
                });

                if (!confirm)
                {
                    nextPage = confirm;
                }
            }

            return nextPage;
        }

        /// <summary>
        /// Keys combine a fixed prefix with DraftDBKey, so each draft keeps its own text and font;
        /// Init reads the same keys back.
        /// </summary>
        void SaveTextToDatabase()
        {
            // Update the value in the object
            App.CurrentTemplate.PostcardText = this.PostcardText;
            App.CurrentTemplate.PostcardFont = this.SelectedFont;

            // store info into DB
            string textKey = "TemplateData_Draft_PostcardText_" + App.CurrentTemplate.DraftDBKey;
            // Blank text is written as well, but Init only restores text that is not whitespace.
            this.databaseService.UpdateDBValue(textKey, this.PostcardText);

            string fontKey = "TemplateData_Draft_PostcardFont_" + App.CurrentTemplate.DraftDBKey;
            this.databaseService.UpdateDBValue(fontKey, this.SelectedFont);

        }

        /// <summary>
        /// Requires App.CurrentTemplate to be set, since its DraftDBKey forms the keys.
        /// </summary>
        public override void Init(object initData)
        {
            base.Init(initData);

            // first display, nothing was saved so far. This means we need to load DB
            // else we take the information from the app class
            string textKey = "TemplateData_Draft_PostcardText_" + App.CurrentTemplate.DraftDBKey;

            string storedText = databaseService.ReadDBValue(textKey);
            // Missing or whitespace-only text is not restored, so PostcardText keeps its current
            // value, which is null for a new instance.
            if (!string.IsNullOrWhiteSpace(storedText))
            {
                PostcardText = storedText;
                App.CurrentTemplate.PostcardText = storedText;
            }

            string fontKey = "TemplateData_Draft_PostcardFont_" + App.CurrentTemplate.DraftDBKey;

            string storedFont = databaseService.ReadDBValue(fontKey);
            // A missing font falls back to "Source Sans Pro" in both the page model and
            // App.CurrentTemplate; a stored name not in the switch keeps the previous
            // EditorFontFamily.
            if (!string.IsNullOrWhiteSpace(storedFont))
            {
                SelectedFont = storedFont;
                App.CurrentTemplate.PostcardFont = storedFont;
            }
            else
            {
                SelectedFont = "Source Sans Pro";
                App.CurrentTemplate.PostcardFont = SelectedFont; // Default
            }
        }

        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);

            // Start a timer which checks the height of the text. If the text is to high, the user is warned about it
            App.PostcardTextMaxHeightTimerActive = true;
            // Only the flag is reset here; PostcardTextColor keeps its last value until the first
            // tick, 1.5 seconds later.
            this.IsTextToLong = false;
            // The static counter is shared by all TextPageModel instances, so any later
            // appearance, on this instance or another, ends the older timers. Worked: two
            // appearances give numbers 1 and 2, and timer 1 returns false at its next tick.
            int heightTimer = ++heightTimerCount;

            // Runs every 1.5 seconds while the flag is true and no newer timer was started;
            // returning false ends it. Text taller than the allowed height at postcard width turns
            // red and sets IsTextToLong. Empty text keeps the previous state.
            Device.StartTimer(TimeSpan.FromSeconds(1.5), () =>
            {
                if (!string.IsNullOrEmpty(this.postcardText))
                {
                    // Measured at the postcard width with the selected font; a height equal to the
                    // limit still counts as fitting.
                    if (PreviewGenerator.GetTextHeight(this.postcardText, SelectedFont, Definitions.pcWidthMM) > Definitions.pcMaxTextHeightMM)
                    {
                        this.PostcardTextColor = Color.Red;
                        this.IsTextToLong = true;
                    }
                    else
                    {
                        this.PostcardTextColor = Color.Black;
                        this.IsTextToLong = false;
                    }
                }

                return App.PostcardTextMaxHeightTimerActive && heightTimer == heightTimerCount;
            });
        }

        protected override void ViewIsDisappearing(object sender, EventArgs e)
        {
            base.ViewIsDisappearing(sender, e);

            // Clearing the shared flag makes the timer stop at its next tick, after at most one
            // more check.
            App.PostcardTextMaxHeightTimerActive = false;
        }
    }
}
