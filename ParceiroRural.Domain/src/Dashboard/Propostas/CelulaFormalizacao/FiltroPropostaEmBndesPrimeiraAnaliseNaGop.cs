/*
 * Defines four dossier filters, each matching one BNDES GOP analysis status by equality under a
 * search key of the same name. The first-analysis pair appears in the typing cell's dossier list.
 * The second-analysis pair appears in the formalization cell's pré formalística group.
 */
using ParceiroRural.Domain.Dashboard.Dossies;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao
{
    internal sealed class FiltroPropostaEmBndesPrimeiraAnaliseNaGop : FiltroDeDossie
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.BndesPrimeiraAnaliseNaGop;

        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.BndesPrimeiraAnaliseNaGop;
    }

    /// <summary>
    /// Kept as a separate filter so the adjustment-request status of the first analysis gets its
    /// own search key and dashboard entry.
    /// </summary>
    internal sealed class FiltroPropostaEmBndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste : FiltroDeDossie
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.BndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste;

        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.BndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste;
    }

    internal sealed class FiltroPropostaEmBndesSegundaAnaliseNaGop : FiltroDeDossie
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.BndesSegundaAnaliseNaGop;

        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.BndesSegundaAnaliseNaGop;
    }

    /// <summary>
    /// The second-analysis counterpart of the adjustment-request filter, listed last in the
    /// formalization pré formalística group.
    /// </summary>
    internal sealed class FiltroPropostaEmBndesSegundaAnaliseNaGopSolicitacaoDeAjuste : FiltroDeDossie
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.BndesSegundaAnaliseNaGopSolicitacaoDeAjuste;

        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.BndesSegundaAnaliseNaGopSolicitacaoDeAjuste;
    }
}
