/*
 * Extension methods that return the HTML of a payment-capacity record matching the association's
 * current Versao. They search CapacidadeDePagamentos first and fall back to
 * HistoricoCapacidadeDePagamentos. The two methods differ only in which version field must equal
 * Versao.
 */
using System.Linq;
using TelroZa.Context.Interfaces;

namespace TelroZa.Context.Interfaces
{
    public static class AssociacaoComHistoricoDeCapacidadeHelper
    {
        public static string HtmlParaUnidadeDeAtendimento(this IAssociacaoComHistoricoDeCapacidade associacao)
        {
            // A record whose proposal and Sureg versions are equal is skipped in both lists. A
            // match with null Html also falls through to the history list, and if nothing is found
            // the result is null.
            string html =
                associacao.CapacidadeDePagamentos.FirstOrDefault(
                    q => q.VersaoDaProposta == associacao.Versao && q.VersaoDaProposta != q.VersaoDaSureg)?.Html ??
                associacao.HistoricoCapacidadeDePagamentos.FirstOrDefault(
                    q => q.VersaoDaProposta == associacao.Versao && q.VersaoDaProposta != q.VersaoDaSureg)?.Html;
            return html;
        }

        public static string HtmlParaSureg(this IAssociacaoComHistoricoDeCapacidade associacao)
        {
            // The same search keyed on VersaoDaSureg. With Versao 3, a record with proposal
            // version 2 and Sureg version 3 matches here but not in HtmlParaUnidadeDeAtendimento.
            string html =
                associacao.CapacidadeDePagamentos.FirstOrDefault(
                    q => q.VersaoDaSureg == associacao.Versao && q.VersaoDaProposta != q.VersaoDaSureg)?.Html ??
                associacao.HistoricoCapacidadeDePagamentos.FirstOrDefault(
                    q => q.VersaoDaSureg == associacao.Versao && q.VersaoDaProposta != q.VersaoDaSureg)?.Html;

            return html;
        }
    }
}
