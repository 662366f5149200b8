/*
 * Dashboard filter for the PropostaAguardandoAlcadaCoordenador option. It matches only proposals
 * whose status is exactly AlcadaCoordenador and ignores their inactivity date and every other
 * field.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal class FiltroPropostaAguardandoAlcadaCoordenador : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaAguardandoAlcadaCoordenador;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.AlcadaCoordenador;
        }
    }
}
