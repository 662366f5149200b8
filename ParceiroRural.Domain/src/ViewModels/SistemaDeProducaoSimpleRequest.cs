using ParceiroRural.Domain.SistemasDeProducao.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    /// <summary>
    /// Production system without its crop links, as listed for and sent back from the SUREG
    /// analysis.
    /// </summary>
    public sealed class SistemaDeProducaoSimpleRequest
    {
        public int Id { get; set; }
        public TipoDeSistemaDeProducao Tipo { get; set; }
        public int Codigo { get; set; }
        public string Nome { get; set; }
    }
}
