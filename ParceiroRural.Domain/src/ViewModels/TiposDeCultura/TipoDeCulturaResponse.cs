/*
 * Flattens a crop-type entity into a response record for callers. The outer Converter copies the
 * scalar fields one to one, drops deleted sub-types and maps the rest through the nested
 * Converter. It then expands the technology list to one entry per Tecnologia member, taking each
 * base value from the entity's matching record when one exists.
 */
using ParceiroRural.Domain.TecnologiaDoTipoDeCulturas;
using ParceiroRural.Domain.TiposDeCultura;
using ParceiroRural.Domain.TiposDeCultura.Enums;
using IronBug.Helpers;
using System;
using System.Linq;

namespace ParceiroRural.Domain.ViewModels.TiposDeCultura
{
    /// <summary>
    /// Record equality compares the two arrays by reference, so two responses built from the same
    /// entity separately are not equal.
    /// </summary>
    public sealed record TipoDeCulturaResponse
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public bool SolicitarDataPlantio { get; set; }
        public string UnidadeMedida { get; set; }
        public bool Ativo { get; set; }
        /// <summary>
        /// Copied as is: Converter filters deleted sub-types, but a deleted crop type itself still
        /// converts with this flag set.
        /// </summary>
        public bool Excluido { get; set; }
        public bool UsadoNoCadastroDeProdutividade { get; set; }
        public bool SolicitarSafra { get; set; }
        public bool SolicitarTipoDeAdDoSolo { get; set; }
        public bool AtividadeBovina { get; set; }
        public bool AtividadeAvicola { get; set; }
        public string Codigo { get; set; }
        public bool Favorito { get; set; }
        /// <summary>
        /// The enum value is copied without checking that it is a defined member.
        /// </summary>
        public FinalidadeDaCultura FinalidadeDaCultura { get; set; }
        public bool BovinosCorte { get; set; }
        public bool BovinosLeite { get; set; }
        /// <summary>
        /// After Converter this is never null, though it can be empty, and it keeps the entity's
        /// collection order minus deleted entries.
        /// </summary>
        public TipoDeSubculturaResponse[] TiposDeSubcultura { get; set; }
        /// <summary>
        /// The length follows the enum, not the entity. For example, an enum with three members and
        /// an entity with one technology record gives three entries, two of them with a null
        /// ValorBase.
        /// </summary>
        public TecnologiaResponse[] TecnologiasDoTipoDeCultura { get; set; }

        /// <summary>
        /// Unlike the outer record, equality here compares by value, since every property is a
        /// value type or a string.
        /// </summary>
        public sealed record TipoDeSubculturaResponse
        {
            public int Id { get; set; }
            public int IdTipoCultura { get; set; }
            public string Descricao { get; set; }
            public decimal Valor { get; set; }

            /// <summary>
            /// Copies the four fields and does not look at Excluido, so callers that must skip
            /// deleted sub-types filter before calling, as the outer Converter does.
            /// </summary>
            public static TipoDeSubculturaResponse Converter(Domain.TiposDeCultura.TipoDeSubcultura tipoDeSubcultura) =>
                new()
                {
                    Id = tipoDeSubcultura.Id,
                    IdTipoCultura = tipoDeSubcultura.IdTipoCultura,
                    Descricao = tipoDeSubcultura.Descricao,
                    Valor = tipoDeSubcultura.Valor
                };
        }

        public sealed record TecnologiaResponse
        {
            /// <summary>
            /// Set from EnumHelper.DisplayName for the member, next to the raw value in Tecnologia.
            /// </summary>
            public string NomeDaTecnologia { get; set; }
            public Tecnologia Tecnologia { get; set; }
            /// <summary>
            /// Null means the crop type has no record for this technology. It does not mean zero.
            /// </summary>
            public decimal? ValorBase { get; set; }
        }

        /// <summary>
        /// Both collections on the entity must be non-null, or the LINQ calls throw. Deleted
        /// sub-types are dropped.
        /// </summary>
        public static TipoDeCulturaResponse Converter(Domain.TiposDeCultura.TipoDeCultura tipoDeCultura)
        {
            // Lists every defined member, sorted by underlying value. Adding a member to the enum
            // adds an entry to every response.
            var todasAsTecnologias = Enum.GetValues(typeof(Tecnologia)).Cast<Tecnologia>().ToList();

            // If the entity holds two records for the same technology, FirstOrDefault keeps the
            // first in collection order and ignores the rest. The lookup scans the records once
            // per enum member.
            return new TipoDeCulturaResponse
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
                Codigo = tipoDeCultura.Codigo,
                Favorito = tipoDeCultura.Favorito,
                FinalidadeDaCultura = tipoDeCultura.FinalidadeDaCultura,
                BovinosCorte = tipoDeCultura.BovinosCorte,
                BovinosLeite = tipoDeCultura.BovinosLeite,
                TiposDeSubcultura = tipoDeCultura.TiposDeSubcultura.Where(t => !t.Excluido)
                .Select(TipoDeSubculturaResponse.Converter).ToArray(),
                TecnologiasDoTipoDeCultura = todasAsTecnologias.Select(tecnologia => new TecnologiaResponse
                {
                    NomeDaTecnologia = EnumHelper.DisplayName(tecnologia),
                    Tecnologia = tecnologia,
                    ValorBase = tipoDeCultura.TecnologiasDoTipoDeCultura.FirstOrDefault(q => q.Tecnologia == tecnologia)?.ValorBase
                }).ToArray()
            };
        }
    }
}
