/*
 * Matches proposals whose settlement letter has a print date. The class is left unsealed so the
 * last-days variant can extend this predicate with a date window.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao
{
    internal class FiltroPropostaComCartaImpressas : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostaComCartaImpressas;

        public override Expression<Func<Proposta, bool>> Predicate() => p => p.TermoDeQuitacao.DataDeImpressao != null;
    }
}
