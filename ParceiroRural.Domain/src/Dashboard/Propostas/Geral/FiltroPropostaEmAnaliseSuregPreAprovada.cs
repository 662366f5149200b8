/*
 * Subset of the SUREG-analysis filter. Besides having a status in the AnaliseSureg group, the
 * proposal needs a PreAprovado record with Aprovado set, so proposals without that record do not
 * match.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaEmAnaliseSuregPreAprovada : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmAnaliseSuregPreAprovada;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => StatusDaPropostaAgrupado.AnaliseSureg.Contains(p.Status) && p.PreAprovado != null && p.PreAprovado.Aprovado;
        }
    }
}
