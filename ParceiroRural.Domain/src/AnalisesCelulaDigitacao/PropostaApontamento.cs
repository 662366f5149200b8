/*
 * Join row between a proposal and a finding, with an optional collaborator id.
 * SalvadorDeApontamentos matches these rows by IdApontamento when syncing a proposal.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.AnalisesCelulaDigitacao
{
    public class PropostaApontamento
    {
        public int Id { get; set; }
        public int IdProposta { get; set; }
        public int IdApontamento { get; set; }
        public int? IdColaborador { get; set; }

        public virtual Proposta Proposta { get; set; }
        public virtual Apontamento Apontamento { get; set; }
        public virtual Colaborador Colaborador { get; set; }
    }
}
