/*
 * Dashboard filter for the PropostasAguardandoConferenciaDoDossieFisico option. It matches
 * proposals whose status is exactly DossieFisicoRecebido and keeps the base text and priority.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostasAguardandoConferenciaDoDossieFisico : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostasAguardandoConferenciaDoDossieFisico;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.DossieFisicoRecebido;
        }
    }
}
