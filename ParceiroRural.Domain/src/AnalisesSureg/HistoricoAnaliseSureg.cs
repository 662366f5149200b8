/*
 * Stores one versioned snapshot of a Sureg analysis. It records the creator by name rather than by
 * id, the creation time, general notes, notes for the technician, and the dates an attachment
 * regularization was sent and returned. It may point to proposal and technical-analysis history
 * entries. It gathers attachment snapshots, coordinator reviews, coordinator history and
 * payment-capacity history.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.Historicos;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public class HistoricoAnaliseSureg
    {
        /// <summary>
        /// All four collections start empty, so a new snapshot can be filled before saving without
        /// null checks.
        /// </summary>
        public HistoricoAnaliseSureg()
        {
            HistoricosAnaliseSuregAnexo = new HashSet<HistoricoAnaliseSuregAnexo>();
            AnalisesDoCoordenador = new HashSet<AnaliseCoordenador>();
            HistoricosAnaliseCoordenador = new HashSet<HistoricoAnaliseCoordenador>();
            HistoricosDaCapacidadeDePagamento = new HashSet<HistoricoDaCapacidadeDePagamento>();
        }

        public int Id { get; set; }
        public int IdAnaliseSureg { get; set; }
        public string NomeColaborador { get; set; }
        public DateTime DataCriacao { get; set; }
        public int Versao { get; set; }
        public string Observacao { get; set; }
        public int? IdHistoricoProposta { get; set; }
        public int? IdHistoricoAnaliseTecnica { get; set; }
        public string ObservacaoParaOTecnico { get; set; }
        public DateTime? DataEnviadoParaRegularizacaoDeAnexo { get; set; }
        public DateTime? DataDevolvidoDaRegularizacaoDeAnexo { get; set; }

        public virtual AnaliseSureg AnaliseSureg { get; set; }
        public virtual HistoricoDaProposta HistoricoDaProposta { get; set; }
        public virtual ICollection<HistoricoAnaliseSuregAnexo> HistoricosAnaliseSuregAnexo { get; set; }
        public virtual ICollection<AnaliseCoordenador> AnalisesDoCoordenador { get; set; }
        public virtual ICollection<HistoricoAnaliseCoordenador> HistoricosAnaliseCoordenador { get; set; }
        public virtual ICollection<HistoricoDaCapacidadeDePagamento> HistoricosDaCapacidadeDePagamento { get; set; }
    }
}
