/*
 * Mutable record of the data-entry cell's work on a proposal: when and by whom the operation was
 * registered, the SIAC note number and due date, and the credit approval date.
 */
using System;

namespace DraleVel.Models
{
    public interface IAnaliseCelulaDigitacao
    {
        DateTime? DataOperacaoCadastrada { get; set; }
        int? IdColaboradorCadastrouOperacao { get; set; }
        string NumeroCedulaSiac { get; set; }
        DateTime? VencimentoCedulaSiac { get; set; }
        DateTime? DataDaAprovacaoDeCredito { get; set; }
    }
}
