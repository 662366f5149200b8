/*
 * Carries the data of one Proagro insurance request: the proposal, requester, crop, event, soil
 * and cultivar ids, its version and status, and start and end dates for the event, planting and
 * harvest periods.
 */
using ParceiroRural.Domain.SegurosProagro.Enums;
using System;


namespace ParceiroRural.Domain.ViewModels
{
    public sealed class SeguroProagroViewModel
    {
        public int IdProposta { get; set; }
        public int IdUsuarioSolicitante { get; set; }
        public int IdTipoDeCultura { get; set; }
        public int IdEventoProagro { get; set; }
        public int IdTipoDeSolo { get; set; }
        /// <summary>
        /// IdTipoDeAdDoSolo and DataDeFinalizacao are the only nullable members and may be null,
        /// while the other ids and dates default to 0 or DateTime.MinValue when not assigned.
        /// </summary>
        public int? IdTipoDeAdDoSolo { get; set; }
        public int IdTipoDeCultivar { get; set; }
        public int Versao { get; set; }
        public DateTime DataDeCriacao { get; set; }
        public DateTime? DataDeFinalizacao { get; set; }
        public StatusDoSeguroProagro Status { get; set; }
        public DateTime DataInicialDoEvento { get; set; }
        public DateTime DataFinalDoEvento { get; set; }
        public DateTime DataInicialDoPlantio { get; set; }
        public DateTime DataFinalDoPlantio { get; set; }
        public DateTime DataInicialDaColheita { get; set; }
        public DateTime DataFinalDaColheita { get; set; }
        public DateTime DataDoUltimoStatus { get; set; }
    }
}
