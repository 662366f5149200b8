/*
 * Matches proposals whose status is KitAdicionalLiberado and reports the
 * PropostaComKitAdicionalLiberado search entry. The filter is a single equality test with no
 * further conditions.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaComKitAdicionalLiberado : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaComKitAdicionalLiberado;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.KitAdicionalLiberado;
        }
    }
}
