/*
 * Links a technical analysis to a land registration, with the financed area, a description of the
 * benefited property, the registration type and the nested registration details.
 */
using ParceiroRural.Domain.AnalisesTecnica.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnaliseTecnicaMatriculaViewModel
    {
        public int Id { get; set; }

        public int IdAnaliseTecnica { get; set; }

        public int IdMatricula { get; set; }

        public decimal AreaFinanciada { get; set; }

        public string DescricaoDoImovelBeneficiado { get; set; }

        public TipoDeMatricula Tipo { get; set; }

        public MatriculaViewModel Matricula { get; set; }
    }
}
