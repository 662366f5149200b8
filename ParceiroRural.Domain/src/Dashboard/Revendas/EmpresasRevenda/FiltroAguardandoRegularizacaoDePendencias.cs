/*
 * Counts resale requests whose proposal status is exactly AguardandoRegularizacaoDeAnexo.
 */
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda
{
    internal sealed class FiltroAguardandoRegularizacaoDePendencias : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.AguardandoRegularizacaoDePendencias;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            // There is no DataDeCancelamento test here, so cancelled requests with this proposal
            // status also match.
            return r => r.Proposta != null && r.Proposta.Status == StatusDaProposta.AguardandoRegularizacaoDeAnexo;
        }
    }
}
