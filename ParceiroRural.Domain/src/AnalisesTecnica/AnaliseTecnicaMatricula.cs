/*
 * Links one registry (Matricula) to a technical analysis. It records the financed area, the type
 * and the description of the beneficiary property, which GeradorDeTextoDaAnalise reads back and
 * reuses for later proposals.
 */
using ParceiroRural.Domain.AnalisesTecnica.Enums;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    public class AnaliseTecnicaMatricula
    {
        public int Id { get; set; }

        public int IdAnaliseTecnica { get; set; }
        public int IdMatricula { get; set; }

        public decimal AreaFinanciada { get; set; }
        public string DescricaoDoImovelBeneficiado { get; set; }
        public TipoDeMatricula Tipo { get; set; }

        public virtual Proposta Proposta { get; set; }
        public virtual Matricula Matricula { get; set; }
    }
}
