/*
 * Dashboard filter for proposals in SUREG analysis. A proposal matches when its status belongs to
 * the StatusDaPropostaAgrupado.AnaliseSureg group, so editing that group also changes the
 * pre-approved variant.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaEmAnaliseSureg : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmAnaliseSureg;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => StatusDaPropostaAgrupado.AnaliseSureg.Contains(p.Status);
        }
    }
}
