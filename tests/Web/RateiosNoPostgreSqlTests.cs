/*
 * Seeds a funding source with two allotments and two debits on the later one, calls
 * RateiosController.ListarAtivos directly on the same context, and checks the row for that source.
 * Everything runs inside a transaction on one context, so the controller sees the uncommitted rows
 * and nothing is kept.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web.Http.Results;
using DraleVel.Api;
using DraleVel.Componentes;
using ParceiroRural.Context;
using ParceiroRural.Domain.FontesDeRecurso;
using Xunit;

namespace Tests.SqlServerStandIn
{
    /// <summary>
    /// api/Rateios/ListarAtivos through ParceiroRuralContext on PostgreSQL: its GroupBy + OrderByDescending().FirstOrDefault()
    /// projection makes EF write OUTER APPLY (rewritten to LEFT JOIN LATERAL … ON TRUE). Rows are written inside a transaction
    /// that is rolled back (the schema's foreign keys are checked at commit). Needs schema/schema.sql loaded.
    /// </summary>
    [Collection("PostgreSQL")]
    public class RateiosNoPostgreSqlTests
    {
        [Fact]
        public void ListarAtivosDaOUltimoRateioDeCadaFonteComSeuSaldo()
        {
            using (var ctx = new ParceiroRuralContext())
            using (var transacao = ctx.Database.BeginTransaction())
            {
                string sql = null;
                // Keeps the logged SQL text that contains OUTER APPLY, so the last assertion
                // proves that form of query was generated.
                ctx.Database.Log = s => { if (s.Contains("OUTER APPLY")) sql = s; };
                var fonte = new FonteDeRecurso { Descricao = "Standin Fonte" };
                // Two allotments, and ListarAtivos must pick the one with the later receipt date.
                fonte.Rateios.Add(new Rateio { Valor = 300, DataDeRecebimento = new DateTime(2024, 1, 10) });
                var ultimo = new Rateio { Valor = 1000, DataDeRecebimento = new DateTime(2024, 2, 10) };
                fonte.Rateios.Add(ultimo);
                ctx.FontesDeRecurso.Add(fonte);
                // Saved first so ultimo.Id exists for the debits' IdRateio.
                ctx.SaveChanges();
                ctx.DebitosDeRateio.Add(new DebitoDeRateio { IdRateio = ultimo.Id, Valor = 200, Descricao = "a", DataDeDebito = DateTime.Today, IdColaborador = 1 });
                ctx.DebitosDeRateio.Add(new DebitoDeRateio { IdRateio = ultimo.Id, Valor = 50, Descricao = "b", DataDeDebito = DateTime.Today, IdColaborador = 1 });
                ctx.SaveChanges();

                // The controller shares ctx and therefore the open transaction. The cast throws
                // when the action answers anything other than an OK result with JsonData.
                var resposta = (OkNegotiatedContentResult<JsonData>)new RateiosController(ctx).ListarAtivos();
                // The rows are read by reflection because the content is typed only as object. The
                // source's unique description picks its row out of any others in the database.
                var linha = ((IEnumerable)resposta.Content.Data).Cast<object>()
                    .Single(o => (string)o.GetType().GetProperty("DescricaoDaFonteDeRecurso").GetValue(o) == "Standin Fonte");

                Assert.Equal(ultimo.Id, (int)linha.GetType().GetProperty("Id").GetValue(linha));
                // 1000 minus the debits 200 and 50 gives 750. The older allotment of 300 is not
                // part of the balance.
                Assert.Equal(750m, (decimal)linha.GetType().GetProperty("Saldo").GetValue(linha));
                Assert.NotNull(sql);
                // Disposing a transaction that was never committed also rolls it back, so a failed
                // assertion above leaves no rows either.
                transacao.Rollback();
            }
        }
    }
}
