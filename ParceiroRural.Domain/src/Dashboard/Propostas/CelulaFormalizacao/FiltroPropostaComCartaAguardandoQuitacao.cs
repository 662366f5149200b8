/*
 * Has the same conditions as the awaiting-printing filter except that the due date must be after
 * today. On any given day, at most one of the two matches a proposal.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao
{
    internal sealed class FiltroPropostaComCartaAguardandoQuitacao : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostaComCartaAguardandoQuitacao;

        public override Expression<Func<Proposta, bool>> Predicate() => p => p.TermoDeQuitacao.DataDeImpressao == null && p.TermoDeQuitacao.DividaLiquidada.DataDeVencimento > DateTime.Today
            && (p.Kit.DataKitConcluido != null || p.Kit.HistoricosDoKit.Any());
    }
}
