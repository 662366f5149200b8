using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda
{
    /// <summary>
    /// Resales whose proposal's kit waits for the electronic signature (directly or in the hybrid
    /// flow).
    /// </summary>
    internal sealed class FiltroAguardandoAssinatura : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.AguardandoAssinatura;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            return r => r.DataDeCancelamento == null && r.Proposta != null
                        && (r.Proposta.Status == StatusDaProposta.AguardandoAssinaturaEletronica
                            || (r.Proposta.Kit != null && r.Proposta.Kit.StatusHibrido == StatusDaProposta.AguardandoAssinaturaEletronica));
        }
    }
}
