/*
 * Matches proposals that have at least one current ready offer the Sureg has released but nobody
 * has requested yet.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.Propostas;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Dashboard.OfertasProntas.Agencia
{
    internal sealed class FiltroOfertasProntasNaoSolicitadas : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.OfertasProntasNaoSolicitadas;
        /// <summary>
        /// All three conditions must hold on the same offer. An offer flagged Historico never
        /// counts, even if it is unrequested.
        /// </summary>
        public override Expression<Func<Proposta, bool>> Predicate() => p => p.OfertasProntas.Any(q => !q.Historico && q.DataDaSolicitacao == null && q.LiberadoPelaSureg);
    }
}
