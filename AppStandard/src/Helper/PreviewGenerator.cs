/*
 * Renders the two sides of a preview page as SkiaSharp bitmaps from the global
 * App.CurrentTemplate, turning millimetres into pixels as mm * dpi / 25.4. RenderPCFrontSide loads
 * template and embedded images, fixes EXIF rotation and centre-crops each one into its layout box.
 * RenderPCBackSide draws a divider with a label, wrapped user text, a stamp icon, the receiver
 * address and, when a path is given, a QR block. SplitLines wraps text for both drawing and
 * GetTextHeight. ReCreateBacksideWithNewQRCode and RemoveStamp later repaint that back side using
 * the same geometry.
 */
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using AppStandard.Interfaces;
using AppStandard.Model;
using Xamarin.Forms;
using ExifLib;

namespace AppStandard.Helper
{
    public static class PreviewGenerator
    {
        /// <summary>
        /// Pixel density used by every mm-to-pixel conversion here. It is public and writable, so
        /// changing it alters all later renders. Example at 300: 10 mm becomes (int)(10 * 300 /
        /// 25.4) = 118 px.
        /// </summary>
        public static int dpi = Definitions.dpi;
        /// <summary>
        /// Point sizes become pixels as pt * dpi * 0.351 / 25.4. At dpi 300 the 12 pt font gives
        /// (int)49.75 = 49 px and the 14 pt spacing gives 58 px.
        /// </summary>
        private const int TextFontSizePt = 12;
        private const int TextLineSpacingPt = 14;
        private const int AddressFontSizePt = 12;
        private const int AddressLineSpacingPt = 14;

        /// <summary>
        /// Sizes the bitmap from millimetres and erases it to white so undrawn areas stay white. At
        /// dpi 300, a 148 x 105 mm page becomes 1748 x 1240 px. The caller owns the result.
        /// </summary>
        private static SKBitmap InitBitmap(int pcWidthMM, int pcHeightMM)
        {
            SKBitmap bitmap = new SKBitmap(new SKImageInfo((int)(pcWidthMM * dpi / 25.4), (int)(pcHeightMM * dpi / 25.4)));
            bitmap.Erase(SKColors.White);
            return bitmap;
        }

        /// <summary>
        /// gets text height of given text with the given font width in size if it would be drawn
        /// may be approximate value
        /// </summary>
        /// <param name="text">the text</param>
        /// <param name="font">font</param>
        /// <param name="pcWidthMM">the page being drawn on</param>
        /// <returns>height of the text as mm</returns>
        public static int GetTextHeight(string text, string font, int pcWidthMM)
        {
            // Starts from a fixed 8 mm allowance in pixels, adds one line spacing per wrapped
            // line, then converts back to whole millimetres by truncating. Example at dpi 300 with
            // three lines: 94 + 3 * 58 = 268 px, and 268 * 25.4 / 300 = 22.69, returned as 22.
            int height = (int)(8 * Definitions.dpi / 25.4);
            int textLineSpacingPx = (int)(TextLineSpacingPt * dpi * 0.351 / 25.4);
            SKPaint fontPaint;
            // Same font size and typeface as the user-text paint in RenderPCBackSide, so the line
            // breaks here match the drawn ones.
            fontPaint = new SKPaint
            {
                Style = SKPaintStyle.Fill,
                Color = SKColors.Black,
                TextAlign = SKTextAlign.Left,
                TextSize = (int)(TextFontSizePt * dpi * 0.351 / 25.4),
                Typeface = GetTextFont(font),
                FilterQuality = SKFilterQuality.High,
            };
            // Same width budget as RenderPCBackSide: the page width minus 76.6 mm (the divider
            // centre) minus 13 mm. That leaves 3 mm before the divider after the 10 mm left
            // margin. Text that is blank yields no lines, so the result is just the 8 mm
            // allowance.
            foreach (var line in SplitLines(text, fontPaint, (int)(pcWidthMM * dpi / 25.4
              - 76.6 * dpi / 25.4
              - 13 * dpi / 25.4)))
                {
                    height += textLineSpacingPx;
                }
            return (int)(height * 25.4 / dpi);
        }

        /// <summary>
        /// Draws in a fixed order, so later steps paint over earlier ones: divider, white gap,
        /// rotated label, user text, stamp icon, address, and finally the QR block.
        /// App.CurrentTemplate and its ReceiverAddress.FirstAddress must be set before calling. The
        /// returned bitmap belongs to the caller.
        /// </summary>
        public static SKBitmap RenderPCBackSide(int pcWidthMM, int pcHeightMM, string QRCodePath)
        {
            SKBitmap bitmap = InitBitmap(pcWidthMM, pcHeightMM);
            SKCanvas canvas = new SKCanvas(bitmap);

            // first the dividing line on the right
            canvas.DrawLine((int)(bitmap.Width - (76 * dpi / 25.4) - 1.2 * dpi / 25.4 / 2), (int)(20 * dpi / 25.4),
                (int)(bitmap.Width - (76 * dpi / 25.4) - 1.2 * dpi / 25.4 / 2), (int)(bitmap.Height - 20 * dpi / 25.4),
                new SKPaint { StrokeWidth = (float)(1.2 * dpi / 25.4), Style = SKPaintStyle.Stroke, Color = SKColor.Parse("#333333"), StrokeCap = SKStrokeCap.Round });

            // The divider x is Width - 76 mm - half of the 1.2 mm stroke, so the stroke's right
            // edge sits 76 mm from the page edge. The label uses a 4 mm text height, not a point
            // size, and is centred on its anchor.
            SKPaint lineTextPaint = new SKPaint
            {
                Color = SKColor.Parse("#333333"),
                Style = SKPaintStyle.Fill,
                TextAlign = SKTextAlign.Center,
                TextSize = (int)(4 * dpi / 25.4),
                Typeface = GetTextFont(DependencyService.Get<ISystemHelper>().GetDefaultSystemFont()),
                FilterQuality = SKFilterQuality.High
            };
            // The label's width sets the white gap cut into the divider, which spans the vertical
            // centre ± (width / 2 + 2 mm).
            var lineTextWidth = lineTextPaint.MeasureText(Definitions.BacksideLineText);

            // now preparing for text rendering, but first paint a white rectangle to "remove" the middle part 
            // of the divider line for the text to stand out
            canvas.DrawLine((int)(bitmap.Width - (76 * dpi / 25.4) - 1.2 * dpi / 25.4 / 2), (int)(bitmap.Height / 2 - lineTextWidth / 2 - 2 * dpi / 25.4),
               (int)(bitmap.Width - (76 * dpi / 25.4) - 1.2 * dpi / 25.4 / 2), (int)(bitmap.Height / 2 + lineTextWidth / 2 + 2 * dpi / 25.4),
               new SKPaint
               {
                   StrokeWidth = (float)(1.2 * dpi / 25.4),
                   Style = SKPaintStyle.Stroke,
                   Color = SKColors.White
               });

            // The transform is scoped so everything drawn afterwards uses unrotated coordinates.
            // Translating by the height and then rotating 270 degrees maps a point (x, y) to
            // device (y, Height - x). Text drawn at (Height / 2, divider x + 1 mm) therefore lands
            // at mid-height beside the divider and reads from bottom to top.
            using (new SKAutoCanvasRestore(canvas))
            {
                canvas.Translate(0, 0 + bitmap.Height);
                canvas.RotateDegrees(270);
                // write the Line text
                canvas.DrawText(Definitions.BacksideLineText,
                                bitmap.Height / 2, (int)(bitmap.Width - (76 * dpi / 25.4) - 1.2 * dpi / 25.4 / 2 + (1.0 * dpi / 25.4)),
                                lineTextPaint);
            }

            #region Draw User Text

            // Uses the template's chosen font. If no typeface comes back, the whole user-text
            // block is skipped.
            SKTypeface textFont = GetTextFont();
            if (textFont != null)
            {
                int lineFontSizePx = (int)(TextFontSizePt * dpi * 0.351 / 25.4);
                int textLineSpacingPx = (int)(TextLineSpacingPt * dpi * 0.351 / 25.4);
                // Text starts 10 mm from the left, and the first baseline is 18 mm from the top.
                // Each line moves the baseline down by the line spacing.
                int textHorizontalGap = (int)(10 * dpi / 25.4);
                int textVerticalGap = (int)(18 * dpi / 25.4);
                SKPaint fontPaint;
                fontPaint = new SKPaint
                {
                    Style = SKPaintStyle.Fill,
                    Color = SKColors.Black,
                    TextAlign = SKTextAlign.Left,
                    TextSize = lineFontSizePx,
                    Typeface = textFont,
                    FilterQuality = SKFilterQuality.High,
                };
                using (fontPaint)
                {
                    // Must stay equal to the width in GetTextHeight, or the reported height will
                    // not match the number of drawn lines.
                    var maxWidth = (int)(bitmap.Width
                        - 76.6 * dpi / 25.4
                        - 13 * dpi / 25.4);
                    // No line limit is applied; the vertical extent depends only on how many lines
                    // SplitLines returns.
                    foreach (var line in SplitLines(App.CurrentTemplate.PostcardText, fontPaint, maxWidth))
                    {
                        canvas.DrawText(line, textHorizontalGap, textVerticalGap, fontPaint);
                        textVerticalGap += textLineSpacingPx;
                    }
                }
            }
            #endregion

            #region Draw Stamp control rectangel and text

            // The embedded icon is scaled into a 15 mm square whose top-right corner is 10 mm in
            // from the top and right edges. RemoveStamp paints over exactly this square.
            const double stampheight = 15;
            const double stampwidth = 15;
            var stampcontrolheight = (int)(stampheight * dpi / 25.4);
            var stampcontrolwidth = (int)(stampwidth * dpi / 25.4);
            // The resource stream, the Skia stream and the decoded icon are all disposed once it
            // is drawn. The resource name must match the assembly's manifest name.
            using (var stream = typeof(PreviewGenerator).GetTypeInfo().Assembly.GetManifestResourceStream("AppStandard.LocalResource.StampIconRes.png"))
            using (var skstream = new SKManagedStream(stream))
            using (var stampBitmap = SKBitmap.Decode(skstream))
            {
                // Example at dpi 300 on a 1748 px wide page: x runs from 1748 - 118 - 177 = 1453
                // to 1630, and y from 118 to 295.
                SKRect stampcontroldestrect = new SKRect(bitmap.Width - (int)(10 * dpi / 25.4) - stampcontrolheight,
                                                         (int)(10 * dpi / 25.4),
                                                         bitmap.Width - (int)(10 * dpi / 25.4),
                                                         (int)(10 * dpi / 25.4) + stampcontrolwidth);
                canvas.DrawBitmap(stampBitmap, stampcontroldestrect);
            }

            //Draw Address
            var addressLineSpacingPx = (float)(TextLineSpacingPt * dpi * 0.351 / 25.4);
            // The y position of the first address line, 50 mm from the top.
            int addressTop = (int)(50 * dpi / 25.4); // Abstand unten
            // The address uses the platform default font at the 12 pt size with 14 pt spacing, not
            // the template font. The finally block disposes the paint even if reading an address
            // property throws.
            SKPaint addressFontPaint;
            addressFontPaint = new SKPaint
            {
                Style = SKPaintStyle.Fill,
                Color = SKColors.Black,
                TextAlign = SKTextAlign.Left,
                TextSize = (float)(TextFontSizePt * dpi * 0.351 / 25.4),
                FilterQuality = SKFilterQuality.High,
                Typeface = GetTextFont(DependencyService.Get<ISystemHelper>().GetDefaultSystemFont()),
            };
            try
            {
                // The x position, 7.5 mm right of the divider.
                float addressLeft = (float)(bitmap.Width - 76 * dpi / 25.4 + 7.5 * dpi / 25.4);  // Linker Rand!                
                // Lines go at addressTop plus 0, 1, 2 and 4 spacings: name, street, then postal
                // code and city joined by a space, then country after one empty slot. At dpi 300
                // the first baseline is at 590 px and the spacing is about 58.04 px.
                canvas.DrawText(App.CurrentTemplate.ReceiverAddress.Name, addressLeft, addressTop, addressFontPaint);
                canvas.DrawText(App.CurrentTemplate.ReceiverAddress.FirstAddress.Street, addressLeft, addressTop + addressLineSpacingPx, addressFontPaint);
                canvas.DrawText(App.CurrentTemplate.ReceiverAddress.FirstAddress.PostalCode + " " + App.CurrentTemplate.ReceiverAddress.FirstAddress.City,
                    addressLeft,
                    addressTop + addressLineSpacingPx + addressLineSpacingPx, addressFontPaint);
                canvas.DrawText(App.CurrentTemplate.ReceiverAddress.FirstAddress.Country, addressLeft,
                    addressTop + addressLineSpacingPx + addressLineSpacingPx + addressLineSpacingPx + addressLineSpacingPx, addressFontPaint);
            }
            finally
            {
                addressFontPaint?.Dispose();
            }

            // The QR code is a 15 mm square placed 7 mm from the left, with its bottom edge 18.4
            // mm above the page bottom. ReCreateBacksideWithNewQRCode repeats these numbers to
            // overwrite it.
            const int qrcodewidth = 15;
            const int qrcodeheight = 15;
            int sqrcodecontrolheight = (int)(qrcodewidth * dpi / 25.4);
            int sqrcodecontrolwidth = (int)(qrcodeheight * dpi / 25.4);
            var sqrcodegap = (int)(7 * dpi / 25.4);

            // Top of the QR square is Height - 18.4 mm - 15 mm. At dpi 300 on a 1240 px page that
            // is (int)(1240 - 217.32 - 177) = 845.
            var qrcodeControlVgap = (int)(bitmap.Height - (7 + 11.4) * dpi / 25.4 - sqrcodecontrolwidth);
            // Only an empty string skips the QR block, which includes the write-in rectangle and
            // both texts.
            if (QRCodePath != string.Empty)
            {
                // The file is decoded with Skia and drawn scaled into the 15 mm square with high
                // filtering.
                using (var stream = File.OpenRead(QRCodePath))
                using (var skstream = new SKManagedStream(stream))
                using (var qrCodeBitmap = SKBitmap.Decode(skstream))
                {
                    SKRect qrCodeDestRect = new SKRect(sqrcodegap, qrcodeControlVgap, sqrcodegap + sqrcodecontrolheight,
                        qrcodeControlVgap + sqrcodecontrolwidth);
                    canvas.DrawBitmap(qrCodeBitmap, qrCodeDestRect,
                                                    new SKPaint { FilterQuality = SKFilterQuality.High, Color = SKColors.White.WithAlpha(255) });
                }

                //Draw QR Code Write-in Rectangle
                canvas.DrawRect(sqrcodegap + sqrcodecontrolheight, qrcodeControlVgap,
                    (int)(bitmap.Width - 84.6 * dpi / 25.4 - (sqrcodegap + sqrcodecontrolheight)),
                    sqrcodecontrolwidth, new SKPaint() { Color = SKColor.Parse("d5e9e8"), Style = SKPaintStyle.StrokeAndFill });

                //Draw QR Code Write-in-Text
                SKPaint headingTextPaint;
                // Heading and hint use the default system font at 7 pt and 6 pt. The tinted
                // rectangle just drawn runs from the QR square's right edge to 84.6 mm from the
                // page's right edge, which is 8 mm short of the divider centre, and has the
                // square's height.
                headingTextPaint = new SKPaint
                {
                    Style = SKPaintStyle.Fill,
                    Color = SKColors.Black,
                    TextAlign = SKTextAlign.Left,
                    TextSize = (float)(7 * dpi * 0.351 / 25.4),
                    FilterQuality = SKFilterQuality.High,
                    Typeface = GetTextFont(DependencyService.Get<ISystemHelper>().GetDefaultSystemFont()),
                };
                try
                {
                    var headingTextSizePx = (int)(7 * dpi * 0.351 / 25.4);
                    // Heading and hint both switch to their video variants when VideoPath is not
                    // blank. The texts are looked up by key in TranslationTables.
                    var headingText = !string.IsNullOrWhiteSpace(App.CurrentTemplate.VideoPath)
                        ? TranslationTables.Translate("QRCodeHeading")
                        : TranslationTables.Translate("QRCodeHeadingNoVideo");

                    SKPaint hintTextPaint;
                    hintTextPaint = new SKPaint
                    {
                        Style = SKPaintStyle.Fill,
                        Color = SKColors.Black,
                        TextAlign = SKTextAlign.Left,
                        TextSize = (float)(6 * dpi * 0.351 / 25.4),
                        FilterQuality = SKFilterQuality.High,
                        Typeface = GetTextFont(DependencyService.Get<ISystemHelper>().GetDefaultSystemFont()),
                    };
                    try
                    {
                        var hintLineSpacingPx = (int)(6 * dpi * 0.351 / 25.4);
                        var hintText = TranslationTables.Translate("QRCodeHintTextNoVideo");
                        if (!string.IsNullOrWhiteSpace(App.CurrentTemplate.VideoPath))
                        {
                            hintText = TranslationTables.Translate("QRCodeHintText");
                        }
                        // The hint wraps within the rectangle minus a 2.1 mm left inset, the same
                        // inset used as the x of both texts.
                        var maxWidth = (int)(bitmap.Width
                            - 84.6 * dpi / 25.4
                            - (sqrcodegap + sqrcodecontrolheight + 2.1 * dpi / 25.4));

                        var hintLines = SplitLines(hintText, hintTextPaint, maxWidth);
                        var hintHeight = hintLines.Length * hintLineSpacingPx;

                        // The heading reserves 1.5 times its size, the hint lines follow, and the
                        // whole block is centred on the QR square's middle. At dpi 300: heading 29
                        // px reserves 43, two 24 px hint lines take 48, half of 91 is 45 and the
                        // centre offset is 88. So the heading baseline is at top + 43 and the
                        // first hint baseline at top + 86.
                        int hintVGap = (qrcodeControlVgap + sqrcodecontrolwidth / 2) - ((hintHeight + headingTextSizePx * 3 / 2) / 2)
                                          + headingTextSizePx * 3 / 2;

                        foreach (var line in hintLines)
                        {
                            canvas.DrawText(line,
                                (int)(sqrcodegap + sqrcodecontrolheight  + 2.1 * dpi / 25.4),
                                hintVGap,
                                hintTextPaint);
                            hintVGap += hintLineSpacingPx;
                        }

                        // only draw 1 line for this text
                        int headingVGap = (qrcodeControlVgap + sqrcodecontrolwidth / 2) - (hintHeight + headingTextSizePx * 3 / 2) / 2;
                        // The heading is one unwrapped line at the top of the centred block, 1.5
                        // times its size above the first hint baseline.
                        canvas.DrawText(headingText,
                            (int)(sqrcodegap + sqrcodecontrolheight + 2.1 * dpi / 25.4),
                            headingVGap,
                            headingTextPaint);
                    }
                    finally
                    {
                        hintTextPaint?.Dispose();
                    }
                }
                finally
                {
                    headingTextPaint?.Dispose();
                }
            }
            #endregion
            canvas.Dispose();
            return bitmap;
        }

        /// <summary>
        /// Shortcut for the typeface of the template's current font setting.
        /// </summary>
        private static SKTypeface GetTextFont()
        {
            return GetTextFont(App.CurrentTemplate.PostcardFont);
        }

        /// <summary>
        /// returns the given font from the apps resources of the platform
        /// </summary>
        /// <param name="font">the name of the font as displayed to the user</param>
        /// <returns></returns>
        private static SKTypeface GetTextFont(string font)
        {
            var filename = string.Empty;

            // Matching is exact and case-sensitive. Any other name, including null, falls back to
            // the Source Sans Pro file.
            switch (font)
            {
                case ("Cinzel"):
                    filename = "Cinzel-Regular.ttf";
                    break;
                case ("Dancing Script"):
                    filename = "DancingScript-Bold.ttf";
                    break;
                case ("Inconsolata"):
                    filename = "Inconsolata-Regular.ttf";
                    break;
                case ("Just Another Hand"):
                    filename = "JustAnotherHand.ttf";
                    break;
                case ("Lobster"):
                    filename = "Lobster.ttf";
                    break;
                case ("Mops"):
                    filename = "Mops.ttf";
                    break;
                case ("Petit Formal Script"):
                    filename = "PetitFormalScript-Regular.ttf";
                    break;
                case ("Source Sans Pro"):
                    filename = "SourceSansPro-Regular.ttf";
                    break;
                default:
                    filename = "SourceSansPro-Regular.ttf";
                    break;
            }

            // The platform's IGetFontPath implementation, obtained through DependencyService,
            // turns the file name into a typeface.
            return DependencyService.Get<IGetFontPath>().GetSkiaSharpFont(filename);
        }

        /// <summary>
        /// Draws every template image into its layout box: user images from ImageIDPathDict and
        /// embedded fixed images. Both sets are keyed by the same string the layout stores as
        /// ImageHashCode. Each decoded bitmap is disposed after drawing, and the page bitmap is
        /// returned to the caller.
        /// </summary>
        public static SKBitmap RenderPCFrontSide(int pcWidthMM, int pcHeightMM)
        {
            SKBitmap bitmap = InitBitmap(pcWidthMM, pcHeightMM);
            SKCanvas canvas = new SKCanvas(bitmap);

            //prepare all user images first
            Dictionary<string, SKBitmap> imgDict = new Dictionary<string, SKBitmap>();
            // Orientations and decoded bitmaps are kept in parallel dictionaries under the same
            // key, so the later exifDict lookup always finds an entry.
            Dictionary<string, ExifOrientation> exifDict = new Dictionary<string, ExifOrientation>();
            foreach (var id in App.CurrentTemplate.ImageIDPathDict)
            {
                // The file is opened twice because the EXIF read consumes the first stream; the
                // second feeds the Skia decoder. A failed decode stores null, and that entry is
                // skipped when drawing.
                using (var exifStream = File.OpenRead(id.Value))
                {
                    var jpegInfo = ExifReader.ReadJpeg(exifStream);
                    exifDict.Add(id.Key, jpegInfo.Orientation);
                }
                using (var stream = new SKManagedStream(File.OpenRead(id.Value)))
                {
                    imgDict.Add(id.Key, SKBitmap.Decode(stream));
                }
            }

            // load fixed images into the collection
            foreach (var bound in App.CurrentTemplate.LayoutBoundsInfo.LayoutBoundsSingleObjects)
            {
                // Entries whose ImageName starts with FIXEDIMAGE, ignoring case, name an embedded
                // resource in FixedImageFile under the local resource prefix.
                if (bound.ImageName.ToUpperInvariant().StartsWith("FIXEDIMAGE", StringComparison.CurrentCulture))
                {
                    Assembly assembly = typeof(PreviewGenerator).GetTypeInfo().Assembly;

                    var fullname = Definitions.LOCAL_RESOURCE_IMAGE_NAMESPACE_PREFIX + bound.FixedImageFile;
                    using (var exifStream = assembly.GetManifestResourceStream(fullname))
                    {
                        var jpegInfo = ExifReader.ReadJpeg(exifStream);
                        // Dictionary.Add throws if this hash code repeats a user image key or
                        // another fixed image.
                        exifDict.Add(bound.ImageHashCode, jpegInfo.Orientation);
                    }
                    using (var stream = assembly.GetManifestResourceStream(fullname))
                    using (var skstream = new SKManagedStream(stream))
                    {
                        imgDict.Add(bound.ImageHashCode, SKBitmap.Decode(skstream));
                    }
                }
            }

            foreach (var id in imgDict)
            {
                if (id.Value != null)
                {
                    // Cropped images are stretched into the box as they are. All others are first
                    // turned upright from EXIF and centre-cropped to the box's aspect ratio.
                    var isCropped = IsCropped(id.Key);
                    var exif = exifDict[id.Key];
                    //correct orientation only if the image is not cropped
                    var orientedBitmap = isCropped ? id.Value : ResetOrientation(id.Value, exif);

                    // Bounds are fractions of the page, and left = L * (1 - W) * page width.
                    // Example: L 0.5 and W 0.4 on 1000 px give left 300 and width 400, a centred
                    // box from 300 to 700. The same rule applies vertically.
                    var layoutBounds = GetLayoutBounds(id.Key);

                    double width = layoutBounds.Width * bitmap.Width;
                    double height = layoutBounds.Height * bitmap.Height;
                    double left = layoutBounds.Left - (layoutBounds.Left * layoutBounds.Width);
                    left *= bitmap.Width;
                    double top = layoutBounds.Top - (layoutBounds.Top * layoutBounds.Height);
                    top *= bitmap.Height;

                    var destRect = new SKRect((float)left, (float)top, (float)(left + width), (float)(top + height));

                    // True if the image have been cropped in width and height
                    if (isCropped)
                    {
                        canvas.DrawBitmap(id.Value, destRect, new SKPaint() { FilterQuality = SKFilterQuality.High });
                    }
                    else
                    {
                        // SourceRect and DestRect, with different proportions.      
                        double sourceAspect = 1d * orientedBitmap.Width / orientedBitmap.Height;
                        double destAspect = 1d * destRect.Width / destRect.Height;

                        var quality = new SKPaint() { FilterQuality = SKFilterQuality.High };
                        // A wider source loses equal strips on the left and right. Example: 4000 x
                        // 3000 into a square box gives adjustedWidth 3000 and adjLeft 500, so
                        // source x 500 to 3500 is used. Otherwise equal strips are trimmed from
                        // the top and bottom instead.
                        if (sourceAspect > destAspect)
                        {
                            int adjustedWidth = (int)(destAspect * orientedBitmap.Height);
                            int adjLeft = (orientedBitmap.Width - adjustedWidth) / 2;
                            canvas.DrawBitmap(orientedBitmap, new SKRect(adjLeft, 0, adjLeft + adjustedWidth, orientedBitmap.Height - 1),
                                destRect, quality);
                        }
                        else
                        {
                            // There is vertical clipping of the image.
                            int adjustedHeight = (int)(orientedBitmap.Width / destAspect);
                            int adjTop = (orientedBitmap.Height - adjustedHeight) / 2;

                            canvas.DrawBitmap(orientedBitmap, new SKRect(0, adjTop, orientedBitmap.Width - 1, adjTop + adjustedHeight),
                                destRect, quality);
                        }
                    }
                    // The decoded image and its re-oriented copy are drawn and not needed again.
                    if (orientedBitmap != id.Value)
                    {
                        // ResetOrientation returns the same instance when no rotation applies, so
                        // the reference check keeps the original from being disposed twice.
                        orientedBitmap.Dispose();
                    }
                    id.Value.Dispose();
                }
            }
            canvas.Dispose();
            return bitmap;
        }

        /// <summary>
        /// Returns a new bitmap turned 90 degrees clockwise with width and height swapped; the
        /// input is left as is. Translating by the new width and rotating 90 maps source (x, y) to
        /// (newWidth - y, x), so the top-left corner lands at the top-right.
        /// </summary>
        public static SKBitmap Rotate(SKBitmap bitmap)
        {
            SKBitmap rotatedBitmap = new SKBitmap(bitmap.Height, bitmap.Width, false);

            using (SKCanvas surface = new SKCanvas(rotatedBitmap))
            {
                surface.Translate(rotatedBitmap.Width, 0);
                surface.RotateDegrees(90);
                surface.DrawBitmap(bitmap, 0, 0);
            }

            return rotatedBitmap;
        }

        /// <summary>
        /// Rotates clockwise once for RightTop, twice for BottomRight and three times for
        /// LeftBottom. Every other orientation, mirrored ones included, returns the same instance
        /// unchanged. Each rotation allocates a new bitmap.
        /// </summary>
        public static SKBitmap ResetOrientation(SKBitmap bitmap, ExifOrientation orientation)
        {
            switch (orientation)
            {
                case ExifOrientation.RightTop:
                    bitmap = Rotate(bitmap);
                    break;

                case ExifOrientation.BottomRight:
                    bitmap = Rotate(bitmap);
                    bitmap = Rotate(bitmap);
                    break;

                case ExifOrientation.LeftBottom:
                    bitmap = Rotate(bitmap);
                    bitmap = Rotate(bitmap);
                    bitmap = Rotate(bitmap);
                    break;
            }
            return bitmap;
        }

        // Check if image is cropped or not
        private static bool IsCropped(string key)
        {
            // Keys missing from ImageIDPathDict, such as fixed images, count as not cropped.
            bool result = false;
            if (App.CurrentTemplate.ImageIDPathDict.ContainsKey(key))
            {
                // is cropped contains "_" in the filename
                var filename = Path.GetFileName(App.CurrentTemplate.ImageIDPathDict[key]);
                if (filename.Contains("_"))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Copies Left, Top, Width and Height from the first entry whose ImageHashCode equals the
        /// key. With no match, a freshly constructed object is returned.
        /// </summary>
        private static LayoutBoundsSingleObject GetLayoutBounds(string key)
        {
            var layout = new LayoutBoundsSingleObject();
            foreach (var bound in App.CurrentTemplate.LayoutBoundsInfo.LayoutBoundsSingleObjects)
            {
                if (bound.ImageHashCode == key)
                {
                    layout = new LayoutBoundsSingleObject
                    {
                        Left = bound.Left,
                        Top = bound.Top,
                        Width = bound.Width,
                        Height = bound.Height
                    };
                    break;
                }
            }
            return layout;
        }

        /// <summary>
        /// Greedy word wrap used for both measuring and drawing. Blank or null text gives an empty
        /// array. Paragraphs split on \n; words split on single spaces and empty pieces are
        /// dropped, so runs of spaces collapse. An empty paragraph still yields an empty line.
        /// Words are never broken, so a word wider than maxWidth overruns it.
        /// </summary>
        public static string[] SplitLines(string text, SKPaint paint, float maxWidth)
        {
            if (string.IsNullOrWhiteSpace(text))
                return new string[0];

            //remember the width of a space
            var spaceSize = paint.MeasureText(" ");

            //split all paragraphs
            var allParas = text.Split(new[] { "\n" }, StringSplitOptions.None);
            var currentLine = new StringBuilder();
            var currentWidth = (float)0;
            var lines = new List<string>();

            foreach (var paraText in allParas)
            {
                var words = paraText.Split(new[] { " " }, StringSplitOptions.None);
                foreach (var wordToAdd in words)
                {
                    if (string.IsNullOrWhiteSpace(wordToAdd))
                        continue;

                    //fot each word, check the width
                    var wordWidth = paint.MeasureText(wordToAdd);
                    // The running width counts a trailing space after each word, but the fit test
                    // adds only the word itself. Example with maxWidth 100, space 5 and words 40,
                    // 40, 30: the width goes 45, then 90, then 90 + 30 > 100 breaks the line. The
                    // next line starts at 35.
                    var addWidth = wordWidth + spaceSize;
                    var addText = wordToAdd + " ";

                    if (currentWidth + wordWidth > maxWidth) //the word is too long, add as a line
                    {
                        // remove leading spaces
                        lines.Add(currentLine.ToString().TrimStart());
                        currentLine = new StringBuilder(addText);
                        currentWidth = addWidth;
                    }
                    else
                    {
                        currentLine.Append(addText);
                        currentWidth += addWidth;
                    }
                }

                // A paragraph's last line is added untrimmed with its trailing space, and the
                // width resets for the next paragraph.
                lines.Add(currentLine.ToString());
                currentLine.Clear();
                currentWidth = 0;
            }

            return lines.ToArray();
        }

        /// <summary>
        /// Changes the given bitmap in place. It whites out the QR square at the spot
        /// RenderPCBackSide used, draws the new code scaled into it, and then calls RemoveStamp,
        /// which also blanks the stamp and returns JPEG bytes. These numbers must stay in step with
        /// RenderPCBackSide, or the old and new codes will overlap.
        /// </summary>
        public static byte[] ReCreateBacksideWithNewQRCode(SKBitmap backSideBitmap, SKBitmap qrCodeBitmap)
        {
            SKCanvas canvas = new SKCanvas(backSideBitmap);

            var qrcodeControlHeight = (int)(15 * dpi / 25.4);
            var qrcodecontrolwidth = (int)(15 * dpi / 25.4);
            var qrcodegap = (int)(7 * dpi / 25.4);
            var qrcodeControlVGap = (int)(backSideBitmap.Height - (7 + 11.4) * dpi / 25.4 - qrcodecontrolwidth);

            var removeFillpaint = new SKPaint
            {
                Style = SKPaintStyle.Fill,
                Color = SKColors.White,
                IsAntialias = true,
                FilterQuality = SKFilterQuality.High
            };
            var qrCodeDestRect = new SKRect(qrcodegap, qrcodeControlVGap, qrcodegap + qrcodeControlHeight, qrcodeControlVGap + qrcodecontrolwidth);

            canvas.DrawRect(qrCodeDestRect, removeFillpaint);//Draw a white Rectagle with no border to clear old QR Code

            // Same rectangle as the one just cleared, so the new code exactly covers the old one.
            var destRect = new SKRect(qrcodegap, qrcodeControlVGap, qrcodegap + qrcodeControlHeight,
                                            qrcodeControlVGap + qrcodecontrolwidth);
            canvas.DrawBitmap(qrCodeBitmap, destRect,
                        new SKPaint { FilterQuality = SKFilterQuality.High });
            canvas.Dispose();
            return RemoveStamp(backSideBitmap);
        }

        /// <summary>
        /// Copies a stream of unknown length into a byte array in 16 KiB chunks until Read returns
        /// 0. The input stream is left for the caller to dispose.
        /// </summary>
        private static byte[] ConvertToByteArray(Stream input)
        {
            var buffer = new byte[16 * 1024];
            using (var ms = new MemoryStream())
            {
                int read;

                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Paints the stamp square white on the bitmap itself; this is the same rectangle
        /// RenderPCBackSide uses for the icon. It then encodes the whole bitmap as JPEG at quality
        /// 95 and returns the bytes, leaving the bitmap modified.
        /// </summary>
        internal static byte[] RemoveStamp(SKBitmap backBitmap)
        {
            var stampheight = 15;
            var canvas = new SKCanvas(backBitmap);
            using (var paint = new SKPaint
            {
                Color = SKColors.White,
                Style = SKPaintStyle.StrokeAndFill
            })
            {
                var stampcontrolheight = (int)(stampheight * dpi / 25.4);
                var stampcontrolwidth = (int)(stampheight * dpi / 25.4);
                SKRect stampcontroldestrect = new SKRect(backBitmap.Width - (int)(10 * dpi / 25.4) - stampcontrolheight,
                                                        (int)(10 * dpi / 25.4),
                                                        backBitmap.Width - (int)(10 * dpi / 25.4),
                                                        (int)(10 * dpi / 25.4) + stampcontrolwidth);
                canvas.DrawRect(stampcontroldestrect, paint);
            }
            canvas.Dispose();
            using (var image = SKImage.FromBitmap(backBitmap))
            using (var data = image.Encode(SKEncodedImageFormat.Jpeg, 95))
            using (var stream = data.AsStream())
            {
                return ConvertToByteArray(stream);
            }
        }
    }
}
