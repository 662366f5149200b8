/*
 * Dossier filter for proposals with status DossieFinalizadoPelaAgencia, reported as the
 * PropostasComDossieFinalizadoPelaAgencia search filter; it is a single status comparison with no
 * dates or configuration involved.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Dossies
{
    internal sealed class FiltroPropostasComDossieFinalizadoPelaAgencia : FiltroDeDossie
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasComDossieFinalizadoPelaAgencia;
        public override Expression<Func<Proposta, bool>> Predicate() => q => q.Status == StatusDaProposta.DossieFinalizadoPelaAgencia;
    }
}
