/*
 * Dashboard filter for proposals in EdicaoDevolvidoPeloTecnico status with a null
 * DataDeInatividade. A returned proposal drops out of this filter as soon as it is given an
 * inactivity date.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaEmEdicaoDevolvidaPeloTecnico : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmEdicaoDevolvidaPeloTecnico;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.EdicaoDevolvidoPeloTecnico && p.DataDeInatividade == null;
        }
    }
}
