/*
 * The central claim entity, keyed by IdProposta, which it shares with its proposal. It holds the
 * event, planting and harvest date ranges, the status and its date, and the first-print stamp. Its
 * navigation collections start as empty sets, so a new instance never has them null.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Proagros;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Protec;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.TiposDeCultura;

namespace ParceiroRural.Domain.SegurosProagro
{
    public class SeguroProagro
    {
        /// <summary>
        /// Used as the key. Related records point to it through IdSeguroProagro, and lookups in
        /// this namespace match on it.
        /// </summary>
        public int IdProposta { get; set; }
        public int IdUsuarioSolicitante { get; set; }
        public int IdTipoDeCultura { get; set; }
        public int IdEventoProagro { get; set; }
        public int IdTipoDeSolo { get; set; }
        /// <summary>
        /// Nullable, so this soil attribute is optional.
        /// </summary>
        public int? IdTipoDeAdDoSolo { get; set; }
        public int IdTipoDeCultivar { get; set; }
        /// <summary>
        /// Stays null until the composed PDF is first generated, then is set once together with
        /// DataDaImpressaoDaCop.
        /// </summary>
        public int? IdColaboradorQueImprimiuACop { get; set; }
        public DateTime DataDeCriacao { get; set; }
        public DateTime? DataDeFinalizacao { get; set; }
        /// <summary>
        /// A new claim starts as EmEdicao. A newly created opinion copies this value as it stands.
        /// </summary>
        public StatusDoSeguroProagro Status { get; set; }

        public DateTime DataInicialDoEvento { get; set; }
        public DateTime DataFinalDoEvento { get; set; }

        public DateTime DataInicialDoPlantio { get; set; }
        public DateTime DataFinalDoPlantio { get; set; }

        public DateTime DataInicialDaColheita { get; set; }
        public DateTime DataFinalDaColheita { get; set; }

        /// <summary>
        /// Set to the creation time when a claim is first saved.
        /// </summary>
        public DateTime DataDoUltimoStatus { get; set; }
        public DateTime? DataDaImpressaoDaCop { get; set; }

        public virtual Proposta Proposta { get; set; }
        public virtual Usuario UsuarioSolicitante { get; set; }
        public virtual TipoDeCultura TipoDeCultura { get; set; }
        public virtual EventoProagro EventoProagro { get; set; }
        public virtual TipoDeSolo TipoDeSolo { get; set; }
        public virtual TipoDeAdDoSolo TipoDeAdDoSolo { get; set; }
        public virtual TipoDeCultivar TipoDeCultivar { get; set; }
        public virtual Colaborador ColaboradorQueImprimiuACop { get; set; }
        public virtual SeguroProagroAcionado SeguroProagroAcionado { get; set; }
        public virtual ProcessoDeDesistenciaDoSeguroProagro ProcessoDeDesistenciaDoSeguroProagro { get; set; }
        /// <summary>
        /// Initialized to empty sets so code such as Where on AnexosDoSeguroProagro works on a
        /// freshly built instance.
        /// </summary>
        public virtual ICollection<HistoricoDoSeguroProagro> Historicos { get; set; } = new HashSet<HistoricoDoSeguroProagro>();
        public virtual ICollection<AnexoDoSeguroProagro> AnexosDoSeguroProagro { get; set; } = new HashSet<AnexoDoSeguroProagro>();
        public virtual ICollection<ParecerDoSeguroProagro> Pareceres { get; set; } = new HashSet<ParecerDoSeguroProagro>();
    }
}
