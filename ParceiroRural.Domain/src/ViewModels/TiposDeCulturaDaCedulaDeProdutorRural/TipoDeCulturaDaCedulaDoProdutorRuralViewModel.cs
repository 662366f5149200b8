/*
 * Builds view models from domain objects of the same names by copying fields one by one. Each
 * static Converter returns null for null input, and the culture converter calls the
 * unit-of-measure converter for its nested unit. The list of allowed animal types is converted
 * only when the caller asks for it, which keeps the default conversion from touching that
 * collection.
 */
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using System;
using System.Linq;

namespace ParceiroRural.Domain.ViewModels.TiposDeCulturaDaCedulaDeProdutorRural
{
    public sealed class TipoDeCulturaDaCedulaDoProdutorRuralViewModel
    {
        public int Id { get; set; }

        public string Nome { get; set; }
        /// <summary>
        /// The domain Grupo value is assigned directly, with no conversion.
        /// </summary>
        public GrupoDaCulturaDaCedulaDoProdutorRural Grupo { get; set; }
        public TipoDeMedidaDaCedulaDoProdutorRuralViewModel UnidadeDeMedida { get; set; }

        /// <summary>
        /// These flags mirror the domain flags one to one; a new flag needs both a property here
        /// and a matching assignment in Converter, or it silently stays false.
        /// </summary>
        public bool Ativo { get; set; }
        public bool AreaTotal { get; set; }
        public bool DataDeColheita { get; set; }
        public bool DataDePlantio { get; set; }
        public bool FaseDeProducao { get; set; }
        public bool Periodos { get; set; }
        public bool PrecoUnitarioEsperado { get; set; }
        public bool ProducaoTotal { get; set; }
        public bool ProdutividadeEsperadaPorAnimal { get; set; }
        public bool ProdutividadeEsperadaPorHectare { get; set; }
        public bool QuantidadeDeAnimais { get; set; }
        public bool QuantidadeDeProdutoDaCpr { get; set; }
        public bool QuantidadeTotalDeAnimais { get; set; }
        public bool RegimeDeCriacao { get; set; }
        public bool Safras { get; set; }
        public bool TipoDeAnimal { get; set; }
        public bool TipoDeOvo { get; set; }

        /// <summary>
        /// Null unless Converter was called with incluirTiposDeAnimaisPermitidos set to true; it is
        /// never an empty default.
        /// </summary>
        public TipoDeAnimalDaCedulaDoProdutorRuralViewModel[] TiposDeAnimaisPermitidos { get; set; }

        public static TipoDeCulturaDaCedulaDoProdutorRuralViewModel Converter(TipoDeCulturaDaCedulaDoProdutorRural tipo, bool incluirTiposDeAnimaisPermitidos = false)
        {
            // Returning null lets callers pass an optional domain object straight through without
            // checking it first.
            if (tipo is null)
            {
                return null;
            }

            var trad = new TipoDeCulturaDaCedulaDoProdutorRuralViewModel();
            trad.Id = tipo.Id;

            trad.Nome = tipo.Nome;
            trad.Grupo = tipo.Grupo;
            // Yields null when the domain unit is null, because the nested converter applies the
            // same null check.
            trad.UnidadeDeMedida = TipoDeMedidaDaCedulaDoProdutorRuralViewModel.Converter(tipo.UnidadeDeMedida);
            trad.Ativo = tipo.Ativo;
            trad.AreaTotal = tipo.AreaTotal;
            trad.DataDeColheita = tipo.DataDeColheita;
            trad.DataDePlantio = tipo.DataDePlantio;
            trad.FaseDeProducao = tipo.FaseDeProducao;
            trad.Periodos = tipo.Periodos;
            trad.PrecoUnitarioEsperado = tipo.PrecoUnitarioEsperado;
            trad.ProducaoTotal = tipo.ProducaoTotal;
            trad.ProdutividadeEsperadaPorAnimal = tipo.ProdutividadeEsperadaPorAnimal;
            trad.ProdutividadeEsperadaPorHectare = tipo.ProdutividadeEsperadaPorHectare;
            trad.QuantidadeDeAnimais = tipo.QuantidadeDeAnimais;
            trad.QuantidadeDeProdutoDaCpr = tipo.QuantidadeDeProdutoDaCpr;
            trad.QuantidadeTotalDeAnimais = tipo.QuantidadeTotalDeAnimais;
            trad.RegimeDeCriacao = tipo.RegimeDeCriacao;
            trad.Safras = tipo.Safras;
            trad.TipoDeAnimal = tipo.TipoDeAnimal;
            trad.TipoDeOvo = tipo.TipoDeOvo;

            // When the flag is true, the domain collection must not be null, since LINQ Select
            // throws ArgumentNullException on a null source. Each element goes through the animal
            // view model converter, and ToArray takes a snapshot, so later changes to the domain
            // collection are not reflected here.
            if (incluirTiposDeAnimaisPermitidos)
                trad.TiposDeAnimaisPermitidos = tipo.TiposDeAnimaisPermitidos.Select(t => TipoDeAnimalDaCedulaDoProdutorRuralViewModel.Converter(t)).ToArray();

            return trad;
        }
    }

    public sealed class TipoDeMedidaDaCedulaDoProdutorRuralViewModel
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        /// <summary>
        /// Follows the same contract as the culture converter: null in, null out, otherwise a new
        /// object with Id and Nome copied.
        /// </summary>
        public static TipoDeMedidaDaCedulaDoProdutorRuralViewModel Converter(TipoDeMedidaDaCedulaDoProdutorRural tipo)
        {
            if (tipo is null)
            {
                return null;
            }

            var trad = new TipoDeMedidaDaCedulaDoProdutorRuralViewModel
            {
                Id = tipo.Id,
                Nome = tipo.Nome,
            };

            return trad;
        }
    }
}
