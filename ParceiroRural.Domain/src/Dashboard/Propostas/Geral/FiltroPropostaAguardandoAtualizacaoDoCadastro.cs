/*
 * Dashboard filter for the PropostaAguardandoAtualizacaoDoCadastro option, matching only proposals
 * in CelulaDigitacaoAguardandoAtualizacaoCadastro status. It takes no constructor dependencies and
 * does not override the base text or priority.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal class FiltroPropostaAguardandoAtualizacaoDoCadastro : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaAguardandoAtualizacaoDoCadastro;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.CelulaDigitacaoAguardandoAtualizacaoCadastro;
        }
    }
}
