/*
 * Matches unprinted settlement letters whose settled debt is due today or earlier, for proposals
 * whose kit is concluded or has any history entry. The awaiting-settlement filter covers the later
 * due dates.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao
{
    internal sealed class FiltroPropostaComCartaAguardandoImpressao : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostaComCartaAguardandoImpressao;

        public override Expression<Func<Proposta, bool>> Predicate() => p => p.TermoDeQuitacao.DataDeImpressao == null && p.TermoDeQuitacao.DividaLiquidada.DataDeVencimento <= DateTime.Today
            && (p.Kit.DataKitConcluido != null || p.Kit.HistoricosDoKit.Any());
    }
}
