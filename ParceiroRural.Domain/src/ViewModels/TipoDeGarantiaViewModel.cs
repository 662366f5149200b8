using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    /// <summary>
    /// Guarantee type as edited on its screen (the settings of TipoDeGarantia).
    /// </summary>
    public sealed class TipoDeGarantiaViewModel
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public bool Ativo { get; set; }
        public bool Excluido { get; set; }
        public bool SolicitarGrau { get; set; }
        public bool SolicitarTipoDeInstrumentoDeCredito { get; set; }
        public int Reforco { get; set; }
        public bool PermitirQualquerPortePatrimonialNaCapag { get; set; }
        public AcaoDaGarantia AcaoDaGarantia { get; set; }
    }
}
