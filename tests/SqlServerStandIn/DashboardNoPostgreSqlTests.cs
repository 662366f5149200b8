using System;
using System.Linq;
using ParceiroRural.Context;
using ParceiroRural.Domain.Dashboard.Propostas.Administrador;
using ParceiroRural.Domain.Helpers;
using Xunit;

namespace Tests.SqlServerStandIn
{
    /// <summary>
    /// The dashboard filter "sent to the head office on the last working day" (DbFunctions.TruncateTime) through
    /// ParceiroRuralContext on PostgreSQL. The proposal row is written with its required columns only, inside a transaction
    /// that is rolled back (the schema's foreign keys are checked at commit).
    /// </summary>
    [Collection("PostgreSQL")]
    public class DashboardNoPostgreSqlTests
    {
        private static int NovaProposta(ParceiroRuralContext ctx, DateTime enviadoSureg)
        {
            var colunas = ctx.Database.SqlQuery<Coluna>(
                "SELECT column_name AS Nome, data_type AS Tipo FROM information_schema.columns WHERE table_schema = 'dbo' AND table_name = 'proposta' " +
                "AND is_nullable = 'NO' AND column_default IS NULL AND is_identity = 'NO'").ToList();
            string Valor(string tipo) => tipo.StartsWith("timestamp") || tipo == "date" ? "now()" : tipo == "USER-DEFINED" || tipo == "text" ? "''" : tipo == "uuid" ? "gen_random_uuid()" : tipo == "bytea" ? "''::bytea" : "0";
            return ctx.Database.SqlQuery<int>(
                $"INSERT INTO dbo.proposta ({string.Join(", ", colunas.Select(c => c.Nome))}, dataenviadosureg) " +
                $"VALUES ({string.Join(", ", colunas.Select(c => Valor(c.Tipo)))}, @p0) RETURNING id", enviadoSureg).Single();
        }

        private sealed class Coluna { public string Nome { get; set; } public string Tipo { get; set; } }

        [Fact]
        public void FiltroDaPropostaEnviadaParaSedeNoUltimoDiaUtilComparaSoADataNoBanco()
        {
            var ultimoDiaUtil = DateTime.Today.SubtractDay(1).Date;
            using (var ctx = new ParceiroRuralContext())
            using (var transacao = ctx.Database.BeginTransaction())
            {
                var ontemATarde = NovaProposta(ctx, ultimoDiaUtil.AddHours(17.5));
                var hoje = NovaProposta(ctx, DateTime.Today.AddHours(1));

                var achadas = ctx.Propostas.Where(new FiltroPropostaEnviadaParaSedeNoUltimoDiaUtil().Predicate()).Select(p => p.Id).ToList();

                Assert.Contains(ontemATarde, achadas);
                Assert.DoesNotContain(hoje, achadas);
                transacao.Rollback();
            }
        }
    }
}
