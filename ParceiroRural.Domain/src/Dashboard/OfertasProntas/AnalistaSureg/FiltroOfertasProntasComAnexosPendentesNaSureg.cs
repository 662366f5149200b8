/*
 * Matches proposals with a current, unrequested ready offer the Sureg has not released. It is the
 * counterpart of the agency's unrequested-offers filter.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.Propostas;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Dashboard.OfertasProntas.AnalistaSureg
{
    internal sealed class FiltroOfertasProntasComAnexosPendentesNaSureg : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.OfertasProntasComAnexosPendentesNaSureg;
        /// <summary>
        /// Differs from the agency filter only in the negated LiberadoPelaSureg, so each current
        /// unrequested offer falls into exactly one of the two.
        /// </summary>
        public override Expression<Func<Proposta, bool>> Predicate() => p => p.OfertasProntas.Any(q => !q.Historico && q.DataDaSolicitacao == null && !q.LiberadoPelaSureg);
    }
}
