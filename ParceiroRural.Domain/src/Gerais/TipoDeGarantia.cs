/*
 * Defines a guarantee type: separate Ativo and Excluido flags, switches for requesting a grade or
 * a credit-instrument type, a Reforco count, and an AcaoDaGarantia. It also links to the
 * guarantees of this type and the attachments they require.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Gerais
{
    public class TipoDeGarantia
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public bool Ativo { get; set; }
        public bool Excluido { get; set; }
        public bool SolicitarGrau { get; set; }

        public bool SolicitarTipoDeInstrumentoDeCredito { get; set; }

        public int Reforco { get; set; }

        public bool PermitirQualquerPortePatrimonialNaCapag { get; set; }

        public AcaoDaGarantia AcaoDaGarantia { get; set; }

        /// <summary>
        /// Proposal snapshots copy only this type's Descricao as text into HistoricoDaGarantia, so
        /// later edits to the type do not change saved history.
        /// </summary>
        public virtual ICollection<Garantia> Garantias { get; set; } =
            new HashSet<Garantia>();

        public virtual ICollection<AnexoNecessarioTipoGarantia>
            AnexoNecessarioTiposDeGarantia { get; set; } =
            new HashSet<AnexoNecessarioTipoGarantia>();
    }
}
