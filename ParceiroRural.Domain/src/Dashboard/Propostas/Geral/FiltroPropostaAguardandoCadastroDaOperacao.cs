/*
 * Dashboard filter for the PropostaAguardandoCadastroDaOperacao option. A proposal matches only
 * when its status equals CelulaDigitacaoAguardandoCadastroDaOperacao, with no date or inactivity
 * condition.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal class FiltroPropostaAguardandoCadastroDaOperacao : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaAguardandoCadastroDaOperacao;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao;
        }
    }
}
