using System;
using System.Collections.Generic;
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.Proagros
{
    /// <summary>
    /// Analysis of a Proagro request (one per request, keyed by IdSolicitacao): event, rural
    /// city, expert company and the technical manager's complements.
    /// </summary>
    public class ProagroAnaliseSolicitacao
    {
        public int IdSolicitacao { get; set; }
        public int IdColaborador { get; set; }
        public int IdEventoProagro { get; set; }
        public int IdCidade { get; set; }
        public int IdEmpresaDePericia { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime? DataEnvio { get; set; }
        public string Parecer { get; set; }

        public virtual ProagroSolicitacao ProagroSolicitacao { get; set; }
        public virtual EventoProagro EventoProagro { get; set; }
        public virtual Cidade Cidade { get; set; }
        public virtual ICollection<ProagroComplementoGerenteTecnico> ComplementosDoGerenteTecnico { get; set; } = new HashSet<ProagroComplementoGerenteTecnico>();
    }
}
