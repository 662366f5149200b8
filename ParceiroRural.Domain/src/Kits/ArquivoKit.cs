/*
 * Entity that holds a Kit's file bytes under IdKit and exposes them through IArquivoDeReferencia
 * with the kit's file name and content type, folder "ArquivoKit" and a prefix.
 */
using ParceiroRural.Domain.GerenciamentoDeArquivo;

namespace ParceiroRural.Domain.Kits
{
    public class ArquivoKit : IArquivoDeReferencia
    {
        int IArquivoDeReferencia.Id => IdKit;
        string IArquivoDeReferencia.Nome => Kit.NomeArquivo;
        string IArquivoDeReferencia.ContentType => Kit.ContentType;
        string IArquivoDeReferencia.Pasta => "ArquivoKit";
        public string Prefixo => "ArquivoKit_";
        public int IdKit { get; set; }
        public byte[] Binario { get; set; }
        public virtual Kit Kit { get; set; }
    }
}
