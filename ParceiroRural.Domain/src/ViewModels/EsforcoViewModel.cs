/*
 * A flat record that ties a user and a proposal to a start time, an optional end time, a location
 * enum value and a version number.
 */
using ParceiroRural.Domain.Esforcos.Enums;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class EsforcoViewModel
    {
        public int Id { get; set; }

        public int IdUsuario { get; set; }

        public int IdProposta { get; set; }

        public DateTime DataInicial { get; set; }

        /// <summary>
        /// Nullable, unlike DataInicial, so an entry can exist without an end time.
        /// </summary>
        public DateTime? DataFinal { get; set; }

        public LocalDoEsforco Local { get; set; }

        public int Versao { get; set; }
    }
}
