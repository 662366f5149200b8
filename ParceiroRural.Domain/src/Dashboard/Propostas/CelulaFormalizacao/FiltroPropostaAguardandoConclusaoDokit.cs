/*
 * Matches proposals whose status is KitAdicionalLiberado and whose kit already has a print date.
 * The formalization list shows it with no priority or checkout narrowing.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao
{
    internal sealed class FiltroPropostaAguardandoConclusaoDokit : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostaAguardandoConclusaoDokit;

        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.KitAdicionalLiberado && p.Kit.DataImpresso != null;
    }
}
