using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Http;
using IronBug.Helpers;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;
using System.Data.Entity.Migrations;

namespace DraleVel.Api
{
    /// <summary>
    /// Same pattern as other controllers: an id in the route selects Get or Remove, its absence
    /// selects List or Save.
    /// </summary>
    [RoutePrefix("api/UnidadesDeAtendimento/{id?}")]
    public sealed class UnidadesDeAtendimentoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public UnidadesDeAtendimentoController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] AgenciaQueryFilter filter)
        {
            var query = _context.UnidadesDeAtendimento
                                .Include(q => q.Cidade)
                                .Include(q => q.Regiao)
                                .AsQueryable();

            if (filter.IdRegiao != null)
                query = query.Where(q => q.IdRegiao == filter.IdRegiao);
            // One search term is matched against the name, state, region and city, so a state code
            // also finds every branch in that state.
            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.Nome.Contains(filter.Search) || q.Cidade.Uf.Contains(filter.Search) ||
                                        q.Regiao.Nome.Contains(filter.Search) || q.Cidade.Nome.Contains(filter.Search));

            var paginatedQuery = query.Paginate(filter);

            paginatedQuery.AddSorterField(q => q.Nome);
            paginatedQuery.AddSorterField(q => q.Numero);
            // Named sorters let the client sort by "Uf" and "Cidade", which are properties of the
            // related city rather than of the branch.
            paginatedQuery.AddSorterField("Uf", q => q.Cidade.Uf);
            paginatedQuery.AddSorterField("Cidade", q => q.Cidade.Nome);

            // The projection runs after sorting and paging, and flattens region and city into
            // names so the client needs no nested objects.
            var page = paginatedQuery.Select(q => new { q.Id, q.IdCidade, q.IdRegiao, q.Nome, q.Numero, q.Telefone, q.Cidade.Uf, Regiao = q.Regiao.Nome, Cidade = q.Cidade.Nome });

            return Success(new { Query = page, paginatedQuery.Total });
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] UnidadeDeAtendimentoViewModel viewModel)
        {
            var novaUnidadeDeAtendimento = viewModel
                .Map()
                .To<UnidadeDeAtendimento>();

            // Excluding the branch's own Id lets an edit keep its current number while a new
            // branch must pick an unused one.
            if (_context.UnidadesDeAtendimento.Any(q => q.Numero == viewModel.Numero && q.Id != viewModel.Id))
                return Error($"O número {viewModel.Numero} já está sendo utilizado");

            // The length check runs on the mapped entity; a null phone throws here instead of
            // returning this error.
            if (novaUnidadeDeAtendimento.Telefone.Length != 14 && novaUnidadeDeAtendimento.Telefone.Length != 15)
                return Error("O telefone deve ter 14 ou 15 caracteres");

            _context.UnidadesDeAtendimento.AddOrUpdate(novaUnidadeDeAtendimento);
            _context.SaveChanges();
            return Success("Agência salva com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            UnidadeDeAtendimento unidade = _context.UnidadesDeAtendimento.Find(id);
            if (unidade == null)
                return NotFound();

            _context.UnidadesDeAtendimento.Remove(unidade);
            _context.SaveChanges();
            return Success("Agência removida com sucesso");
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var unidade = _context.UnidadesDeAtendimento.Find(id);
            return Map<UnidadeDeAtendimentoViewModel>(unidade);
        }

        /// <summary>
        /// The leading ~ overrides the prefix, so this route is not caught by the optional id
        /// segment.
        /// </summary>
        [HttpGet, Route("~/api/UnidadesDeAtendimento/ListarTodas")]
        public IHttpActionResult ListarTodas()
        {
            // Returns every branch unpaged, ordered by name.
            var unidades = _context.UnidadesDeAtendimento.OrderBy(q => q.Nome);
            return Map<UnidadeDeAtendimentoViewModel[]>(unidades);
        }
    }
}
