/*
 * Abstract base for dashboard filters that list inactive proposals. A subclass supplies the
 * statuses through StatusDaProposta(), and the predicate keeps proposals in one of those statuses
 * that have DataDeInatividade set. The day count is read from configuration once, at construction,
 * and is used in the display text. Every subclass reports the PropostasInativas search option.
 */
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal abstract class BaseFiltroPropostasInativasUltimosDias : FiltroDeProposta
    {
        private readonly int _quantidadeDiasInativa;

        protected abstract StatusDaProposta[] StatusDaProposta();

        protected BaseFiltroPropostasInativasUltimosDias(IConfiguracoes configuracoes)
        {
            _quantidadeDiasInativa = configuracoes.QuantidadeDiasPropostaComoInativa;
        }

        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostasInativas;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // The array is fetched once per call and captured by the lambda, so the query treats
            // it as a fixed list. If the array is empty, no proposal matches.
            var statuses = StatusDaProposta();

            return p => statuses.Contains(p.Status)
                        && p.DataDeInatividade != null;
        }

        public override string Texto()
        {
            return $"Propostas inativas nos últimos {_quantidadeDiasInativa} dias";
        }
    }
}
