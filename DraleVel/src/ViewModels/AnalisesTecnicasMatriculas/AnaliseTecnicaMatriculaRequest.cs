using ParceiroRural.Domain.AnalisesTecnica.Enums;

namespace ParceiroRural.Domain.ViewModels.AnalisesTecnicasMatriculas
{
    /// <summary>
    /// Land record of a technical analysis as the form posts it; a Matricula without IdCidade takes
    /// the city of its Oficio.
    /// </summary>
    public sealed class AnaliseTecnicaMatriculaRequest
    {
        public int Id { get; set; }
        public int IdAnaliseTecnica { get; set; }
        public int IdMatricula { get; set; }
        public decimal AreaFinanciada { get; set; }
        public TipoDeMatricula Tipo { get; set; }
        public string DescricaoDoImovelBeneficiado { get; set; }
        public MatriculaViewModel Matricula { get; set; }
    }

    /// <summary>
    /// Links an existing land record (IdMatricula) to the analysis of the proposal IdProposta.
    /// </summary>
    public sealed class VincularAnaliseTecnicaRequest
    {
        public int IdMatricula { get; set; }
        public int IdProposta { get; set; }
    }
}
