/*
 * Snapshot of a technical analysis at one version. It holds scalar fields copied from the
 * analysis, an optional link to a proposal history, and collections of the attachments and
 * matrículas captured with it.
 */
using ParceiroRural.Domain.Historicos;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    public class HistoricoDaAnaliseTecnica
    {
        public int Id { get; set; }
        public int IdAnaliseTecnica { get; set; }
        public int IdMatricula { get; set; }
        public int? IdHistoricoProposta { get; set; }
        public int Versao { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime? DataPlantio { get; set; }
        public bool Empregador { get; set; }
        public decimal AreaFinanciada { get; set; }
        public string Observacao { get; set; }
        public DateTime? DataEnviadoSureg { get; set; }
        public string ObservacaoSureg { get; set; }

        /// <summary>
        /// Both collections start as empty sets rather than null. The private setter means outside
        /// code adds items instead of replacing the collection.
        /// </summary>
        public virtual ICollection<HistoricoDaAnaliseTecnicaAnexo> Anexos { get; private set; } = new HashSet<HistoricoDaAnaliseTecnicaAnexo>();
        public virtual ICollection<HistoricoDaAnaliseTecnicaMatricula> Matriculas { get; private set; } = new HashSet<HistoricoDaAnaliseTecnicaMatricula>();
    }
}
