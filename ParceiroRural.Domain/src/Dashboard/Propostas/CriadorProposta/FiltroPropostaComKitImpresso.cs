/*
 * Matches proposals in KitLiberado status that have a kit with a print date, under the
 * PropostaComKitImpresso search entry.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaComKitImpresso : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaComKitImpresso;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // Kit is tested for null before DataImpresso is read, so a proposal without a kit
            // fails the condition instead of being dereferenced.
            return p => p.Status == StatusDaProposta.KitLiberado && p.Kit != null && p.Kit.DataImpresso != null;
        }
    }
}
