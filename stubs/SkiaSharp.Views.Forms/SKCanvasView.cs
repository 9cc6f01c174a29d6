// Stand-in for the SkiaSharp.Views.Forms package (not served here): only the members AppStandard
// calls. There is no renderer: whoever shows the view draws it with RenderToBitmap, which raises
// PaintSurface on a raster surface, and learns from SurfaceInvalidated when to draw it again.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }

    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        // Raised by InvalidateSurface: the drawing shown so far is out of date.
        public event EventHandler SurfaceInvalidated;

        public void InvalidateSurface()
        {
            SurfaceInvalidated?.Invoke(this, EventArgs.Empty);
        }

        // Draws the view at width x height pixels and returns the result.
        public SKBitmap RenderToBitmap(int width, int height)
        {
            var info = new SKImageInfo(width, height);
            var bitmap = new SKBitmap(info);
            using (var surface = SKSurface.Create(info, bitmap.GetPixels(), bitmap.RowBytes))
            {
                PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
                surface.Canvas.Flush();
            }
            return bitmap;
        }
    }
}
