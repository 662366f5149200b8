/*
 * An attachment of a request, with its display name and the path of its stored file.
 */
namespace ParceiroRural.Domain.Solicitacoes
{
    public class AnexoDaSolicitacao
    {
        public int Id { get; set; }

        public int IdSolicitacao { get; set; }

        public string Nome { get; set; }

        public string CaminhoDoArquivo { get; set; }

        public virtual Solicitacao Solicitacao { get; set; }
    }
}
