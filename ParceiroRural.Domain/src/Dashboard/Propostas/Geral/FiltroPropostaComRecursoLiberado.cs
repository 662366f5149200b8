/*
 * Dashboard filter matching proposals whose kit has DataRecursoLiberado set. It checks no status,
 * so a proposal in any status, even Cancelado, matches once that date exists.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaComRecursoLiberado : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaComRecursoLiberado;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Kit.DataRecursoLiberado != null;
        }
    }
}
