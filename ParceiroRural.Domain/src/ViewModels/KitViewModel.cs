/*
 * A kit identified by its id with exactly one attachment. The nested type carries the file name,
 * content type, extension and file content as a Base64 string.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class KitViewModel
    {
        public int Id { get; set; }

        public AnexoUnicoViewModel Anexo { get; set; }

        public sealed class AnexoUnicoViewModel
        {
            public string NomeArquivo { get; set; }
            public string ContentType { get; set; }
            public string Base64 { get; set; }
            public string Extensao { get; set; }
        }
    }
}
