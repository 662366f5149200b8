/*
 * Describes a signed document with read-only fields set once in the constructor, and derives
 * Adicional from the version number.
 */
namespace ParceiroRural.Domain.ViewModels.Propostas
{
    public sealed class DocumentoAssinado
    {
        public readonly int Id;
        public readonly string NomeArquivo;
        public readonly int Versao;
        public readonly bool Adicional;
        public readonly bool Atual;

        public DocumentoAssinado(int id, string nomeArquivo, int versao, bool atual) 
        { 
            Id = id;
            NomeArquivo = nomeArquivo;
            Versao = versao;
            // Only versions above 1 count as additional: version 1 gives false and version 2 gives
            // true.
            Adicional = versao > 1;
            Atual = atual;
        }
    }
}
