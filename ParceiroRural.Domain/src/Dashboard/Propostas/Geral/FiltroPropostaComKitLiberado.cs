/*
 * Matches KitLiberado proposals whose kit is missing or not yet printed, and always reports
 * priority. Once the kit has a print date, the proposal drops out of this filter.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaComKitLiberado : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostaComKitLiberado;

        public override bool Prioridade() => true;

        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.KitLiberado && (p.Kit == null || p.Kit.DataImpresso == null);
    }
}
