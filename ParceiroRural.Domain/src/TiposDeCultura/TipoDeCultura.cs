/*
 * Models a crop type as a plain entity, plus its sub-crop, with flags that say which extra data a
 * proposal for that crop must ask for. `Pecuaria` and `Agricola` are read-only and derived from
 * `FinalidadeDaCultura`, so that enum is the single stored source for both. Child collections
 * start as empty `HashSet` instances, so a newly built crop can be added to without a null check.
 * `TipoDeSubcultura` points back to its parent through `IdTipoCultura` and the `TipoDeCultura`
 * navigation property.
 */
using System.Collections.Generic;
using IronBug.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.SistemasDeProducao;
using ParceiroRural.Domain.TiposDeEmprestimos;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.TecnologiaDoTipoDeCulturas;
using ParceiroRural.Domain.TiposDeCultura.Enums;

namespace ParceiroRural.Domain.TiposDeCultura
{
    public class TipoDeCultura
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public bool SolicitarDataPlantio { get; set; }
        public string UnidadeMedida { get; set; }
        public bool Ativo { get; set; }
        public bool Excluido { get; set; }
        public bool UsadoNoCadastroDeProdutividade { get; set; }
        public bool SolicitarSafra { get; set; }
        public bool SolicitarTipoDeAdDoSolo { get; set; }
        public bool AtividadeBovina { get; set; }
        public bool AtividadeAvicola { get; set; }

        /// <summary>
        /// Both values are computed on every read and have no setter, so changing
        /// `FinalidadeDaCultura` flips them together. They are never both true, and both are false
        /// when the enum holds any value other than these two.
        /// </summary>
        public bool Pecuaria => FinalidadeDaCultura == FinalidadeDaCultura.Pecuaria;
        public bool Agricola => FinalidadeDaCultura == FinalidadeDaCultura.Agricola;
        public string Codigo { get; set; }
        public bool Favorito { get; set; }
        public FinalidadeDaCultura FinalidadeDaCultura { get; set; }
        public bool BovinosCorte { get; set; }
        public bool BovinosLeite { get; set; }

        public virtual ICollection<Proposta> Propostas { get; set; } = new HashSet<Proposta>();
        public virtual ICollection<TipoDeSubcultura> TiposDeSubcultura { get; set; } = new HashSet<TipoDeSubcultura>();
        public virtual ICollection<SistemaDeProducao> SistemasDeProducao { get; set; } = new HashSet<SistemaDeProducao>();
        public virtual ICollection<RenovacaoSimplificada> RenovacoesSimplificadas { get; set; } = new HashSet<RenovacaoSimplificada>();
        /// <summary>
        /// Entries here are the same `CodigoDeExcecaoPelaCultura` rows a loan type lists.
        /// `SalvadorDeTipoDeEmprestimo` tells them apart by `IdTipoDeCultura` when it reconciles a
        /// loan type's exception codes.
        /// </summary>
        public virtual ICollection<CodigoDeExcecaoPelaCultura> CodigosDeExcecaoPelaCultura { get; set; } = new HashSet<CodigoDeExcecaoPelaCultura>();
        public virtual ICollection<SeguroProagro> SegurosProagro { get; set; } = new HashSet<SeguroProagro>();
        public virtual ICollection<TecnologiaDoTipoDeCultura> TecnologiasDoTipoDeCultura { get; set; } = new HashSet<TecnologiaDoTipoDeCultura>();
    }

    /// <summary>
    /// Sub-crop with a decimal `Valor`. It carries its own `Excluido` flag and implements
    /// `IExclusaoLogica`, while `TipoDeCultura` keeps `Excluido` without that interface.
    /// </summary>
    public class TipoDeSubcultura : IExclusaoLogica
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// Foreign key to the parent crop. It must match the `Id` of the `TipoDeCultura` held in
        /// the navigation property below.
        /// </summary>
        public int IdTipoCultura { get; set; }
        public bool Excluido { get; set; }

        public virtual TipoDeCultura TipoDeCultura { get; set; }
    }
}
