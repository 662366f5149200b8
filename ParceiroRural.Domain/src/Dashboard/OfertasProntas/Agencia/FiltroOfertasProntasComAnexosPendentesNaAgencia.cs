/*
 * Counts proposals by their status alone: it matches those whose status is the
 * ready-offer-with-pending-attachment-at-the-agency value.
 */
using System;
using System.Linq.Expressions;
using LinqKit;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Dashboard.OfertasProntas.Agencia
{
    internal sealed class FiltroOfertasProntasComAnexosPendentesNaAgencia : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.OfertasProntasComAnexosPendentesNaAgencia;
        /// <summary>
        /// Unlike the other ready-offer filters, this one tests the proposal's own Status and not
        /// its OfertasProntas.
        /// </summary>
        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.OfertaProntaComAnexoPendenteNaAgencia;
    }
}
