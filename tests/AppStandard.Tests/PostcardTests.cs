/*
 * Tests making a postcard, the cart and the drafts in two ways. Most drive the app through the
 * phone's text commands (show, tap, type, pick, toggle, back and menu entries by name) and find
 * each element by a piece of its screen line. The last three call the preview generator and the
 * cart model directly on the UI thread. Photos are written as JPEGs into the picture folder the
 * gallery lists. Preview images are read back from the path after "canvas: " and sampled in card
 * millimetres by Any, with Near and Dark as the colour tests. MakeCardInCart, MakePhoto and Tap
 * are also used by the account and checkout tests.
 */
using System;
using System.IO;
using System.Linq;
using Acr.UserDialogs;
using AppStandard.Helper;
using AppStandard.Host;
using AppStandard.Model;
using AppStandard.Services;
using SkiaSharp;
using Xunit;

namespace AppStandard.Tests
{
    // Issue: make a postcard (templates, photos, text, address, preview), the cart and the drafts.
    public class PostcardTests
    {
        /// <summary>
        /// Writes an 800x600 JPEG of one colour with a white disc in the middle into the phone's
        /// picture folder (gallery and camera) and returns its file name.
        /// </summary>
        public static string MakePhoto(Phone phone, string name, SKColor color)
        {
            // The APPSTANDARD_PICTURES variable, when set, replaces the Pictures folder inside the
            // phone's data folder.
            var folder = Environment.GetEnvironmentVariable("APPSTANDARD_PICTURES") ?? Path.Combine(phone.DataFolder, "Pictures");
            Directory.CreateDirectory(folder);
            using (var bitmap = new SKBitmap(800, 600))
            using (var canvas = new SKCanvas(bitmap))
            using (var paint = new SKPaint { Color = SKColors.White })
            {
                canvas.Clear(color);
                // A white disc of radius 150 px centred in the 800x600 picture, so each photo has
                // more than one colour.
                canvas.DrawCircle(400, 300, 150, paint);
                Save(bitmap, Path.Combine(folder, name));
            }
            return name;
        }

        /// <summary>Taps the first element whose line contains the text; returns what is shown.</summary>
        public static string Tap(Phone phone, string text)
        {
            phone.Run("show");
            return phone.Run("tap " + phone.Number(text));
        }

        /// <summary>
        /// From a freshly started phone (intro or any tab): makes a template-1001 card ("1er Foto")
        /// with a new gallery photo, a greeting text and a typed address in Germany, previews it and
        /// puts it in the cart. Returns the cart screen.
        /// </summary>
        public static string MakeCardInCart(Phone phone, string receiver = "Erika Muster", string text = "Liebe Grüße aus Berlin!")
        {
            // A GUID in the name makes each call write a new photo file, so several cards on one
            // phone never pick the same name.
            var photo = MakePhoto(phone, "cart-" + Guid.NewGuid().ToString("N") + ".jpg", SKColors.DarkRed);
            return MakeCard(phone, "1er Foto", new[] { photo }, text, receiver, true);
        }

        /// <summary>
        /// From any page: opens the template from the Start tab, fills its boxes from the gallery,
        /// types text and address and opens the preview; then, with toCart, puts the card in the
        /// cart. Returns the last screen.
        /// </summary>
        static string MakeCard(Phone phone, string template, string[] photos, string text, string receiver, bool toCart)
        {
            if (phone.Run("show").Contains("[IntroCaruselPage]"))
            {
                phone.Run("tap " + phone.Number("ÜBERSPRINGEN"));
            }
            // Starting from the POSTKARTE tab makes this work from whichever tab is open.
            Tap(phone, "tab: POSTKARTE");
            Tap(phone, "Neue Foto Postkarte");
            Tap(phone, template);
            foreach (var photo in photos)
            {
                // Each Pick taps the first box still showing ImageBoxEmpty.png, so the photos fill
                // the boxes in screen order.
                Pick(phone, "ImageBoxEmpty.png", photo);
            }
            Tap(phone, "toolbar: done.png");
            phone.Run("type " + phone.Number("editor:") + " " + text);
            Tap(phone, "toolbar: done.png");
            TypeAddress(phone, receiver, "Hauptstr. 1", "10115", "Berlin");
            // The last done opens the preview, asserted before the card goes to the cart.
            var screen = Tap(phone, "toolbar: done.png");
            Assert.Contains("[PreviewPage]", screen);
            if (toCart)
            {
                screen = Tap(phone, "toolbar: done.png");
                // Every alert after adding to the cart is answered until the cart shows.
                while (screen.Contains("-- any line answers"))
                {
                    screen = phone.Run("ok");
                }
                Assert.Contains("[ShoppingCartPage]", screen);
            }
            return screen;
        }

        /// <summary>Taps a photo box and fills it from the gallery (photo) or the camera (null).</summary>
        static string Pick(Phone phone, string box, string photo)
        {
            Tap(phone, box);
            if (photo == null)
            {
                // Without a photo the camera entry of the menu is chosen instead of the gallery.
                return phone.Run("Kamera");
            }
            phone.Run("Fotos");
            return phone.Run(photo);
        }

        /// <summary>Types the address fields on the address page; an empty value is left as it is.</summary>
        static string TypeAddress(Phone phone, string name, string street, string postalCode, string city)
        {
            var screen = phone.Run("show");
            var values = new[] { name, street, postalCode, city };
            var fields = new[] { "(Name)", "(Straße)", "(PLZ)", "(Stadt)" };
            for (var i = 0; i < 4; i++)
            {
                // An empty value skips the field, so a test can leave an entry as it is, for
                // example the street in the refused address.
                if (values[i] != "")
                {
                    screen = phone.Run("type " + phone.Number(fields[i]) + " " + values[i]);
                }
            }
            return screen;
        }

        /// <summary>Shows the screen until the test holds (the app's timers run meanwhile), at most 10 s.</summary>
        static string WaitFor(Phone phone, Func<string, bool> test)
        {
            // Each "show" lets the app run, so the loop polls until the test holds or 10 s have
            // passed, and returns the last screen either way.
            var until = DateTime.UtcNow.AddSeconds(10);
            var screen = phone.Run("show");
            while (!test(screen) && DateTime.UtcNow < until)
            {
                screen = phone.Run("show");
            }
            return screen;
        }

        static int Count(string screen, string text)
        {
            // Counts lines, not occurrences: a line holding the text twice counts once.
            return screen.Split('\n').Count(line => line.Contains(text));
        }

        static void Save(SKBitmap bitmap, string path)
        {
            using (var image = SKImage.FromBitmap(bitmap))
            using (var data = image.Encode(SKEncodedImageFormat.Jpeg, 90))
            using (var file = File.Create(path))
            {
                data.SaveTo(file);
            }
        }

        /// <summary>The preview PNG printed on the screen ("canvas: PATH").</summary>
        static SKBitmap Canvas(string screen)
        {
            // The last line with "canvas: " is the newest preview, and the path after the marker
            // is decoded. A screen without such a line throws.
            var path = screen.Split('\n').Last(l => l.Contains("canvas: ")).Split(new[] { "canvas: " }, StringSplitOptions.None)[1].Trim();
            return SKBitmap.Decode(path);
        }

        /// <summary>
        /// True if some pixel of the card area x0..x1, y0..y1 (mm from the card's top left) passes
        /// the test. The preview shows the card turned a quarter clockwise, filling its width.
        /// </summary>
        static bool Any(SKBitmap preview, double x0, double y0, double x1, double y1, Func<SKColor, bool> test)
        {
            // Pixels per millimetre: the preview's width spans the card's 105 mm height, because
            // the card is turned. Card point (x, y) maps to column (105 − y) · scale and row x ·
            // scale. The top left (0, 0) therefore lands at column Width, clamped to Width − 1, on
            // row 0: the preview's top right. The area is walked in 0.1 mm steps, both ends
            // included.
            double scale = preview.Width / 105.0;
            for (var x = x0; x <= x1; x += 0.1)
            {
                for (var y = y0; y <= y1; y += 0.1)
                {
                    if (test(preview.GetPixel((int)Math.Min(preview.Width - 1, (105 - y) * scale), (int)(x * scale))))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        static bool Near(SKColor a, SKColor b)
        {
            // The summed difference of the three channels must stay under 60. A JPEG red of (250,
            // 5, 3) is 5 + 5 + 3 = 13 away from pure red, so it is near.
            return Math.Abs(a.Red - b.Red) + Math.Abs(a.Green - b.Green) + Math.Abs(a.Blue - b.Blue) < 60;
        }

        static bool Dark(SKColor c)
        {
            // For example, grey (60, 60, 60) sums to 180 and counts as dark.
            return c.Red + c.Green + c.Blue < 200;
        }

        [Fact]
        public void EachTemplateTakesPhotosFromGalleryAndCameraAndOneIsCropped()
        {
            // An app folder with "_" in its path, as on many phones (the crop must still find the photo).
            using (var phone = TestFolders.StartPhone(dataFolder: Path.Combine(TestFolders.NewDataFolder(), "app_data")))
            {
                var photos = new[] { MakePhoto(phone, "a.jpg", SKColors.Red), MakePhoto(phone, "b.jpg", SKColors.Blue) };
                Tap(phone, "ÜBERSPRINGEN");
                Tap(phone, "Neue Foto Postkarte");
                // Each entry is "button text|template page letter|number of boxes".
                foreach (var template in new[] { "1er Foto|A|1", "3er Panorama|B|3", "3er Klassik|C|3", "4er Collage|D|4", "6er Collage|E|6" })
                {
                    var parts = template.Split('|');
                    var screen = Tap(phone, parts[0]);
                    Assert.Contains("[Template" + parts[1] + "Page]", screen);
                    Assert.Equal(int.Parse(parts[2]), Count(screen, "ImageBoxEmpty.png"));
                    for (var box = 0; box < int.Parse(parts[2]); box++)
                    {
                        // Panorama: with one box filled and the next still empty, done is refused.
                        if (box == 1 && parts[1] == "B")
                        {
                            // A box left empty: done is refused.
                            Assert.Contains("Bitte befülle erst alle Bildboxen", Tap(phone, "toolbar: done.png"));
                            phone.Run("ok");
                        }
                        // Even boxes come from the gallery, odd boxes from the camera. Box 0 gets
                        // a.jpg, box 2 b.jpg, box 4 a.jpg again (box / 2 % 2).
                        screen = Pick(phone, "ImageBoxEmpty.png", box % 2 == 0 ? photos[box / 2 % 2] : null);
                    }
                    Assert.Equal(0, Count(screen, "ImageBoxEmpty.png"));
                    // Every filled box shows a path in the app's Documents folder instead of the
                    // gallery path.
                    Assert.Equal(int.Parse(parts[2]), Count(screen, Path.Combine(phone.DataFolder, "Documents")));
                    if (parts[1] == "B")
                    {
                        // Crop the first panorama box to its shape: the cropped copy is named <guid>_<original>.
                        var original = Path.GetFileName(screen.Split('\n').First(l => l.Contains("Documents")).Split(' ')[2]);
                        Tap(phone, "Documents");
                        screen = phone.Run("Foto bearbeiten");
                        var cropped = screen.Split('\n').First(l => l.Contains("_" + original)).Split(' ')[2];
                        using (var bitmap = SKBitmap.Decode(cropped))
                        {
                            // The cropped picture's width-to-height ratio must be 148 / 33.5 ≈
                            // 4.42, within 5 % either way: about 4.20 to 4.64.
                            Assert.InRange(1.0 * bitmap.Width / bitmap.Height, 148 / 33.5 * 0.95, 148 / 33.5 * 1.05);
                        }
                    }
                    Assert.Contains("[TextPage]", Tap(phone, "toolbar: done.png"));
                    phone.Run("back");
                    // Back from the text page and the template returns to the template list for
                    // the next template.
                    Assert.Contains("[TemplateListPage]", phone.Run("back"));
                }
            }
        }

        [Fact]
        public void TextAndFontAreKeptAndTooLongTextIsWarnedAbout()
        {
            using (var phone = TestFolders.StartPhone())
            {
                var photo = MakePhoto(phone, "a.jpg", SKColors.Green);
                Tap(phone, "ÜBERSPRINGEN");
                Tap(phone, "Neue Foto Postkarte");
                Tap(phone, "3er Panorama");
                foreach (var i in Enumerable.Range(0, 3))
                {
                    Pick(phone, "ImageBoxEmpty.png", photo);
                }
                Tap(phone, "toolbar: done.png");
                var editor = phone.Number("editor:");
                // Forty copies of the phrase are too long for the text area. The warning can
                // follow after a delay, so it is waited for.
                phone.Run("type " + editor + " " + string.Join(" ", Enumerable.Repeat("Viele Grüße aus dem Urlaub", 40)));
                Assert.Contains("Der Grußtext ist leider zu lang!", WaitFor(phone, s => s.Contains("zu lang")));
                phone.Run("type " + editor + " Viele Grüße aus dem Urlaub");
                Assert.DoesNotContain("zu lang", WaitFor(phone, s => !s.Contains("zu lang")));
                phone.Run("pick " + phone.Number("picker:") + " 5");
                Assert.Contains("[AddressPage]", Tap(phone, "toolbar: done.png"));

                // Back to the photos and on again: the text page shows what was saved.
                phone.Run("back");
                phone.Run("back");
                var screen = Tap(phone, "toolbar: done.png");
                Assert.Contains("editor: \"Viele Grüße aus dem Urlaub\"", screen);
                Assert.Contains("picker: Lobster", screen);
                // The chosen font is stored under the current template's draft key, so reopening
                // the text page shows it.
                Assert.Equal("Lobster", phone.OnUi(() => new RealmDatabaseService().ReadDBValue("TemplateData_Draft_PostcardFont_" + App.CurrentTemplate.DraftDBKey)));
            }
        }

        [Fact]
        public void AddressIsTypedPickedFromTheAddressBookAndFromTheRecentList()
        {
            var data = TestFolders.NewDataFolder();
            // Each contact is name#street#postcode#city#country.
            File.WriteAllLines(Path.Combine(data, "contacts.txt"), new[] { "Bernd Berg#Ringstr. 9#1010#Wien#Österreich", "Carla Cruz#Rue 1#75001#Paris#Atlantis" });
            using (var phone = TestFolders.StartPhone(dataFolder: data))
            {
                var photos = new[] { MakePhoto(phone, "a.jpg", SKColors.Red), MakePhoto(phone, "b.jpg", SKColors.Blue) };
                Tap(phone, "ÜBERSPRINGEN");
                Tap(phone, "Neue Foto Postkarte");
                Tap(phone, "4er Collage");
                foreach (var i in Enumerable.Range(0, 4))
                {
                    Pick(phone, "ImageBoxEmpty.png", photos[i % 2]);
                }
                Tap(phone, "toolbar: done.png");
                phone.Run("type " + phone.Number("editor:") + " Hallo");
                var screen = Tap(phone, "toolbar: done.png");
                // Before any receiver has been used, the recent list is disabled.
                Assert.Contains("button: GEMERKTE ADRESSEN (disabled)", screen);

                // By hand, with the street missing: refused.
                TypeAddress(phone, "Dora Dorn", "", "50667", "Köln");
                Assert.Contains("Bitte füge eine Adresse ein.", Tap(phone, "toolbar: done.png"));
                phone.Run("ok");
                TypeAddress(phone, "Dora Dorn", "Am Bach 3", "50667", "Köln");
                Assert.Contains("[PreviewPage]", Tap(phone, "toolbar: done.png"));
                phone.Run("back");

                // From the address book; a country that is not in the list becomes Deutschland.
                screen = Tap(phone, "ADRESSE WÄHLEN");
                Assert.Contains("item: Bernd Berg | Ringstr. 9 | 1010 | Wien | Österreich", screen);
                Assert.Contains("picker: Deutschland", Tap(phone, "Carla Cruz"));
                Tap(phone, "ADRESSE WÄHLEN");
                screen = Tap(phone, "Bernd Berg");
                Assert.Contains("entry: \"Ringstr. 9\" (Straße)", screen);
                Assert.Contains("picker: Österreich", screen);
                Assert.Contains("[PreviewPage]", Tap(phone, "toolbar: done.png"));
                Assert.Contains("1010 Wien", phone.OnUi(() => App.CurrentTemplate.ReceiverAddress.FirstAddress.PostalCode + " " + App.CurrentTemplate.ReceiverAddress.FirstAddress.City));
                phone.Run("back");

                // The recent list keeps both receivers; delete one, pick the other.
                screen = Tap(phone, "GEMERKTE ADRESSEN");
                Assert.Contains("item: Dora Dorn | Am Bach 3 | 50667 | Köln | Deutschland", screen);
                Assert.Contains("item: Bernd Berg", screen);
                // Taps the element right after the Bernd Berg item's line, and "Löschen" answers
                // the menu it opens.
                phone.Run("tap " + (phone.Number("Bernd Berg") + 1));
                screen = phone.Run("Löschen");
                Assert.DoesNotContain("Bernd Berg", screen);
                screen = Tap(phone, "Dora Dorn");
                Assert.Contains("entry: \"Am Bach 3\" (Straße)", screen);
                Assert.Contains("picker: Deutschland", screen);
            }
        }

        [Fact]
        public void PreviewShowsThePhotosInTheLayoutAndTheBackWithTextAddressStampAndQrCode()
        {
            using (var phone = TestFolders.StartPhone())
            {
                var colors = new[] { SKColors.Red, SKColors.Blue, SKColors.Green, SKColors.Yellow };
                var photos = colors.Select((c, i) => MakePhoto(phone, "p" + i + ".jpg", c)).ToArray();
                var screen = MakeCard(phone, "4er Collage", photos, "Liebe Grüße", "Erika Muster", false);
                using (var front = Canvas(screen))
                {
                    // 4er Collage: 73 x 51.5 mm boxes with 2 mm gaps; a corner of each shows its photo.
                    foreach (var box in new[] { new[] { 3, 3.0 }, new[] { 78, 3.0 }, new[] { 3, 56.5 }, new[] { 78, 56.5 } }.Select((b, i) => new { b, color = colors[i] }))
                    {
                        Assert.True(Any(front, box.b[0], box.b[1], box.b[0] + 2, box.b[1] + 2, c => Near(c, box.color)), "box " + box.color);
                    }
                    // 73.6–74.4 mm lies inside the 73–75 mm gap between the two columns.
                    Assert.True(Any(front, 73.6, 20, 74.4, 30, c => Near(c, SKColors.White)), "gap");
                }
                screen = Tap(phone, "RÜCKSEITE");
                Assert.Contains("button: VORDERSEITE", screen);
                using (var back = Canvas(screen))
                {
                    // The back must not show the front's red photo corner, but must show dark
                    // text, a dark address, a non-white stamp field and a dark QR code, each in
                    // its own area in millimetres.
                    Assert.False(Any(back, 3, 3, 5, 5, c => Near(c, SKColors.Red)), "no photo on the back");
                    Assert.True(Any(back, 10, 13, 40, 18, Dark), "text");
                    Assert.True(Any(back, 79.5, 46, 120, 70, Dark), "address");
                    Assert.True(Any(back, 123, 10, 138, 25, c => !Near(c, SKColors.White)), "stamp field");
                    Assert.True(Any(back, 7, 71.6, 22, 86.6, Dark), "QR code");
                }
                screen = Tap(phone, "VORDERSEITE");
                using (var front = Canvas(screen))
                {
                    Assert.True(Any(front, 3, 3, 5, 5, c => Near(c, SKColors.Red)));
                }
            }
        }

        [Fact]
        public void CartShowsPriceAndTotalDuplicatesDeletesAndStartsANewPostcard()
        {
            using (var phone = TestFolders.StartPhone())
            {
                var photos = new[] { MakePhoto(phone, "a.jpg", SKColors.Red), MakePhoto(phone, "b.jpg", SKColors.Blue), MakePhoto(phone, "c.jpg", SKColors.Green) };
                var screen = MakeCard(phone, "3er Klassik", photos, "Hallo", "Erika Muster", true);
                // A cart line shows the front image, the receiver and the price. The asterisked
                // label is the total.
                Assert.Contains("_FrontSideImage.jpg] | Erika Muster | 1.99 €*", screen);
                Assert.Contains("label: 1.99 €*", screen);

                // Duplicate (after opening a template with fewer boxes): the copy opens with its
                // photos and text and asks for a new receiver.
                Tap(phone, "tab: POSTKARTE");
                Tap(phone, "Neue Foto Postkarte");
                Tap(phone, "1er Foto");
                phone.Run("back");
                Tap(phone, "tab: WARENKORB");
                Assert.Contains("dupliziert", Tap(phone, "button: DUPLIZIEREN"));
                screen = phone.Run("ok");
                Assert.Contains("[TemplateCPage]", screen);
                Assert.Contains("tab: ENTWÜRFE (selected)", screen);
                Assert.Equal(3, Count(screen, Path.Combine(phone.DataFolder, "Documents")));
                Assert.Contains("editor: \"Hallo\"", Tap(phone, "toolbar: done.png"));
                // The copy keeps photos and text but leaves the receiver's name empty.
                Assert.Contains("entry: \"\" (Name)", Tap(phone, "toolbar: done.png"));
                TypeAddress(phone, "Otto Ost", "Nordweg 8", "20095", "Hamburg");
                Tap(phone, "toolbar: done.png");
                screen = Tap(phone, "toolbar: done.png");
                Assert.Contains("| Otto Ost | 1.99 €*", screen);
                Assert.Contains("| Erika Muster | 1.99 €*", screen);
                // Two cards at 1.99 €: 3.98 €.
                Assert.Contains("label: 3.98 €*", screen);

                // Deletes the first card in the cart; only Otto Ost's 1.99 € card stays.
                Tap(phone, "button: LÖSCHEN");
                screen = phone.Run("Löschen");
                Assert.DoesNotContain("Erika Muster", screen);
                Assert.Contains("label: 1.99 €*", screen);
                Assert.Contains("[StartPage]", Tap(phone, "WEITERE POSTKARTE"));
            }
        }

        [Fact]
        public void DraftIsListedReopenedWithPhotosTextAndAddressAndDeleted()
        {
            using (var phone = TestFolders.StartPhone())
            {
                var photos = new[] { MakePhoto(phone, "a.jpg", SKColors.Red), MakePhoto(phone, "b.jpg", SKColors.Blue), MakePhoto(phone, "c.jpg", SKColors.Green) };
                MakeCard(phone, "3er Panorama", photos, "Bis bald", "Erika Muster", true);
                var screen = Tap(phone, "tab: ENTWÜRFE");
                Assert.Contains("_FrontSideImage.jpg] | Erika Muster |", screen);
                // A draft in the cart cannot be deleted; out of the cart it can.
                Assert.Contains("kann nicht gelöscht werden", phone.Run("tap " + (phone.Number("Erika Muster") + 1)));
                phone.Run("ok");
                Tap(phone, "tab: WARENKORB");
                Tap(phone, "button: LÖSCHEN");
                phone.Run("Löschen");

                Tap(phone, "tab: ENTWÜRFE");
                screen = Tap(phone, "Erika Muster");
                Assert.Contains("[TemplateBPage]", screen);
                // The third space-separated field of each Documents line is the photo's path.
                var files = screen.Split('\n').Where(l => l.Contains("Documents")).Select(l => l.Split(' ')[2]).ToList();
                Assert.Equal(3, files.Count);
                Assert.All(files, f => Assert.True(File.Exists(f)));
                Assert.Contains("editor: \"Bis bald\"", Tap(phone, "toolbar: done.png"));
                Assert.Contains("entry: \"Erika Muster\" (Name)", Tap(phone, "toolbar: done.png"));
                phone.Run("back");
                phone.Run("back");
                Assert.Contains("[DraftListPage]", phone.Run("back"));

                Assert.Contains("Wirklich den Entwurf", phone.Run("tap " + (phone.Number("Erika Muster") + 1)));
                screen = phone.Run("Löschen");
                Assert.Contains("Du hast noch keine Foto Postkarte gestaltet.", screen);
                // Deleting the draft also removes its photo copies and rendered side images.
                Assert.All(files, f => Assert.False(File.Exists(f)));
                Assert.Empty(Directory.GetFiles(Path.Combine(phone.DataFolder, "Documents"), "*SideImage.jpg"));
            }
        }

        [Fact]
        public void LayoutBoundsBecomePixelRectanglesCroppedPhotosAreStretchedOthersCentreCropped()
        {
            using (var phone = TestFolders.StartPhone())
            {
                // A photo with a black band over its top fifth: centre-cropping into a wide box
                // drops the band, stretching a cropped copy ("<guid>_<name>") keeps it.
                var folder = Path.Combine(phone.DataFolder, "Pictures");
                var colors = new[] { SKColors.Red, SKColors.Blue, SKColors.Green, SKColors.Yellow, SKColors.Magenta, SKColors.Cyan };
                var files = colors.Select((color, i) =>
                {
                    using (var bitmap = new SKBitmap(800, 600))
                    using (var canvas = new SKCanvas(bitmap))
                    using (var paint = new SKPaint { Color = SKColors.Black })
                    {
                        canvas.Clear(color);
                        canvas.DrawRect(0, 0, 800, 120, paint);
                        // Only photo 0 has "_" in its name, like a cropped copy, so it is
                        // stretched and keeps its black band. The others are centre-cropped.
                        var path = Path.Combine(folder, (i == 0 ? "crop_" : "") + i + ".jpg");
                        Save(bitmap, path);
                        return path;
                    }
                }).ToArray();
                phone.OnUi(() =>
                {
                    foreach (var layout in Definitions.LayoutBoundsList)
                    {
                        // Only boxes without a fixed image take photos. Each gets the key
                        // "box<i>", which maps to photo i.
                        var boxes = layout.LayoutBoundsSingleObjects.Where(b => b.FixedImageFile == null).Select((b, i) => new LayoutBoundsSingleObject
                        {
                            ImageName = b.ImageName, ImageHashCode = "box" + i, Left = b.Left, Top = b.Top, Width = b.Width, Height = b.Height
                        }).ToList();
                        App.CurrentTemplate = new PCTemplate
                        {
                            LayoutBoundsInfo = new LayoutBoundsInfo { LayoutBoundsSingleObjects = boxes },
                            ImageIDPathDict = boxes.Select((b, i) => new { b.ImageHashCode, path = files[i] }).ToDictionary(x => x.ImageHashCode, x => x.path)
                        };
                        using (var card = PreviewGenerator.RenderPCFrontSide(Definitions.pcWidthMM, Definitions.pcHeightMM))
                        {
                            // The card is rendered at 1748 x 1240 pixels.
                            Assert.Equal(1748, card.Width);
                            Assert.Equal(1240, card.Height);
                            for (var i = 0; i < boxes.Count; i++)
                            {
                                // Pixel rectangle of an AbsoluteLayout proportional box: x = L * (1 - W) * width.
                                var b = boxes[i];
                                // For example, Left 1 and Width 0.5 on 1748 px give x0 = 1 · 0.5 ·
                                // 1748 = 874 and x1 = 874 + 874 − 1 = 1747.
                                int x0 = (int)(b.Left * (1 - b.Width) * card.Width), y0 = (int)(b.Top * (1 - b.Height) * card.Height);
                                int x1 = (int)(x0 + b.Width * card.Width) - 1, y1 = (int)(y0 + b.Height * card.Height) - 1;
                                if (i == 0)
                                {
                                    // Box 0 is stretched, so its top left still shows the black
                                    // band.
                                    Assert.True(Near(card.GetPixel(x0 + 2, y0 + 2), SKColors.Black), layout.TemplateNr + " stretched");
                                }
                                else if (layout.TemplateNr == "1002")
                                {
                                    // Only template 1002 checks that centre-cropping dropped the
                                    // band from the top left.
                                    Assert.True(Near(card.GetPixel(x0 + 2, y0 + 2), colors[i]), layout.TemplateNr + " centre-cropped");
                                }
                                // Two pixels inside the bottom right every box shows its photo,
                                // and 4 px beyond the right and bottom edges the card is white
                                // when that point is still on the card.
                                Assert.True(Near(card.GetPixel(x1 - 2, y1 - 2), colors[i]), layout.TemplateNr + " box " + i);
                                if (x1 + 4 < card.Width)
                                {
                                    Assert.Equal(SKColors.White, card.GetPixel(x1 + 4, (y0 + y1) / 2));
                                }
                                if (y1 + 4 < card.Height)
                                {
                                    Assert.Equal(SKColors.White, card.GetPixel((x0 + x1) / 2, y1 + 4));
                                }
                            }
                        }
                    }
                });
            }
        }

        [Fact]
        public void TextIsWrappedToTheTextAreaAndItsHeightGrowsByLine()
        {
            using (var phone = TestFolders.StartPhone())
            {
                phone.OnUi(() =>
                {
                    // One line per paragraph: 8 mm + n * 14 pt; ten lines fit in 60 mm, eleven do not.
                    Assert.Equal(12, PreviewGenerator.GetTextHeight("a", "Lobster", Definitions.pcWidthMM));
                    Assert.True(PreviewGenerator.GetTextHeight(string.Join("\n", Enumerable.Repeat("a", 10)), "", Definitions.pcWidthMM) <= Definitions.pcMaxTextHeightMM);
                    Assert.True(PreviewGenerator.GetTextHeight(string.Join("\n", Enumerable.Repeat("a", 11)), "", Definitions.pcWidthMM) > Definitions.pcMaxTextHeightMM);

                    using (var paint = new SKPaint { TextSize = 49 })
                    {
                        // Text of only spaces and line breaks gives no lines at all.
                        Assert.Empty(PreviewGenerator.SplitLines(" \n ", paint, 689));
                        var text = string.Join(" ", Enumerable.Range(1, 60).Select(i => "Wort" + i)) + "\nEnde";
                        var lines = PreviewGenerator.SplitLines(text, paint, 689);
                        Assert.True(lines.Length > 5);
                        // Every line, without its trailing spaces, fits in 689 px.
                        Assert.All(lines, l => Assert.True(paint.MeasureText(l.TrimEnd()) <= 689, l));
                        Assert.Equal("Ende", lines.Last().Trim());
                        // All words stay in their order. The line break keeps "Ende" on a line of
                        // its own at the end.
                        Assert.Equal(text.Replace("\n", " ").Split(' '), string.Join(" ", lines.Select(l => l.Trim())).Split(' '));
                    }
                });
            }
        }

        [Fact]
        public void CartTotalsAddVideoExtrasAndTakeTheVatOut()
        {
            using (var phone = TestFolders.StartPhone())
            {
                phone.OnUi(() =>
                {
                    var cart = new ShoppingCartPageModel(new RealmDatabaseService(), UserDialogs.Instance);
                    cart.ShoppingCartList.Add(new ShoppingCartItem { ID = "1", ItemSumEuroValue = 1.99 });
                    cart.ShoppingCartList.Add(new ShoppingCartItem { ID = "2", ItemSumEuroValue = 1.99, ExtraSumEuroValue = -1 });
                    cart.CalcPrice();
                    // A negative extra adds nothing: 1.99 + 1.99 = 3.98. 3.98 / 1.19 = 3.345 gives
                    // 3.34 net and 0.64 tax.
                    Assert.Equal(new[] { "3.98 €*", "0.64 €", "3.34 €" }, new[] { cart.SumEuro, cart.TaxEuro, cart.AllItemsEuro });

                    cart.ShoppingCartList.Add(new ShoppingCartItem { ID = "3", ItemSumEuroValue = 1.99, ExtraSumEuroValue = 0.99 });
                    cart.CalcPrice();
                    // The video extra is added: 3.98 + 1.99 + 0.99 = 6.96. 6.96 / 1.19 = 5.849
                    // gives 5.85 net and 1.11 tax.
                    Assert.Equal(new[] { "6.96 €*", "1.11 €", "5.85 €" }, new[] { cart.SumEuro, cart.TaxEuro, cart.AllItemsEuro });
                });
            }
        }
    }
}
