/*
 * Matches proposals whose status is in the StatusDaPropostaAgrupado.Ativas set. The class is left
 * unsealed, so subclasses can reuse this predicate.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal class FiltroPropostaAtiva : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasAtivas;

        public override Expression<Func<Proposta, bool>> Predicate() => p => StatusDaPropostaAgrupado.Ativas.Contains(p.Status);
    }
}
