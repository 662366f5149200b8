/*
 * Matches proposals whose DataEnviadoSureg falls on the date DateTimeHelper.SubtractDay gives for
 * two days before today.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Administrador
{
    internal sealed class FiltroPropostaEnviadaParaSedeHaDoisDiasAtras : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.EnviadaParaSedeHaDoisDiasAtras;
        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // The date is fixed when Predicate is called, so an expression kept past midnight
            // still uses the earlier day; TruncateTime makes any hour on that date match.
            DateTime hoje = DateTimeHelper.SubtractDay(DateTime.Today, 2).Date;
            return p => p.DataEnviadoSureg != null && DbFunctions.TruncateTime(p.DataEnviadoSureg) == hoje;
        }
    }
}
