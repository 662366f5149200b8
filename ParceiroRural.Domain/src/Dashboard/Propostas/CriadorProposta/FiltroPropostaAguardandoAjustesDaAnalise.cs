/*
 * Matches only proposals whose status is exactly AguardandoAjustesDaAnalise, under the
 * PropostaAguardandoAjustesDaAnalise search entry. Unlike the grouped AguardandoAjustes filter, it
 * tests one status by equality and adds no deadline condition.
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
    internal sealed class FiltroPropostaAguardandoAjustesDaAnalise : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaAguardandoAjustesDaAnalise;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.AguardandoAjustesDaAnalise;
        }
    }
}
