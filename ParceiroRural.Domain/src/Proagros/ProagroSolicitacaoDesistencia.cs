using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Proagros
{
    /// <summary>
    /// Withdrawal request of a Proagro (one per Proagro, keyed by IdProagro).
    /// </summary>
    public class ProagroSolicitacaoDesistencia
    {
        public int IdProagro { get; set; }
        public int? IdColaborador { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime? DataSolicitacao { get; set; }
        public DateTime? DataCancelado { get; set; }

        public virtual Proagro Proagro { get; set; }
        public virtual ICollection<ProagroSolicitacaoDesistenciaAnexo> ProagrosSolicitacaoDeDesistenciaAnexo { get; set; } = new HashSet<ProagroSolicitacaoDesistenciaAnexo>();
    }
}
