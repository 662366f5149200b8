/*
 * Carries one RenovacaoSimplificada row with the associate's name, document and account, the names
 * of the unit and the culture type, a cancellation date and an optional proposal link.
 */
using Helper;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    [FastReflectionDefault]
    public sealed class RenovacaoSimplificadaViewModel
    {
        public int Id { get; set; }
        public int IdAssociado { get; set; }
        public int IdTipoDeCultura { get; set; }
        public int? IdProposta { get; set; }
        public DateTime Data { get; set; }
        public DateTime? DataDeCancelamento { get; set; }
        public string NomeDoAssociado { get; set; } = null!;
        public string DocumentoDoAssociado { get; set; } = null!;
        public string ContaCorrenteDoAssociado { get; set; } = null!;
        public string NomeDaUnidadeDeAtendimento { get; set; } = null!;
        public string NomeDoTipoDeCultura { get; set; } = null!;
        /// <summary>
        /// Stored separately from IdProposta, and nothing in this class keeps the two consistent.
        /// </summary>
        public bool TemPropostaRelacionada { get; set; }
    }
}
