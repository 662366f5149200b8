/*
 * Dossier filter for proposals whose status is AguardandoAjusteDoDossieDigital, reported as the
 * PropostasAguardandoAjusteDoDossieDigital search filter and kept as an expression so a query
 * provider can translate it.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Dossies
{
    internal sealed class FiltroPropostasAguardandoAjusteDoDossieDigital : FiltroDeDossie
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasAguardandoAjusteDoDossieDigital;
        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.AguardandoAjusteDoDossieDigital;
    }
}
