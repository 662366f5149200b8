/*
 * Entity that holds an Anexo's binary content under IdAnexo and exposes it through
 * IArquivoDeReferencia with the attachment's name and content type, a fixed folder and a prefix.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.GerenciamentoDeArquivo;

namespace ParceiroRural.Domain.Arquivos
{
    public class Arquivo : IArquivoDeReferencia
    {
        int IArquivoDeReferencia.Id => IdAnexo;
        string IArquivoDeReferencia.Nome => Anexo.NomeArquivo;
        string IArquivoDeReferencia.ContentType => Anexo.ContentType;
        string IArquivoDeReferencia.Pasta => "Arquivo";
        public string Prefixo => "Arquivo_";
        public int IdAnexo { get; set; }
        public byte[] Binario { get; set; }
        public virtual Anexo Anexo { get; set; }
    }
}
