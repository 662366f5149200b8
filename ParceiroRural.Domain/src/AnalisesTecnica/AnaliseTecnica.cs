/*
 * Holds one versioned technical analysis of a proposal, linked to it by IdProposta. It records the
 * employer flag, notes, the planting date and the date the analysis was sent to Sureg. It also
 * carries the financed, own-resource, budgeted and technical-assistance amounts along with the
 * assistance percentage. Nothing here derives one amount from another, so they stay exactly as
 * assigned.
 */
using ParceiroRural.Domain.Propostas;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    public class AnaliseTecnica
    {
        public AnaliseTecnica()
        {
            HistoricosDaDaAnaliseTecnica = new HashSet<HistoricoDaAnaliseTecnica>();
            AnalisesTecnicaAnexo = new HashSet<AnaliseTecnicaAnexo>();
        }

        public int IdProposta { get; set; }
        public int? IdHistoricoProposta { get; set; }
        public int Versao { get; set; }
        public DateTime DataCriacao { get; set; }
        public bool Empregador { get; set; }
        public string Observacao { get; set; }
        public DateTime? DataPlantio { get; set; }
        public DateTime? DataEnviadoSureg { get; set; }

        public decimal ValorFinanciado { get; set; }
        public decimal ValorRecursoProprio { get; set; }
        public decimal ValorOrcado { get; set; }
        public decimal PorcentagemAstec { get; set; }
        public decimal ValorAstec { get; set; }

        public virtual ICollection<HistoricoDaAnaliseTecnica> HistoricosDaDaAnaliseTecnica { get; set; }
        public virtual ICollection<AnaliseTecnicaAnexo> AnalisesTecnicaAnexo { get; set; }

        public virtual Proposta Proposta { get; set; }
    }
}
