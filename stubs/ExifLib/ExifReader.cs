// Stand-in for the ExifLib package (not served here): only the members AppStandard calls.
// Reads the orientation tag (0x0112 of IFD0) from the APP1 Exif segment of a JPEG stream.
using System;
using System.IO;

namespace ExifLib
{
    public enum ExifOrientation
    {
        Undefined = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomRight = 3,
        BottomLeft = 4,
        LeftTop = 5,
        RightTop = 6,
        RightBottom = 7,
        LeftBottom = 8
    }

    /// <summary>
    /// The package's JpegInfo also reports width, height and other Exif tags; this stub fills in
    /// only Orientation.
    /// </summary>
    public class JpegInfo
    {
        /// <summary>Undefined when the stream is no JPEG or has no orientation tag.</summary>
        public ExifOrientation Orientation { get; internal set; }
    }

    public static class ExifReader
    {
        /// <summary>Reads the stream (and closes it) up to the Exif segment.</summary>
        public static JpegInfo ReadJpeg(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            var info = new JpegInfo();
            using (var reader = new BinaryReader(stream))
            {
                try
                {
                    if (reader.ReadByte() != 0xFF || reader.ReadByte() != 0xD8)
                    {
                        return info;
                    }
                    while (true)
                    {
                        if (reader.ReadByte() != 0xFF)
                        {
                            return info;
                        }
                        int marker = reader.ReadByte();
                        if (marker == 0xD8 || (marker >= 0xD0 && marker <= 0xD7) || marker == 0x01 || marker == 0xFF)
                        {
                            continue;
                        }
                        if (marker == 0xDA || marker == 0xD9)
                        {
                            return info;
                        }
                        int length = (reader.ReadByte() << 8) | reader.ReadByte();
                        var segment = reader.ReadBytes(length - 2);
                        if (marker == 0xE1 && segment.Length > 14 && segment[0] == 'E' && segment[1] == 'x' && segment[2] == 'i' && segment[3] == 'f')
                        {
                            info.Orientation = Orientation(segment, 6);
                            return info;
                        }
                    }
                }
                catch (EndOfStreamException)
                {
                    return info;
                }
            }
        }

        static ExifOrientation Orientation(byte[] b, int tiff)
        {
            bool little = b[tiff] == 'I' && b[tiff + 1] == 'I';
            if (!little && !(b[tiff] == 'M' && b[tiff + 1] == 'M'))
            {
                return ExifOrientation.Undefined;
            }
            Func<int, int> u16 = i => little ? b[i] | (b[i + 1] << 8) : (b[i] << 8) | b[i + 1];
            Func<int, long> u32 = i => little
                ? b[i] | (b[i + 1] << 8) | (b[i + 2] << 16) | ((long)b[i + 3] << 24)
                : ((long)b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
            if (u16(tiff + 2) != 42)
            {
                return ExifOrientation.Undefined;
            }
            long ifd = tiff + u32(tiff + 4);
            if (ifd + 2 > b.Length)
            {
                return ExifOrientation.Undefined;
            }
            int count = u16((int)ifd);
            for (int n = 0; n < count; n++)
            {
                int entry = (int)ifd + 2 + n * 12;
                if (entry + 12 > b.Length)
                {
                    break;
                }
                if (u16(entry) == 0x0112)
                {
                    int value = u16(entry + 8);
                    return value >= 1 && value <= 8 ? (ExifOrientation)value : ExifOrientation.Undefined;
                }
            }
            return ExifOrientation.Undefined;
        }
    }
}
