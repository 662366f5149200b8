/*
 * Counts resale requests whose proposal is waiting in any analysis stage. It accepts the statuses
 * of the AnaliseSureg group, DevolvidoDaRegularizacaoDeAnexo, the AguardandoLiberacaoDoKit group,
 * and three individual GOP and data-entry statuses. It is a superset of the Sureg-only and
 * GOP-only filters beside it.
 */
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda
{
    internal sealed class FiltroAguardandoAnalise : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.AguardandoAnalise;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            // Builds a working list from the AnaliseSureg group so that the returned-attachment
            // status and the kit-release group can be appended to it.
            List<StatusDaProposta> statuses = StatusDaPropostaAgrupado.AnaliseSureg.ToList();
            statuses.Add(StatusDaProposta.DevolvidoDaRegularizacaoDeAnexo);
            statuses.AddRange(StatusDaPropostaAgrupado.AguardandoLiberacaoDoKit);

            // These statuses are kept in a separate array, but the predicate accepts a status
            // found in either collection, so the test is their union.
            var statusDeAnalise = new[] {
                StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao,
                StatusDaProposta.BndesPrimeiraAnaliseNaGop,
                StatusDaProposta.BndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste
            };

            // Both status branches require the request to be uncancelled and to have a
            // proposal.
            return r => r.DataDeCancelamento == null && r.Proposta != null && (statuses.Contains(r.Proposta.Status) ||
                            statusDeAnalise.Contains(r.Proposta.Status));
        }
    }
}
