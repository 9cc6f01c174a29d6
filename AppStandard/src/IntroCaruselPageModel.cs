/*
 * Supplies the intro carousel with six start-screen images in a fixed order and leads to the start
 * screen by calling App.SetupTabPages(0).
 */
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using AppStandard.Interfaces;
using AppStandard.Model;
using FreshMvvm;
using Xamarin.Forms;

namespace AppStandard
{
    public class IntroCaruselPageModel : FreshBasePageModel
    {
        private readonly IDatabase databaseService;
        private readonly IUserDialogs userdialogs;

        /// <summary>
        /// These are plain auto-properties without change notification, so values assigned after
        /// binding are not pushed to the view.
        /// </summary>
        public ObservableCollection<IntroScreen> IntroScreens { get; set; }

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
            App.SetupTabPages(0);
        }

        public IntroCaruselPageModel(IUserDialogs userDialogs, IDatabase databaseService)
        {
            this.databaseService = databaseService;
            this.userdialogs = userDialogs;
            ShowNext = false;
            string language = databaseService.ReadDBValue("AppLanguage");


            // The carousel shows the screens in this order, from startscreen1.png to
            // startscreen6.png.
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
