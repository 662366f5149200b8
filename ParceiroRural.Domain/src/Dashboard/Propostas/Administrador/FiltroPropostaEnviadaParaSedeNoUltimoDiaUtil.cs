/*
 * Compares DataEnviadoSureg, truncated to its date in the database, with the date SubtractDay
 * returns for one day before today.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using System;
using System.Data.Entity;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Administrador
{
    internal sealed class FiltroPropostaEnviadaParaSedeNoUltimoDiaUtil : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.EnviadaParaSedeNoUltimoDiaUtil;
        public override Expression<Func<Proposta, bool>> Predicate()
        {
            DateTime hoje = DateTimeHelper.SubtractDay(DateTime.Today, 1).Date;
            // A null DataEnviadoSureg is excluded before truncation.
            return p => p.DataEnviadoSureg != null && DbFunctions.TruncateTime(p.DataEnviadoSureg) == hoje;
        }
    }
}
