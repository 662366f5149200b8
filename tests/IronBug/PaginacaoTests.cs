/*
 * Pins how Paginate and AddSorterField sort and cut an in-memory list of five cities. The filter's
 * Predicate picks a registered sorter by name, regardless of letter case, and Reverse flips the
 * order. Start is a zero-based offset, Number is the page size, and Total counts the whole query
 * before the cut. If the Predicate names no registered field, the first registered sorter is used.
 * With no sorter at all, the query's own order stands.
 */
using System.Linq;
using IronBug.Pagination;
using ParceiroRural.Domain.Gerais;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// The paging of the API List actions: query.Paginate(filter), then AddSorterField for the columns a client may sort by.
    /// </summary>
    public class PaginacaoTests
    {
        private static readonly IQueryable<Cidade> Cidades = new[]
        {
            new Cidade { Id = 1, Nome = "Chapecó", Uf = "SC" },
            new Cidade { Id = 2, Nome = "Adamantina", Uf = "SP" },
            new Cidade { Id = 3, Nome = "Bagé", Uf = "RS" },
            new Cidade { Id = 4, Nome = "Erechim", Uf = "RS" },
            new Cidade { Id = 5, Nome = "Dourados", Uf = "MS" }
        }.AsQueryable();

        /// <summary>
        /// Registration order matters: Nome is registered first, so it is the fallback for an
        /// unknown Predicate.
        /// </summary>
        private static PagedQuery<Cidade> Pagina(QueryFilter filtro)
        {
            // As CidadesController.List: Nome and Uf are the sort fields.
            var pagina = Cidades.Paginate(filtro);
            pagina.AddSorterField(q => q.Nome);
            pagina.AddSorterField(q => q.Uf);
            return pagina;
        }

        [Fact]
        public void PaginaOrdenadaPeloCampoPedidoComTotalDeTodasAsPaginas()
        {
            // Sorted by name the cities run Adamantina, Bagé, Chapecó, Dourados, Erechim. Start 1
            // skips one and Number 2 keeps the next two. The lower-case 'nome' still finds the
            // Nome sorter.
            var pagina = Pagina(new QueryFilter { Predicate = "nome", Start = 1, Number = 2 });

            Assert.Equal(new[] { "Bagé", "Chapecó" }, pagina.Select(q => q.Nome).ToArray());
            Assert.Equal(5, pagina.Total);
        }

        [Fact]
        public void ReverseOrdenaDecrescente()
        {
            // Descending by Uf puts SP first, and Number 1 keeps only that city.
            var pagina = Pagina(new QueryFilter { Predicate = "Uf", Reverse = true, Number = 1 });

            Assert.Equal("SP", pagina.Single().Uf);
        }

        [Fact]
        public void CampoNaoRegistradoOrdenaPeloPrimeiroCampo()
        {
            // Id has no sorter, so Nome orders the list: Adamantina 2, Bagé 3, Chapecó 1, Dourados
            // 5, Erechim 4.
            var pagina = Pagina(new QueryFilter { Predicate = "Id", Number = 10 });

            Assert.Equal(new[] { 2, 3, 1, 5, 4 }, pagina.Select(q => q.Id).ToArray());
        }

        [Fact]
        public void CampoComNomeProprioEBuscaPeloNome()
        {
            // As ProagrosController.List: a sorter registered under a name of its own.
            var pagina = Cidades.Paginate(new QueryFilter { Predicate = "Estado", Number = 2 });
            pagina.AddSorterField(q => q.Id);
            // The name given here is what the Predicate matches, so this sorter wins even though
            // Id was registered first. Ascending Uf then gives MS, then RS.
            pagina.AddSorterField("Estado", q => q.Uf);

            Assert.Equal(new[] { "MS", "RS" }, pagina.Select(q => q.Uf).ToArray());
        }

        [Fact]
        public void SemCampoDeOrdenacaoMantemAOrdemDaConsulta()
        {
            // No sorter is registered. Start 3 skips ids 5, 4 and 3 of the descending order,
            // leaving 2 and 1, and Total still counts all 5.
            var pagina = Cidades.OrderByDescending(q => q.Id).Paginate(new QueryFilter { Start = 3 });

            Assert.Equal(new[] { 2, 1 }, pagina.Select(q => q.Id).ToArray());
            Assert.Equal(5, ((IPagedQuery)pagina).Total);
        }
    }
}
