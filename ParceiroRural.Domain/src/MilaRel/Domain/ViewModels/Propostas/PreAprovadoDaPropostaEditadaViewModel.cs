/*
 * Maps a PreAprovado domain object to a view record for an edited proposal by copying its approval
 * flag and two available amounts one to one.
 */
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.ViewModels.Propostas
{
    public sealed record PreAprovadoDaPropostaEditadaViewModel
    {
        public bool Aprovado { get; set; }
        public decimal ValorDisponivelNoLimitador { get; set; }
        public decimal ValorDisponivelParaOCusteioOuInvestimento { get; set; }

        /// <summary>
        /// A null source yields null rather than an empty record, so callers can tell missing
        /// pre-approval data apart from a false Aprovado with zero amounts.
        /// </summary>
        public static PreAprovadoDaPropostaEditadaViewModel Converter(PreAprovado preAprovado)
        {
            if (preAprovado == null)
            {
                return null;
            }

            return new PreAprovadoDaPropostaEditadaViewModel
            {
                Aprovado = preAprovado.Aprovado,
                ValorDisponivelNoLimitador = preAprovado.ValorDisponivelNoLimitador,
                ValorDisponivelParaOCusteioOuInvestimento = preAprovado.ValorDisponivelParaOCusteioOuInvestimento
            };
        }
    }
}
