/*
 * Counts uncancelled resale requests that have a proposal whose status belongs to the
 * AnaliseTecnica group.
 */
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda
{
    internal sealed class FiltroAguardandoSequenciaDoTecnicoAgronomo : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.AguardandoSequenciaDoTecnicoAgronomo;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            var statuses = StatusDaPropostaAgrupado.AnaliseTecnica;

            // The proposal null check comes before the status is read, so requests with no
            // proposal are excluded.
            return r => r.DataDeCancelamento == null && r.Proposta != null && statuses.Contains(r.Proposta.Status);
        }
    }
}
