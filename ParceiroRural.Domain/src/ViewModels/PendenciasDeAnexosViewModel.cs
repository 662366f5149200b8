/*
 * Groups pending-attachment entries under one proposal. Each PendenciaDeAnexoViewModel records who
 * flagged it, who attached the file, its type, status, reason, optional deadline and dates.
 */
using System;
using ParceiroRural.Domain.PendenciasDeAnexo.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class PendenciasDeAnexosViewModel
    {
        public int IdProposta { get; set; }

        public PendenciaDeAnexoViewModel[] Pendencias { get; set; }
    }

    public sealed class PendenciaDeAnexoViewModel
    {
        public int Id { get; set; }

        public int IdProposta { get; set; }

        public int IdAnexo { get; set; }

        /// <summary>
        /// Nullable, like IdUsuarioAnexou, so an entry can exist without either person recorded.
        /// </summary>
        public int? IdColaboradorMarcouComoPendencia { get; set; }

        public int? IdUsuarioAnexou { get; set; }

        public int IdTipoPendencia { get; set; }

        public StatusAnexoPendencia Status { get; set; }

        public DateTime DataMarcadoComoPendencia { get; set; }

        /// <summary>
        /// DataAnexado and DataFinalizado are nullable, while DataMarcadoComoPendencia is not.
        /// </summary>
        public DateTime? DataAnexado { get; set; }

        public DateTime? DataFinalizado { get; set; }

        public string Motivo { get; set; }

        public int? Prazo { get; set; }
    }
}
