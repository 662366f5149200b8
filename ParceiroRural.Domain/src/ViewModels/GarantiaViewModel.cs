/*
 * Describes one guarantee of a proposal by its type id and type name. It also holds optional
 * nullable Grau and Reforco values, a justification text and two Solicitar boolean flags.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class GarantiaViewModel
    {
        public int Id { get; set; }

        public int IdProposta { get; set; }

        public int IdTipoGarantia { get; set; }

        public int? Grau { get; set; }

        public int? Reforco { get; set; }

        public string JustificativaGrau { get; set; }

        public string NomeTipoDeGarantia { get; set; }

        public bool SolicitarGrau { get; set; }

        public bool SolicitarTipoDeInstrumentoDeCredito { get; set; }
    }
}
