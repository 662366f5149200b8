/*
 * Holds the cedula do produtor rural data attached to one proposal: an optional crop type or
 * animal type, quantities, unit prices, periods and harvests, and enum choices for production
 * phase, breeding regime and egg type. Every scalar besides IdProposta is nullable or a string, so
 * a record can be stored partly filled.
 */
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.SistemasDeProducao;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;

namespace ParceiroRural.Domain.CedulasDeProdutorRural
{
    public class CedulaDoProdutorRural
    {
        public int IdProposta { get; set; }
        public int? IdTipoDeCultura { get; set; }
        public int? AnosExercicioParaJuridica { get; set; }
        public decimal? AreaTotal { get; set; }
        public FaseDeProducaoDaCedulaDoProdutorRural? FaseDeProducao { get; set; }
        public int? Periodos { get; set; }
        public decimal? PrecoUnitarioDaComercializacao { get; set; }
        public decimal? PrecoUnitarioEsperado { get; set; }
        public decimal? PrecoUnitarioParaJuridica { get; set; }
        public int? ProducaoTotal { get; set; }
        public int? ProdutividadeEsperadaPorAnimal { get; set; }
        public int? ProdutividadeEsperadaPorHectare { get; set; }
        public int? QuantidadeDeAnimais { get; set; }
        public int? QuantidadeDeProdutoDaCpr { get; set; }
        public int? QuantidadeDoTermoDeDepositoDaComercializacao { get; set; }
        public int? QuantidadeParaJuridica { get; set; }
        public int? QuantidadeTotalDeAnimais { get; set; }
        public RegimeDeCriacaoDaCedulaDoProdutorRural? RegimeDeCriacao { get; set; }
        public int? Safras { get; set; }
        public int? IdTipoDeAnimal { get; set; }
        public TipoDeOvoDaCedulaDoProdutorRural? TipoDeOvo { get; set; }
        public string FinalidadeDoFinanciamento { get; set; }

        /// <summary>
        /// The navigation properties are virtual, so Entity Framework can substitute lazy-loading
        /// proxies. They pair with IdProposta, IdTipoDeCultura and IdTipoDeAnimal.
        /// </summary>
        public virtual Proposta Proposta { get; set; }
        public virtual TipoDeCulturaDaCedulaDoProdutorRural TipoDeCultura { get; set; }
        public virtual TipoDeAnimalDaCedulaDoProdutorRural TipoDeAnimal { get; set; }
    }
}
