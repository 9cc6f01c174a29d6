namespace AppStandard
{
    /// <summary>
    /// Colour theme of the camera screens (Styles/LightTheme.xaml, Styles/DarkTheme.xaml).
    /// </summary>
    public enum TAppTheme
    {
        Light,
        Dark
    }
}
