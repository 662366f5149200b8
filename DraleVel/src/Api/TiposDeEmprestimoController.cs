using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Solicitacoes;
using ParceiroRural.Domain.TiposDeEmprestimos;
using System.Data.Entity;
using IronBug.Helpers;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;

namespace DraleVel.Api
{
    [RoutePrefix("api/TiposDeEmprestimo")]
	public sealed class TiposDeEmprestimoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
		private readonly ISalvadorDeTipoDeEmprestimo _salvador;
        private readonly IConfiguracoes _configuracoes;

        public TiposDeEmprestimoController(IParceiroRuralContext context, ISalvadorDeTipoDeEmprestimo salvador, IConfiguracoes configuracoes)
        {
            _context = context;
			_salvador = salvador;
            _configuracoes = configuracoes;
        }

		[HttpGet, Route]
		public IHttpActionResult Get(int id)
        {
            var tipo = _context
                .TiposDeEmprestimo.Include(q => q.CodigosDeExcecaoPelaCultura).AsNoTracking()
                .FirstOrDefault(q => q.Id == id);

            return Success(TipoDeEmprestimoViewModel.Converter(tipo));
        }

        [HttpGet, Route]
		public IHttpActionResult List([FromUri]TipoDeEmprestimoQueryFilter filter)
        {
            // Settings are read from cache because this list is requested often and reads several
            // configuration values below.
            _configuracoes.UsarCache();
            var query = _context.TiposDeEmprestimo.Include(q => q.CodigosDeExcecaoPelaCultura).AsNoTracking();

            if (filter.TipoRecurso.HasValue)
                query = query.Where(q => q.TipoDeRecurso == filter.TipoRecurso);

            if (filter.Ativo.HasValue)
                query = query.Where(q => q.Ativo == filter.Ativo && !q.Excluido);

            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.Descricao.Contains(filter.Search));

            if (filter.IdProposta != null)
            {
                // First throws when the proposal does not exist. The list is limited to lines with
                // the same technical-analysis and culture requirements as the proposal's current
                // line, so switching keeps the same flow.
                var proposta = _context.Propostas.First(q => q.Id == filter.IdProposta.Value);
                query = query.Where(q => q.SolicitarAnaliseTecnica == proposta.TipoDeEmprestimo.SolicitarAnaliseTecnica && q.SolicitarCultura == proposta.TipoDeEmprestimo.SolicitarCultura);
            }

            
            var obrigarFluxoNovo = _configuracoes.ObrigarFluxoNovo;
            // The setting must be a comma-separated list of integers such as "3,17"; an empty or
            // non-numeric entry makes int.Parse throw on every request.
            var idUnidadesPilotoParaFluxoNovo = _configuracoes.IdUnidadesPilotoParaFluxoNovo.Split(',').Select(int.Parse).ToList();
            // Renewals are hidden only when the new flow is enforced, the request comes from the
            // proposal creation page and the user belongs to at least one pilot unit. A request
            // without a Referrer header keeps renewals.
            if (obrigarFluxoNovo &&
                Request.Headers.Referrer != null &&
                Request.Headers.Referrer.ToString().Contains("Proposta/Create") &&
                Usuario.IdsDasUnidades.Any(id => idUnidadesPilotoParaFluxoNovo.Contains(id)))
            {
                // Keeps every operation except renewals, and keeps renewals only when they are
                // simplified.
                query = query.Where(q => q.TipoDeOperacao != TipoDeOperacao.Renovacao || q.RenovacaoSimplificada);
            }

            var queryResult = query.Paginate(filter);
			queryResult.AddSorterField<string>(q => q.Descricao);
            queryResult.AddSorterField<TipoDeRecurso>(q => q.TipoDeRecurso);

            // Results are converted in memory after paging, and the total counts the filtered
            // rows, not the page.
            var result = new
            {
                data = queryResult.Select(TipoDeEmprestimoViewModel.Converter),
                queryResult.Total
            };

            return Success(result);
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] TipoDeEmprestimoCreateViewModel viewModel)
		{
			_salvador.Salvar(TipoDeEmprestimoCreateViewModel.Converter(viewModel));

			return Success("Linha de crédito salva com sucesso");
		}

        [HttpDelete, Route("{id}")]
		public IHttpActionResult Remove(int id)
		{
            var regime = _context.TiposDeEmprestimo.Find(id);
            if (regime == null)
                return NotFound();

            _context.TiposDeEmprestimo.Remove(regime);
            _context.SaveChanges();

            return Success("Linha de crédito removida com sucesso");
        }

        [HttpGet, Route("ListarCompativeisComTroca")]
        public IHttpActionResult ListarCompativeisComTroca([FromUri] TipoDeEmprestimoQueryFilter filter)
        {
            // The query below compares against this line's flags, so an unknown IdTipoDeEmprestimo
            // leaves it null and the query fails.
            var tipoDeEmprestimo = _context.TiposDeEmprestimo.Find(filter.IdTipoDeEmprestimo);
            // Candidates for a swap must be active, not excluded, different from the current line
            // and share both request flags with it.
            var query = _context.TiposDeEmprestimo.Include(q => q.CodigosDeExcecaoPelaCultura).AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido && q.Id != filter.IdTipoDeEmprestimo &&
                            q.SolicitarAnaliseTecnica == tipoDeEmprestimo.SolicitarAnaliseTecnica && q.SolicitarCultura == tipoDeEmprestimo.SolicitarCultura);
            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.Descricao.Contains(filter.Search));

            var queryResult = query.Paginate(filter);
            queryResult.AddSorterField<string>(q => q.Descricao);

            var result = new
            {
                data = queryResult.Select(TipoDeEmprestimoViewModel.Converter),
                queryResult.Total
            };

            return Success(result);
        }
	
    }
}
