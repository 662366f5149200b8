/*
 * Matches proposals whose status equals AguardandoAjustesDaContratacao and reports the
 * PropostaAguardandoAjustesDaContratacao search entry. It is the plain counterpart of the
 * expired-deadline variant, with no attachment or date condition.
 */
using LinqKit;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq.Expressions;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaAguardandoAjustesDaContratacao : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaAguardandoAjustesDaContratacao;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // Uses a single equality test, so proposals in any other adjustment status fall
            // outside this filter.
            return p => p.Status == StatusDaProposta.AguardandoAjustesDaContratacao;
        }
    }
}
