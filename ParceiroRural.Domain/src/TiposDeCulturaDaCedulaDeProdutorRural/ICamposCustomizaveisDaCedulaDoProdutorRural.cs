/*
 * Sixteen read-write bool properties, one for each customisable field of a rural producer note,
 * and an implementing type must expose all of them. Per-hectare and per-animal productivity are
 * separate flags, as are QuantidadeDeAnimais and QuantidadeTotalDeAnimais.
 */
namespace ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural
{
    public interface ICamposCustomizaveisDaCedulaDoProdutorRural
    {
        bool AreaTotal { get; set; }
        bool DataDeColheita { get; set; }
        bool DataDePlantio { get; set; }
        bool FaseDeProducao { get; set; }
        bool Periodos { get; set; }
        bool PrecoUnitarioEsperado { get; set; }
        bool ProducaoTotal { get; set; }
        bool ProdutividadeEsperadaPorHectare { get; set; }
        bool ProdutividadeEsperadaPorAnimal { get; set; }
        bool QuantidadeDeAnimais { get; set; }
        bool QuantidadeDeProdutoDaCpr { get; set; }
        bool QuantidadeTotalDeAnimais { get; set; }
        bool RegimeDeCriacao { get; set; }
        bool Safras { get; set; }
        bool TipoDeAnimal { get; set; }
        bool TipoDeOvo { get; set; }

    }
}
