using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas
{
    /// <summary>
    /// Proposals whose kit waits for the electronic signature: in that status, or in the hybrid
    /// flow where the paper kit keeps the proposal status and the kit records the signature step.
    /// </summary>
    internal sealed class FiltroPropostasAguardandoAssinaturaEletronica : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasAguardandoAssinaturaEletronica;

        public override Expression<Func<Proposta, bool>> Predicate() => p =>
            p.Status == StatusDaProposta.AguardandoAssinaturaEletronica
            || (p.Kit != null && p.Kit.StatusHibrido == StatusDaProposta.AguardandoAssinaturaEletronica);
    }
}
