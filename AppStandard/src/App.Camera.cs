using AppStandard.Styles;
using Xamarin.Forms;

namespace AppStandard
{
    /// <summary>
    /// Settings and state of the camera screens (CameraFotoPage, CustomControl.CameraPage and its
    /// platform renderer).
    /// </summary>
    public partial class App
    {
        public static int TimeSeconds = 5;
        public static double MotionSliderValue = 1150;
        public static bool MLHandDetectionEnabled;
        public static bool ShareEnabled;
        public static string CurrentSharePhotoPath_iOS = string.Empty;
        public static string CurrentSharePhotoPath_Android = string.Empty;
        public static int CurrentFotoCountInAppPurchase;
        public static int MaxFotoInAppPurchase = 10;
        public static bool FirstAppStartOpenCameraCheck;
        public static string TakeFotoInfoText = "Foto wird aufgenommen";
        public static string NoMoveInfoText = "Bitte nicht bewegen";

        /// <summary>
        /// The navigation page that shows the current page: MainPage, or the selected tab.
        /// </summary>
        public static NavigationPage freshNavigationContainer
        {
            get { return Current.MainPage as NavigationPage ?? (Current.MainPage as TabbedPage)?.CurrentPage as NavigationPage; }
        }

        static TAppTheme appTheme = TAppTheme.Light;
        static ResourceDictionary themeResources;

        /// <summary>
        /// Theme of the camera screens. Reading or setting it merges the theme's dictionary
        /// (TitleBackgroundColor, TitleTextColor) into the app resources.
        /// </summary>
        public static TAppTheme AppTheme
        {
            get
            {
                ApplyTheme();
                return appTheme;
            }
            set
            {
                appTheme = value;
                ApplyTheme();
            }
        }

        static void ApplyTheme()
        {
            ResourceDictionary resources = Current?.Resources;
            if (resources == null || (resources.MergedDictionaries.Contains(themeResources) && themeResources is LightTheme == (appTheme == TAppTheme.Light)))
            {
                return;
            }
            resources.MergedDictionaries.Remove(themeResources);
            themeResources = appTheme == TAppTheme.Light ? (ResourceDictionary)new LightTheme() : new DarkTheme();
            resources.MergedDictionaries.Add(themeResources);
        }
    }
}
