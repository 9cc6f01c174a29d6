using System.Collections.Generic;

namespace AppStandard.Model
{
    /// <summary>
    /// Fixed values of the app: card size and resolution, prices, VAT, image names, the ids sent to
    /// the order server, and the template layouts. The server addresses are settable, so that the
    /// start can point them at the server it uses.
    /// </summary>
    public static class Definitions
    {
        // Server addresses (set by the start)
        /// <summary>Base address of the order server's user API (RESTServiceClient).</summary>
        public static string RestBaseUrl { get; set; } = "https://pts.example/rest/";
        /// <summary>Prefix of an uploaded video's address; the video id is appended.</summary>
        public static string VideoUploadServer { get; set; } = "https://pcbackend.example/files/";
        /// <summary>App landing page, without a trailing "/"; "/?" + video id is appended.</summary>
        public static string AppLandingPageUrl { get; set; } = "https://pcbackend.example/app";
        /// <summary>Video played when a scanned address carries no video id.</summary>
        public static string DefaultVideoUrl { get; set; } = "https://pcbackend.example/files/default.mp4";
        /// <summary>Content of the sample QR code drawn on the preview.</summary>
        public static string DummyQRCodeURL { get; set; } = "https://pcbackend.example/app/?preview";
        public static string TestEMailAddress { get; set; } = "test@appstandard.example";

        public static readonly bool AlwaysShowIntroduction = false;
        public const string iosAppCenterId = "00000000-0000-0000-0000-000000000000";
        public const string androidAppCenterId = "00000000-0000-0000-0000-000000000000";

        // Prices (gross, euros), VAT rate (percent) and video storage (months)
        public const double PostcardPriceBrutto = 1.99;
        public const double VideoPriceBrutto = 0.99;
        public const int MwStValue = 19;
        public const int VideoStoragePeriod = 12;

        // Card: 148 x 105 mm at 300 dpi; the message may be at most this tall (GetTextHeight, mm)
        public const int pcWidthMM = 148;
        public const int pcHeightMM = 105;
        public const int dpi = 300;
        public const int pcMaxTextHeightMM = 60;
        public const string BacksideLineText = "Foto-Postkarte";

        // Image names
        public const string Foto_Dummy_Image = "ImageBoxEmpty.png";
        public const string Placeholder_VideoEmptyIcon_Image = "VideoEmptyIcon.png";
        public const string Placeholder_VideoIcon_Image = "VideoIcon.png";
        public const string TemplateLogo = "postcard.png";
        public const string DraftLogo1 = "postcard_layout_01.png";
        public const string DraftLogo2 = "postcard_layout_02.png";
        public const string DraftLogo3 = "postcard_layout_03.png";
        public const string DraftLogo4 = "postcard_layout_04.png";
        public const string DraftLogo5 = "postcard_layout_05.png";
        public const string LOCAL_RESOURCE_IMAGE_NAMESPACE_PREFIX = "AppStandard.LocalResource.";

        /// <summary>Receiver countries (names as in TranslationTables.CountryList) where the app can be installed.</summary>
        public static readonly string[] CanInstallAppCountries = { "Deutschland", "Österreich", "Schweiz" };

        // Ids sent to the order server (openSession and the order XML)
        public const string CLIENT_ID = "appstandard";
        public const string CLIENT_NAME = "AppStandard";
        public const string program_version_ID = "1.0";
        public const string program_protocol_ID = "02010200";
        public const string CUSTOMER_ID = "appstandard";
        public const string CUSTOMER_NAME = "AppStandard";
        public const string OPENSESSION_KEYACCOUNT_ID = "appstandard";
        public const string OPENSESSION_KEYACCOUNT_NAME = "AppStandard";
        public const string vendor_language = "de";
        public const string vendor_country = "DEU";
        public const string program_client_ID = "appstandard";
        public const string program_name = "AppStandard";
        public const string protocol_versionID = "02010200";
        public const string vendor_customer_ID = "appstandard";
        public const string vendor_keyaccount_ID = "appstandard";
        public const string properties_inputchannel = "app";
        public const string orderTypeOrder_line_product_id = "postcard_148x105";
        public const string orderTypeOrder_line_product_name = "Foto-Postkarte";
        public const string orderTypeOrder_line_product_id_video = "video_hosting";
        public const string orderTypeOrder_line_product_name_video = "Video-Hosting";

        /// <summary>
        /// Photo boxes of the templates 1001-1005, given in mm on the card (2 mm gaps) and stored
        /// as AbsoluteLayout proportional bounds, which the template pages and the renderer both
        /// place at x = Left * (1 - Width) of the card width (likewise for y).
        /// </summary>
        public static readonly List<LayoutBoundsInfo> LayoutBoundsList = new List<LayoutBoundsInfo>
        {
            Layout("1001", Box("Image1", 0, 0, 148, 85), Fixed("FixedImage", "FixedImage1001.jpg", 0, 85, 148, 20)),
            Layout("1002", Box("Image1", 0, 0, 148, 33.5), Box("Image2", 0, 35.5, 148, 34), Box("Image3", 0, 71.5, 148, 33.5)),
            Layout("1003", Box("Image1", 0, 0, 97, 105), Box("Image2", 99, 0, 49, 51.5), Box("Image3", 99, 53.5, 49, 51.5)),
            Layout("1004", Box("Image1", 0, 0, 73, 51.5), Box("Image2", 75, 0, 73, 51.5),
                           Box("Image3", 0, 53.5, 73, 51.5), Box("Image4", 75, 53.5, 73, 51.5)),
            Layout("1005", Box("Image1", 0, 0, 48, 51.5), Box("Image2", 50, 0, 48, 51.5), Box("Image3", 100, 0, 48, 51.5),
                           Box("Image4", 0, 53.5, 48, 51.5), Box("Image5", 50, 53.5, 48, 51.5), Box("Image6", 100, 53.5, 48, 51.5)),
        };

        static LayoutBoundsInfo Layout(string templateNr, params LayoutBoundsSingleObject[] boxes)
        {
            return new LayoutBoundsInfo { TemplateNr = templateNr, LayoutBoundsSingleObjects = new List<LayoutBoundsSingleObject>(boxes) };
        }

        static LayoutBoundsSingleObject Fixed(string name, string file, double x, double y, double w, double h)
        {
            var box = Box(name, x, y, w, h);
            box.FixedImageFile = file;
            return box;
        }

        /// <summary>A box at x,y of size w,h in mm, turned into proportional bounds.</summary>
        static LayoutBoundsSingleObject Box(string name, double x, double y, double w, double h)
        {
            double pw = w / pcWidthMM, ph = h / pcHeightMM;
            return new LayoutBoundsSingleObject
            {
                ImageName = name,
                Left = (float)(pw >= 1 ? 0 : x / pcWidthMM / (1 - pw)),
                Top = (float)(ph >= 1 ? 0 : y / pcHeightMM / (1 - ph)),
                Width = (float)pw,
                Height = (float)ph
            };
        }
    }
}
