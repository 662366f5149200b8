/*
 * Dossier filter for proposals in status AnaliseNaGop, listed as PropostasEmAnaliseNaGop; the
 * deadline filter explicitly drops this status from its released-resource matches.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Dossies
{
    internal sealed class FiltroPropostasEmAnaliseNaGop : FiltroDeDossie
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasEmAnaliseNaGop;
        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.AnaliseNaGop;
    }
}
