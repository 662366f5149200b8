/*
 * Administrator filter for proposals still in progress, meaning any status outside the
 * KitFinalizado group other than Cancelado; a new status counts as in progress unless it is added
 * to that group or excluded here.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Administrador
{
    internal sealed class FiltroPropostaEmAndamento : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostaEmAndamento;
        public override Expression<Func<Proposta, bool>> Predicate() => p => !StatusDaPropostaAgrupado.KitFinalizado.Contains(p.Status) && p.Status != StatusDaProposta.Cancelado;
    }
}
