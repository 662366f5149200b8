/*
 * Matches proposals with status EdicaoDevolvidoPelaSureg that have no inactivity date, under the
 * PropostaEmEdicaoDevolvidaPelaSureg search entry.
 */
using LinqKit;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaEmEdicaoDevolvidaPelaSureg : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmEdicaoDevolvidaPelaSureg;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // Both conditions must hold. A proposal with any DataDeInatividade set is left out
            // even when its status matches.
            return p => p.Status == StatusDaProposta.EdicaoDevolvidoPelaSureg && p.DataDeInatividade == null;
        }
    }
}
