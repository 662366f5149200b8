/*
 * Catch-all filter for the Todas option: its predicate accepts every proposal, and it overrides
 * Grupo to return "Geral".
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroTodas : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.Todas;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => true;
        }

        public override string Grupo()
        {
            return "Geral";
        }
    }
}
