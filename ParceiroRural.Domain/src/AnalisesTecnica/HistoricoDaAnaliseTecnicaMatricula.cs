/*
 * Copy of one matrícula's details inside a technical-analysis snapshot. Number, office
 * description, areas, creation date and property description are stored as plain values, with no
 * foreign key to a Matricula row.
 */
using System;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    public class HistoricoDaAnaliseTecnicaMatricula
    {
        public int Id { get; set; }
        public int IdHistorico { get; set; } 
        public decimal AreaFinanciada { get; set; }
        public string NumeroDaMatricula { get; set; }
        public string DescricaoDoOficio { get; set; }
        public decimal AreaTotal { get; set; }
        public DateTime DataDeCriacao { get; set; }
        public string DescricaoDoImovelBeneficiado { get; set; }

        public virtual HistoricoDaAnaliseTecnica Historico { get; set; }
    }
}
