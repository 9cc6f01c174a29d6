namespace AppStandard.Model
{
    /// <summary>
    /// One picture of the introduction carousel.
    /// </summary>
    public class IntroScreen
    {
        public string ImageUrl { get; set; }
    }
}
