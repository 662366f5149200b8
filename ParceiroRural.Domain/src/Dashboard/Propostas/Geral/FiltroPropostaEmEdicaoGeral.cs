/*
 * Broad editing filter: any active proposal whose status is in the StatusDaPropostaAgrupado.Edicao
 * group matches. Depending on what that group holds, it can include the proposals of the narrower
 * editing filters.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaEmEdicaoGeral : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmEdicaoGeral;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => StatusDaPropostaAgrupado.Edicao.Contains(p.Status) && p.DataDeInatividade == null;
        }
    }
}
