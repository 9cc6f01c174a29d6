using System.Collections.Generic;

namespace AppStandard.Model
{
    /// <summary>
    /// The image boxes of one template layout.
    /// </summary>
    public class LayoutBoundsInfo
    {
        public string TemplateNr { get; set; }
        public string BackgroundImage { get; set; } = string.Empty;
        public List<LayoutBoundsSingleObject> LayoutBoundsSingleObjects { get; set; }
    }

    /// <summary>
    /// One image box: AbsoluteLayout proportional bounds (all four values 0..1), the box's name
    /// ("Image1".."Image6" or "FixedImage"), the hash code key of its control and, for a fixed
    /// image, the image file.
    /// </summary>
    public class LayoutBoundsSingleObject
    {
        public string ImageName { get; set; }
        public string ImageHashCode { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public string FixedImageFile { get; set; }
    }
}
