/*
 * Converts an image, encoded as PNG, or the remaining content of a stream into a byte array.
 */
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;


namespace ParceiroRural.Domain.Helpers
{
    public static class ImageHelper
    {
        public static byte[] ToByteArray(this Image image)
        {
            using (var ms = new MemoryStream())
            {
                // Saved as PNG whatever the image's own format is.
                image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        public static byte[] ToByteArray(this Stream stream)
        {
            // Reads in 32 KB chunks until Read returns zero, that is, the end of the stream; only
            // the bytes actually read are written.
            var buffer = new byte[32 * 1024];
            using (var ms = new MemoryStream())
            {
                while (true)
                {
                    var read = stream.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                    {
                        return ms.ToArray();
                    }
                    ms.Write(buffer, 0, read);
                }
            }
        }
    }
}
