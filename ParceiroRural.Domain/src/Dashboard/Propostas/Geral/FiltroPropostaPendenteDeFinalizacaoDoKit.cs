/*
 * Dashboard filter for proposals whose status is in the KitConcluido group and whose
 * ImprimiuSolicitacao flag is true. A concluded kit whose request was never printed does not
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
    internal sealed class FiltroPropostaPendenteDeFinalizacaoDoKit : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaPendenteDeFinalizacaoDoKit;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => StatusDaPropostaAgrupado.KitConcluido.Contains(p.Status) && p.ImprimiuSolicitacao;
        }
    }
}
