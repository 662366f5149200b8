/*
 * Builds a flat view of a crop type from the TipoDeCultura domain entity. The static Converter
 * copies the scalar flags one to one and projects the subculture and technology collections into
 * new lists of lighter view models, so the result keeps no reference to the entity's own
 * collections. A null entity gives null.
 */
using ParceiroRural.Domain.TiposDeCultura;
using ParceiroRural.Domain.TiposDeCultura.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class TipoDeCulturaViewModel
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public bool SolicitarDataPlantio { get; set; }
        public string UnidadeMedida { get; set; }
        public bool Ativo { get; set; }
        public bool Excluido { get; set; }
        /// <summary>
        /// Converter does not fill IdAnalise, so it is 0 on every converted instance.
        /// </summary>
        public int IdAnalise { get; set; }
        public bool UsadoNoCadastroDeProdutividade { get; set; }
        public bool SolicitarSafra { get; set; }
        public bool SolicitarTipoDeAdDoSolo { get; set; }
        public bool AtividadeBovina { get; set; }
        public bool AtividadeAvicola { get; set; }
        public bool Pecuaria { get; set; }
        public bool Agricola { get; set; }
        public string Codigo { get; set; }
        public bool Favorito { get; set; }
        public FinalidadeDaCultura FinalidadeDaCultura { get; set; }
        public bool BovinosCorte { get; set; }
        public bool BovinosLeite { get; set; }
        /// <summary>
        /// Both lists start empty, so a model built without Converter can be enumerated at once.
        /// </summary>
        public List<TipoDeSubculturaBaseViewModel> TiposDeSubcultura { get; set; } = new List<TipoDeSubculturaBaseViewModel>();
        public List<TecnologiaDoTipoDeCulturaViewModel> TecnologiasDoTipoDeCultura { get; set; } = new List<TecnologiaDoTipoDeCulturaViewModel>();

        public static TipoDeCulturaViewModel Converter(TipoDeCultura tipoDeCultura)
        {
            if (tipoDeCultura == null)
                return null;

            // ToList runs both Select projections at once, so an entity with two subcultures and
            // no technologies yields lists of 2 and 0 items. If either source collection is null,
            // Select throws ArgumentNullException. For subcultures only Id, Descricao and Valor
            // are copied. For technologies only Id, Tecnologia and ValorBase are copied, which
            // leaves IdTipoCultura at 0.
            return new TipoDeCulturaViewModel
            {
                Id = tipoDeCultura.Id,
                Descricao = tipoDeCultura.Descricao,
                SolicitarDataPlantio = tipoDeCultura.SolicitarDataPlantio,
                UnidadeMedida = tipoDeCultura.UnidadeMedida,
                Ativo = tipoDeCultura.Ativo,
                Excluido = tipoDeCultura.Excluido,
                UsadoNoCadastroDeProdutividade = tipoDeCultura.UsadoNoCadastroDeProdutividade,
                SolicitarSafra = tipoDeCultura.SolicitarSafra,
                SolicitarTipoDeAdDoSolo = tipoDeCultura.SolicitarTipoDeAdDoSolo,
                AtividadeBovina = tipoDeCultura.AtividadeBovina,
                AtividadeAvicola = tipoDeCultura.AtividadeAvicola,
                Pecuaria = tipoDeCultura.Pecuaria,
                Agricola = tipoDeCultura.Agricola,
                Codigo = tipoDeCultura.Codigo,
                Favorito = tipoDeCultura.Favorito,
                FinalidadeDaCultura = tipoDeCultura.FinalidadeDaCultura,
                BovinosCorte = tipoDeCultura.BovinosCorte,
                BovinosLeite = tipoDeCultura.BovinosLeite,
                TiposDeSubcultura = tipoDeCultura.TiposDeSubcultura.Select(q => new TipoDeSubculturaBaseViewModel
                {
                    Id = q.Id,
                    Descricao = q.Descricao,
                    Valor = q.Valor
                }).ToList(),
                TecnologiasDoTipoDeCultura = tipoDeCultura.TecnologiasDoTipoDeCultura.Select(q=> new TecnologiaDoTipoDeCulturaViewModel
                {
                    Id = q.Id,
                    Tecnologia = q.Tecnologia,
                    ValorBase = q.ValorBase
                }).ToList()
            };
        }

    }
}
