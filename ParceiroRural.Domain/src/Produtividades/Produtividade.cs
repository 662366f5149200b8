/*
 * Entity holding a decimal Valor and AreaTotalPlantada for one AnoSafra within a productivity
 * group, set by an editor and optionally tied to a Proposta.
 */
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Produtividades
{
    public sealed class Produtividade
    {
        public int Id { get; set; }
        public int IdProdutividadeGrupo { get; set; }
        public int IdEditor { get; set; }
        public int? IdProposta { get; set; }
        public int AnoSafra { get; set; }
        public decimal Valor { get; set; }
        public decimal AreaTotalPlantada { get; set; }
        public Proposta Proposta { get; set; }
    }
}
