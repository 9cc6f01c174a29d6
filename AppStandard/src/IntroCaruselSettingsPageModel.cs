/*
 * Shows six fixed intro images from IntroScreens and closes by popping itself off the navigation
 * stack when NavigateToStartScreenCommand runs.
 */
using System;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using AppStandard.Interfaces;
using AppStandard.Model;
using FreshMvvm;
using Xamarin.Forms;

namespace AppStandard
{
    /// <summary>
    /// Intro carousel opened from settings. It closes by popping back to the page that opened it.
    /// </summary>
    public class IntroCaruselSettingsPageModel : FreshBasePageModel
    {
        private readonly IDatabase databaseService;
        private readonly IUserDialogs userdialogs;

        /// <summary>
        /// The list is built once in the constructor. Assigning a new collection later raises no
        /// change notification from this class.
        /// </summary>
        public ObservableCollection<IntroScreen> IntroScreens { get; set; }

        /// <summary>
        /// ShowNext is set false in the constructor and never changed here, and its setter raises
        /// no change notification.
        /// </summary>
        public bool ShowNext { get; set; }

        public Command NavigateToStartScreenCommand
        {
            get
            {
                return new Command(() =>
                {
                    NavigateToStartScreen();
                });
            }
        }

        public void NavigateToStartScreen()
        {
            // The pop is not awaited, so the method returns before the page is gone.
            CoreMethods.PopPageModel();
        }

        public IntroCaruselSettingsPageModel(IUserDialogs userDialogs, IDatabase databaseService)
        {
            this.databaseService = databaseService;
            this.userdialogs = userDialogs;
            ShowNext = false;
            // The stored language is read, but the screen list below does not use it.
            string language = databaseService.ReadDBValue("AppLanguage");

            // The screens are the same for every stored language, as in the first-launch intro.
            IntroScreens = new ObservableCollection<IntroScreen>
            {
                new IntroScreen(){ImageUrl="startscreen1.png"},
                new IntroScreen(){ImageUrl="startscreen2.png"},
                new IntroScreen(){ImageUrl="startscreen3.png"},
                new IntroScreen(){ImageUrl="startscreen4.png"},
                new IntroScreen(){ImageUrl="startscreen5.png"},
                new IntroScreen(){ImageUrl="startscreen6.png"},
            };
        }
    }
}
