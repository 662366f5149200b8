using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Proagros
{
    /// <summary>
    /// Versioned signed report of a Proagro final analysis.
    /// </summary>
    public class ProagroLaudoAssinado
    {
        public int Id { get; set; }
        public int? IdOriginal { get; set; }
        public int IdProagroAnaliseFinalSolicitacao { get; set; }
        public int? IdColaboradorImprimiu { get; set; }
        public int? IdColaboradorReenviou { get; set; }
        public DateTime? DataCriacao { get; set; }
        public DateTime DataImpresso { get; set; }
        public DateTime? DataEnvio { get; set; }
        public int Versao { get; set; }

        public virtual ICollection<Proagro> Proagros { get; set; } = new HashSet<Proagro>();
    }
}
