/*
 * Flat holder of a version number and dated milestones, shared by the proposal, analysis and kit
 * loaders; each loader fills only the fields its source has and leaves the rest null.
 */
using System;

namespace ParceiroRural.Domain.Propostas
{
    public sealed class Template
    {
        public int Versao { get; set; }

        /// <summary>
        /// Non-nullable; every loader sets it, and it dates the entries for versioned rows.
        /// </summary>
        public DateTime DataCriacao { get; set; }

        public DateTime? DataEnviadoAnalisaTecnica { get; set; }

        public DateTime? DataEnviadoSureg { get; set; }

        public DateTime? DataEnviadoIntegracao { get; set; }

        public DateTime? DataRecebimentoIntegracao { get; set; }

        public DateTime? DataCancelada { get; set; }

        public DateTime? DataReprovada { get; set; }

        public DateTime? DataEnviadoCoordenador { get; set; }

        public DateTime? DataEnviadoCelulaDigitacao { get; set; }

        public DateTime? DataImpresso { get; set; }

        public DateTime? DataKitConcluido { get; set; }

        public DateTime? DataKitFinalizado { get; set; }

        public DateTime? DataKitLiberado { get; set; }

        public DateTime? DataRecursoLiberado { get; set; }

    }
}
