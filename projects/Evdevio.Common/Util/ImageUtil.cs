/*
 * Bitmap helpers: cropping keeps the source's pixel format, and the encoder lookup returns the
 * installed codec whose MIME type matches exactly, such as image/jpeg, or null when none does.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace Evdevio.Util
{
    public class ImageUtil
    {
        public static Bitmap CropImage(Bitmap source, Rectangle cropRect)
        {
            return source.Clone(cropRect, source.PixelFormat);
        }

        public static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            return ImageCodecInfo.GetImageEncoders().FirstOrDefault(codec => codec.MimeType == mimeType);
        }
    }
}
