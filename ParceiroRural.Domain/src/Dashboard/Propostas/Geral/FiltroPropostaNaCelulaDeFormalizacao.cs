/*
 * Dashboard filter for proposals whose status is in the AguardandoLiberacaoDoKit group, with no
 * inactivity check. The class is not sealed, so subclasses can reuse its search option and
 * predicate.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal class FiltroPropostaNaCelulaDeFormalizacao : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaNaCelulaDeFormalizacao;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => StatusDaPropostaAgrupado.AguardandoLiberacaoDoKit.Contains(p.Status);
        }
    }
}
