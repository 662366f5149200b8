/*
 * Stores blob contents as files on local disk, one subfolder per blob container under the
 * attachment path, and also forwards each upload to the attachment manager. Each file is named
 * from the blob's reference plus its extension, so LoadFromFile, Url and Upload all resolve the
 * same path for a blob. Remove instead searches the container folder by name and touches only the
 * local copy.
 */
using ParceiroRural.Domain.Anexos;
using Serilog;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Components
{
    internal sealed class FileStorage : IFileStorageService
    {
        private readonly IHostingEnvironment _hostingEnvironment;
        private readonly IGerenciadorDeAnexos _gerenciadorDeAnexos;

        public FileStorage(IHostingEnvironment hostingEnvironment, IGerenciadorDeAnexos gerenciadorDeAnexos)
        {
            _hostingEnvironment = hostingEnvironment;
            _gerenciadorDeAnexos = gerenciadorDeAnexos;
        }

        /// <summary>
        /// A missing container folder yields an empty array; if the folder exists but the file does
        /// not, File.ReadAllBytes throws instead.
        /// </summary>
        public byte[] LoadFromFile(IBlob blob)
        {
            string directory = Path.Combine(_hostingEnvironment.AttachmentPath(), blob.Container);
            if (!Directory.Exists(directory))
            {
                return Array.Empty<byte>();
            }

            return File.ReadAllBytes(Path.Combine(directory, Filename(blob)));
        }

        /// <summary>
        /// Builds the local path the blob would occupy, without checking that the file exists.
        /// </summary>
        public string Url(IBlob blob)
        {
            return Path.Combine(Path.Combine(_hostingEnvironment.AttachmentPath(), blob.Container), Filename(blob));
        }

        public async Task Upload(IBlob blob)
        {
            // A null Base64 value, or one that decodes to zero bytes, ends the upload with nothing
            // written or sent; malformed Base64 makes Convert.FromBase64String throw.
            if (blob.Base64 == null)
            {
                return;
            }

            byte[] bytesArray = Convert.FromBase64String(blob.Base64);

            if (bytesArray.Length == 0)
            {
                return;
            }

            string containerFolder = _hostingEnvironment.AttachmentPath();
            if (!Directory.Exists(containerFolder))
            {
                Directory.CreateDirectory(containerFolder);
            }

            string directory = Path.Combine(containerFolder, blob.Container);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            string filename = Filename(blob);
            string path = Path.Combine(directory, filename);

            // A failed local write is only logged, so the upload to the attachment manager below
            // still runs.
            try
            {
                File.WriteAllBytes(path, bytesArray);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Erro salvando o arquivo em pasta");
            }
            
            // The remote name is the prefix followed by the local file name, e.g. prefix "p/" and
            // file "abc.pdf" give "p/abc.pdf".
            await _gerenciadorDeAnexos.Upload(bytesArray, blob.Prefixo + filename, blob.ContentType);
        }

        private static string Filename(IBlob blob)
        {
            string nomeDoBlob = blob.Reference;
            string formato = blob.Extension;
            // Adds the dot only when it is missing, so extension "pdf" or ".pdf" with reference
            // "abc" both give "abc.pdf"; Extension must not be null.
            if (!formato.StartsWith("."))
            {
                formato = $".{formato}";
            }

            return $"{nomeDoBlob}{formato}";
        }

        public void Remove(IBlob blob)
        {
            // Any failure while locating or deleting the file is swallowed, so the caller cannot
            // tell whether a file was removed.
            try
            {
                string directory = Path.Combine(_hostingEnvironment.AttachmentPath(), blob.Container);
                if (!Directory.Exists(directory))
                {
                    return;
                }

                // The first file whose name, with or without its extension, equals the reference is
                // deleted (the declarations pass their stored name, extension included).
                string file = Directory.GetFiles(directory).FirstOrDefault(q => Path.GetFileName(q) == blob.Reference || Path.GetFileNameWithoutExtension(q) == blob.Reference);
                if (file == null)
                {
                    return;
                }

                File.Delete(file);
            }
            catch
            {
            }
        }
    }
}
