/*
 * Dashboard filter, shown as "Em análise da ASTEC", for proposals in AnaliseTecnica status that
 * have no DataDeInatividade. Proposals in the same status that have an inactivity date are left
 * out.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaEmAnaliseTecnica : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmAnaliseTecnica;
        }

        public override string Texto()
        {
            return "Em análise da ASTEC";
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.AnaliseTecnica && p.DataDeInatividade == null;
        }
    }
}
