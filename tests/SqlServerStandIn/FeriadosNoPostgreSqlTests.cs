/*
 * Runs the holiday classes SalvadorDeFeriado, RetornadorDeFeriado and ExcluidorDeFeriado against
 * the database through ParceiroRuralContext. Each step opens a fresh context, so every read sees
 * what earlier steps committed. The first test saves a movable holiday with two dates and reads
 * them back by year. It then saves the holiday again without one date, checks that date is gone,
 * and checks that deletion removes both the holiday and its dates. The second test pages named
 * holidays as the list endpoint does. Both tests delete their rows in finally.
 */
using System;
using System.Linq;
using IronBug.Pagination;
using ParceiroRural.Context;
using ParceiroRural.Domain.Feriados;
using Xunit;

namespace Tests.SqlServerStandIn
{
    /// <summary>
    /// The project's own Feriados classes through ParceiroRuralContext on PostgreSQL (needs schema/schema.sql loaded,
    /// as .ci/run does): saving with movable dates, reading back by year, the api/Feriados paged list, deleting.
    /// </summary>
    [Collection("PostgreSQL")]
    public class FeriadosNoPostgreSqlTests
    {
        /// <summary>
        /// Fixo false makes the holiday movable, with its dates stored in FeriadosMoveis. The Id
        /// assigned on save is returned to the caller on the same object.
        /// </summary>
        private static Feriado Salvar(string nome, params DateTime[] datas)
        {
            var feriado = new Feriado { Nome = nome, Fixo = false };
            foreach (var d in datas) feriado.FeriadosMoveis.Add(new FeriadoMovel { Data = d });
            // Each save uses its own context, which is disposed right after.
            using (var ctx = new ParceiroRuralContext()) new SalvadorDeFeriado(ctx).Salvar(feriado);
            return feriado;
        }

        private static void Excluir(int id)
        {
            using (var ctx = new ParceiroRuralContext()) new ExcluidorDeFeriado(ctx).Excluir(id);
        }

        [Fact]
        public void SalvadorGravaOFeriadoMovelERetornadorOLeDeVoltaPorAno()
        {
            var feriado = Salvar("Standin Carnaval", new DateTime(2031, 3, 3), new DateTime(2032, 2, 24));
            try
            {
                Assert.True(feriado.Id > 0);
                using (var ctx = new ParceiroRuralContext())
                {
                    // RetornarPorAno returns only dates in the requested year, so the date from
                    // the following year is left out.
                    Assert.Contains(new DateTime(2031, 3, 3), new RetornadorDeFeriado(ctx).RetornarPorAno(2031));
                    Assert.DoesNotContain(new DateTime(2032, 2, 24), new RetornadorDeFeriado(ctx).RetornarPorAno(2031));
                    // Both dates are stored as separate rows linked by IdFeriado.
                    Assert.Equal(2, ctx.FeriadosMoveis.Count(q => q.IdFeriado == feriado.Id));
                }

                // Saved again (as api/Feriados Save maps it) with one date left out: that date is removed.
                int mantida;
                // The kept row's Id is read back, so the edited holiday points to the existing row
                // instead of adding a new one.
                using (var ctx = new ParceiroRuralContext())
                    mantida = ctx.FeriadosMoveis.Single(q => q.IdFeriado == feriado.Id && q.Data.Year == 2031).Id;
                // The edit is a new object holding only the kept date; saving it must drop the
                // date that is missing.
                var editado = new Feriado { Id = feriado.Id, Nome = "Standin Carnaval", Fixo = false };
                editado.FeriadosMoveis.Add(new FeriadoMovel { Id = mantida, Data = new DateTime(2031, 3, 3) });
                using (var ctx = new ParceiroRuralContext()) new SalvadorDeFeriado(ctx).Salvar(editado);
                using (var ctx = new ParceiroRuralContext())
                    Assert.Equal(new[] { new DateTime(2031, 3, 3) }, ctx.FeriadosMoveis.Where(q => q.IdFeriado == feriado.Id).Select(q => q.Data).ToArray());
            }
            finally { Excluir(feriado.Id); }
            // Runs after finally, so it checks that Excluir removed the holiday and its dates
            // together.
            using (var ctx = new ParceiroRuralContext())
                Assert.False(ctx.Feriados.Any(q => q.Id == feriado.Id) || ctx.FeriadosMoveis.Any(q => q.IdFeriado == feriado.Id));
        }

        [Fact]
        public void ListaPaginadaComoNaApiDeFeriados()
        {
            // Names are saved as C, A, B, so the page result depends on the sort and not on insert
            // order.
            var ids = new[] { "Standin Pag C", "Standin Pag A", "Standin Pag B" }.Select(n => Salvar(n).Id).ToArray();
            try
            {
                using (var ctx = new ParceiroRuralContext())
                {
                    // As FeriadosController.List: name filter, Paginate(filter), sorted by Nome.
                    var filter = new QueryFilter { Search = "STANDIN PAG", Start = 1, Number = 1 };
                    var query = ctx.Feriados.AsQueryable();
                    if (!string.IsNullOrWhiteSpace(filter.Search)) query = query.Where(q => q.Nome.Contains(filter.Search));
                    var page = query.Paginate(filter);
                    page.AddSorterField(q => q.Nome);

                    // Total counts all three matches, not just the one row on the page.
                    Assert.Equal(3, page.Total);
                    Assert.Equal(new[] { "Standin Pag B" }, page.ToList().Select(q => q.Nome).ToArray());
                }
            }
            finally { foreach (var id in ids) Excluir(id); }
        }
    }
}
