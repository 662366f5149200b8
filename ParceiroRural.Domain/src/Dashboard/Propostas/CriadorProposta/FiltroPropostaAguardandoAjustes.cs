/*
 * Dashboard filter that matches proposals whose status is in the AguardandoAjustes status group.
 * Filtro ties it to the PropostaAguardandoAjustes search entry, and Predicate returns the
 * condition as an expression tree so a query provider can translate it.
 */
using LinqKit;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaAguardandoAjustes : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaAguardandoAjustes;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // This is a membership test on Status, so an empty group would match no proposal.
            return p => StatusDaPropostaAgrupado.AguardandoAjustes.Contains(p.Status);
        }
    }
}
