using System.IO;
using System.Web;

namespace PrivatraUtil3
{
    public static class ImageHelper
    {
        public static byte[] ToByteArray(this HttpPostedFileBase arquivo) => ToByteArray(arquivo.InputStream);

        /// <summary>
        /// The whole content of the stream, read from its start when it can seek.
        /// </summary>
        public static byte[] ToByteArray(Stream fluxo)
        {
            if (fluxo.CanSeek) fluxo.Position = 0;
            using (var memoria = new MemoryStream())
            {
                fluxo.CopyTo(memoria);
                return memoria.ToArray();
            }
        }
    }
}
