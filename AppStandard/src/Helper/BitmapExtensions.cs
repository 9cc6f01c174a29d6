/*
 * Options for stretching and aligning bitmaps, where AspectFit and AspectFill alias Uniform and
 * UniformToFill.
 */
namespace AppStandard.Helper
{
    public enum BitmapStretch
    {
        None,
        Fill,
        Uniform,
        AspectFit = Uniform,
        UniformToFill,
        AspectFill = UniformToFill
    }

    public enum BitmapAlignment
    {
        Start,
        Center,
        End
    }
}
