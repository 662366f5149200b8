/*
 * Describes one debit against a rateio for a collaborator, with its amount, date and remaining
 * balance, plus the names and descriptions of the proposal, member, collaborator and loan type.
 */
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class DebitoDeRateioViewModel
    {
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so a debit can exist without a proposal.
        /// </summary>
        public int? IdProposta { get; set; }
        public int IdRateio { get; set; }
        public int IdColaborador { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
        public DateTime DataDeDebito { get; set; }
        public decimal Saldo { get; set; }
        public string FonteDeRecurso { get; set; }
        public string VersaoDaProposta { get;  set; }
        public string ContaCorrenteDoAssociado { get; set; }
        public string NomeDoAssociado { get; set; }
        public string NomeDoColaborador { get;  set; }
        public string NomeDoTipoDeEmprestimo { get; set; }
        public decimal ValorFinanciado { get; set; }
    }
}
