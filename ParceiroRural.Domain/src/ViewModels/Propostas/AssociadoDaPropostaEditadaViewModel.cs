/*
 * Holds the data for one associate on an edited proposal: identity, document, checking account,
 * service unit id and name, signature type and the UtilizouInsumosMelririo flag.
 */
using ParceiroRural.Domain.Gerais.Enums;

namespace ParceiroRural.Domain.ViewModels.Propostas
{
    public sealed record AssociadoDaPropostaEditadaViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Documento { get; set; }
        public string ContaCorrente { get; set; }
        public int IdUnidadeAtendimento { get; set; }
        public TipoDeAssinatura TipoDeAssinatura { get; set; }
        public string NomeDaUnidadeDeAtendimento { get; set; }
        public bool UtilizouInsumosMelririo { get; set; }
    }
}
