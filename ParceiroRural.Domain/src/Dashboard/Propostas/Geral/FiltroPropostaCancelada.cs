/*
 * Dashboard filter matching proposals whose status is Cancelado. It is not sealed, and
 * FiltroPropostaCanceladaUltimosDias derives from it to reuse its search option and extend its
 * predicate.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal class FiltroPropostaCancelada : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaCancelada;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.Cancelado;
        }
    }
}
