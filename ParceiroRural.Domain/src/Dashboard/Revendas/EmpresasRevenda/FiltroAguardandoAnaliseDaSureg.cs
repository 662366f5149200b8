/*
 * Counts uncancelled resale requests that have a proposal whose status is in the AnaliseSureg
 * group or is DevolvidoDaRegularizacaoDeAnexo.
 */
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda
{
    internal sealed class FiltroAguardandoAnaliseDaSureg : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.AguardandoAnaliseDaSureg;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            // Starts from the same list that FiltroAguardandoAnalise builds, but without the
            // kit-release group, so any request matched here also matches that filter.
            List<StatusDaProposta> statuses = StatusDaPropostaAgrupado.AnaliseSureg.ToList();
            statuses.Add(StatusDaProposta.DevolvidoDaRegularizacaoDeAnexo);

            return r => r.DataDeCancelamento == null && r.Proposta != null && statuses.Contains(r.Proposta.Status);
        }
    }
}
