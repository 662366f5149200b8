/*
 * Matches proposals with status DossieFisicoEnviado. The class is unsealed because the
 * conference-by-me filter inherits this predicate. The formalization list shows it without
 * narrowing.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao
{
    internal class FiltroPropostasAguardandoRecebimentoDoDossieFisico : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasAguardandoRecebimentoDoDossieFisico;

        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.DossieFisicoEnviado;
    }
}
