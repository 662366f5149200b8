/*
 * Dashboard filter for active proposals in plain Edicao status. Proposals with an inactivity date
 * do not match, and neither do those in other editing statuses such as EdicaoDevolvidoPeloTecnico.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaEmEdicao : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmEdicao;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.Edicao && p.DataDeInatividade == null;
        }
    }
}
