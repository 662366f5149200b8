/*
 * Three proposal filters for the digitação cell. One matches a single status through its own
 * expression. The other two subclass existing filters and keep their inherited predicates, but
 * report their own FiltroDePesquisa value and return true from Prioridade.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaDigitacao
{
    internal sealed class FiltroPropostaAguardandoAprovacaoDoCredito : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaAguardandoAprovacaoDeCredito;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.CelulaDigitacaoAguardandoAprovacaoDeCredito;
        }
    }

    /// <summary>
    /// Inherits the predicate of FiltroPropostaAguardandoAtualizacaoDoCadastro unchanged; only the
    /// search value and the priority flag differ from the base filter.
    /// </summary>
    internal sealed class FiltroPropostaAtualizacaoDoCadastroSobMeuCheckout : FiltroPropostaAguardandoAtualizacaoDoCadastro
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaAguardandoAtualizacaoDoCadastroSobMeuCheckout;
        }

        public override bool Prioridade()
        {
            return true;
        }
    }

    internal sealed class FiltroPropostaPendenteDeMeuCadastramentoDaOperacao : FiltroPropostaAguardandoCadastroDaOperacao
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaPendenteDeMeuCadastramentoDaOperacao;
        }

        public override bool Prioridade()
        {
            return true;
        }
    }
}
