/*
 * Sets up the application as a whole: it registers services in the FreshMvvm container, decides
 * between an intro carousel and the main tab bar, and keeps app-wide state in static fields that
 * any page model can read or change. The constructor must run SetupIoC and the translation setup
 * before it resolves the database or builds any tab title. Deep links reach the video page through
 * a MessagingCenter message, not through direct navigation.
 */
using System;

using Xamarin.Forms;
using AppStandard.Interfaces;
using AppStandard.Services;
using FreshMvvm;
using Acr.UserDialogs;
using AppStandard.Model;
using System.Net.Http;
using AppStandard.Model.RestAPI;
using System.Collections.Generic;
using Plugin.NetStandardStorage.Abstractions.Interfaces;
using Plugin.NetStandardStorage.Abstractions.Types;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Push;

namespace AppStandard
{
    public partial class App : Xamarin.Forms.Application
    {
        /// <summary>
        /// NotSet is 0, so the static Language field holds NotSet until something assigns it.
        /// </summary>
        public enum LanguageType
        {
            NotSet = 0,
            German = 1,
            EnglishUS = 2
        }

        public static LanguageType Language;
        /// <summary>
        /// These three start at 0, and nothing in this class changes them.
        /// </summary>
        public static double DisplayScreenWidth = 0;
        public static double DisplayScreenHeight = 0;
        public static double DisplayScaleFactor = 0;
        public static byte[] CroppedImage;
        public static PCTemplate CurrentTemplate = new PCTemplate();
        /// <summary>
        /// These two dictionaries start empty and are shared by the whole app for as long as it
        /// runs.
        /// </summary>
        public static Dictionary<string, string> ImageHashcodeMappingDict = new Dictionary<string, string>();
        public static Dictionary<string, string> ImageHashcodeReverseMappingDict = new Dictionary<string, string>();
        public static AppStandard.Model.ShoppingCartItem NewShoppingCartItem = null;
        public static List<AppStandard.Model.ShoppingCartItem> ShoppingCartList = new List<AppStandard.Model.ShoppingCartItem>();
        public static DraftItem AutomaticSelectedDraftItemAfterDuplication = null;
        public static bool PayPalPurchaseSuccess = false;
        public static bool CustomStamp = false;
        public static bool PostcardTextMaxHeightTimerActive = false;
        public static bool CurrentTemplateSavedAsDraft = true;
        public static IGallavoService GallavoService { get; set; }

        public static Model.RestAPI.RestUser.REST_User LoginUser { get; set; }

        public static string LoginUserPwd { get; set; }
        public static string PayPalAccessToken { get; set; }
        public static string VoucherCode { get; set; }
        public static string PTS_OrderID { get; set; }
        public static string PTS_InvoiceNr { get; set; }
        public static ShoppingCartPageModel ShoppingCartPageModel { get; set; }


        public App()
        {
            InitializeComponent();
            VoucherCode = string.Empty;
            // This must come before the Resolve<IDatabase> call below, which would fail if nothing
            // were registered.
            SetupIoC();
            // Translation tables are filled here so that SetupTabPages can translate its tab
            // titles.
            TranslationTables.InitStaticValues();
            Analytics.TrackEvent("App started at " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            App.LoginUser = null;

            try
            {
                IDatabase Database = FreshIOC.Container.Resolve<IDatabase>();
                string introAlreadyShowed = Database.ReadDBValue("IntroAlreadyShowed").Trim();

                // An empty stored value means the intro has never been shown. Writing "TRUE" sends
                // every later launch straight to the tabs, unless
                // Definitions.AlwaysShowIntroduction forces the intro every time.
                if (introAlreadyShowed == string.Empty || Definitions.AlwaysShowIntroduction)
                {
                    Database.UpdateDBValue("IntroAlreadyShowed", "TRUE");
                    Application.Current.MainPage = new FreshNavigationContainer(FreshPageModelResolver.ResolvePageModel<IntroCaruselPageModel>(), "Intro");
                }
                else
                {
                    SetupTabPages(0);
                }
            }
            catch (Exception ex)
            {
                // The error is reported to Crashes, and MainPage is left at whatever it was
                // before.
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Builds a new tab container that replaces MainPage on every call. The tab indices are 0
        /// Start, 1 drafts, 2 shopping cart and 3 settings, so SetupTabPages(2) opens the cart.
        /// </summary>
        public static void SetupTabPages(int tabpage)
        {
            FreshTabbedNavigationContainer navigationContainer = new FreshTabbedNavigationContainer();
            
            navigationContainer.BarTextColor = Color.FromHex("#003264");
            navigationContainer.BarBackgroundColor = Color.White;   

            // define tabs
            navigationContainer.AddTab<StartPageModel>(TranslationTables.Translate("StartPageTabTitle"), "postcard.png");
            navigationContainer.AddTab<DraftListPageModel>(TranslationTables.Translate("DraftListTabPageTitle"), "create.png");
            navigationContainer.AddTab<ShoppingCartPageModel>(TranslationTables.Translate("ShoppingCartTabPageTitle"), "shopping_basket.png");
            navigationContainer.AddTab<SettingsPageModel>(TranslationTables.Translate("SettingsTabPageTitle"), "settings.png");

            // MainPage has to be assigned before SetPageIndex runs, because SetPageIndex reads it
            // back.
            Application.Current.MainPage = navigationContainer;

            App.SetPageIndex(tabpage);
        }

        public static void SetPageIndex(int index)
        {
            // This works only while MainPage is the tabbed container and index is between 0 and 3.
            // Otherwise the cast yields null or the Children lookup throws.
            FreshTabbedNavigationContainer navigationContainer = Application.Current.MainPage as FreshTabbedNavigationContainer;
            navigationContainer.CurrentPage = navigationContainer.Children[index];
        }

        private static void SetupIoC()
        {
            // Each service except the dialogs is a singleton created by the container. Dialogs use
            // the one existing UserDialogs.Instance.
            FreshIOC.Container.Register<IDatabase, RealmDatabaseService>().AsSingleton();
            FreshIOC.Container.Register<IUserDialogs>(UserDialogs.Instance);
            FreshIOC.Container.Register<ILocalFileSystem, LocalFileSystem>().AsSingleton();
            FreshIOC.Container.Register<IRestService, RESTServiceClient>().AsSingleton();
            FreshIOC.Container.Register<IVideoUploadService, VideoUploadService>().AsSingleton();
        }
   
        protected override void OnStart()
        {
            // Handle when your app starts

            AppCenter.LogLevel = LogLevel.Verbose;

            // Joins the per-platform identifiers into a single "ios=…;uwp=…;android=…" string and
            // enables Analytics, Crashes and Push in one call.
            AppCenter.Start("ios=" + Definitions.iosAppCenterId + ";" +
                "uwp=" + "{Your UWP App secret here};" +
                "android=" + Definitions.androidAppCenterId, typeof(Analytics), typeof(Crashes), typeof(Push));
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes


        }

        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            // Passes the whole absolute URI along as the video address.
            App.ShowVideoPage(uri.AbsoluteUri);

            base.OnAppLinkRequestReceived(uri);
        }

        /// <summary>
        /// Broadcasts "ShowDeepLinkVideo" with the URL to whichever subscribers are listening. It
        /// returns true whenever sending does not throw, even if no page receives the message.
        /// </summary>
        public static bool ShowVideoPage(string videoURL)
        {
            try
            {
                VideoPageModel videoPage = new VideoPageModel();
                MessagingCenter.Send<Application, string>(Application.Current, "ShowDeepLinkVideo", videoURL);
                return true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return false;
            }
        }
    }
}
