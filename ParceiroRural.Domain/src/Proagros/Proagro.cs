using System;
using ParceiroRural.Domain.Proagros.Enums;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Proagros
{
    /// <summary>
    /// Proagro process of a proposal (one per proposal, keyed by IdProposta), pointing at the
    /// current request, signed report and technical-manager complement.
    /// </summary>
    public class Proagro
    {
        public int IdProposta { get; set; }
        public DateTime DataCriacao { get; set; }
        public StatusDoProagro Status { get; set; }
        public DateTime? DataFinalizado { get; set; }
        public int? IdSolicitacaoAtual { get; set; }
        public int? IdComplementoGerenteTecnicoAtual { get; set; }
        public int? IdLaudoAssinadoAtual { get; set; }
        public int? IdEnvioGerenciaAtual { get; set; }

        public virtual Proposta Proposta { get; set; }
        public virtual ProagroSolicitacao ProagroSolicitacao { get; set; }
        public virtual ProagroSolicitacaoDesistencia ProagroSolicitacaoDesistencia { get; set; }
        public virtual ProagroLaudoAssinado ProagroLaudoAssinado { get; set; }
        public virtual ProagroComplementoGerenteTecnico ProagroComplementoGerenteTecnico { get; set; }
    }
}
