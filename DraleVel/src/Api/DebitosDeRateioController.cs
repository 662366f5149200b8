using System;
using System.Linq;
using IronBug.Pagination;
using System.Web.Http;
using IronBug.Mappers;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.Helpers;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using ParceiroRural.Domain.FontesDeRecurso;
using ParceiroRural.Domain.Context;
using DraleVel.Services;

namespace DraleVel.Api
{
    /// <summary>
    /// Optional id lets one prefix serve both the list/save routes and the id-based get/remove
    /// routes.
    /// </summary>
    [RoutePrefix("api/DebitosDeRateio/{id?}")]
    public sealed class DebitosDeRateioController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly SessionService _sessionService;

        public DebitosDeRateioController(IParceiroRuralContext context, SessionService sessionService)
        {
            _context = context;
            _sessionService = sessionService;
        }
        
        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            IQueryable<DebitoDeRateio> query = _context.DebitosDeRateio;
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                // The search text matches either part of the description or the whole proposal id
                // written as text, so "12" finds proposal 12 but not 123.
                query = query.Where(q => 
                    q.Descricao.Contains(filter.Search) ||
                    q.Proposta.Id.ToString() == filter.Search);
            }
            
            var pagination = query.Paginate(filter);
            pagination.AddSorterField<string>(q => q.Descricao);
            // The second argument is passed as true here, while the other controllers pass false.
            return Page<DebitoDeRateioViewModel>(pagination, true);
        }
        
        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] DebitoDeRateioViewModel viewModel)
        {
            // The collaborator always comes from the logged-in session, overriding whatever the
            // client sent.
            viewModel.IdColaborador = _sessionService.Usuario.Id;

            var debitoMap = AutoMapperHelper.Map(viewModel).To<DebitoDeRateio>();
            // A proposal keeps at most one debit: an existing row for the same proposal is updated
            // in place, whatever id the client sent.
            var debitoDB = _context.DebitosDeRateio.FirstOrDefault(q => q.IdProposta == debitoMap.IdProposta);
            if (debitoDB != null)
            {
                // Only these four fields are copied onto the existing row; the description and
                // other mapped fields are left as they were.
                debitoDB.IdRateio = debitoMap.IdRateio;
                debitoDB.IdColaborador = debitoMap.IdColaborador;
                debitoDB.Valor = debitoMap.Valor;
                debitoDB.DataDeDebito = debitoMap.DataDeDebito;
            }
            else
            {
                // Reached only when the proposal has no debit yet, so this inserts, or updates by
                // key if the client sent an existing id.
                _context.DebitosDeRateio.AddOrUpdate(debitoMap);
            }

            _context.SaveChanges();
            return Success("Débito de rateio salvo com sucesso");
        }        

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var debito = _context.DebitosDeRateio.Find(id);
            if (debito == null)
            {
                return NotFound();
            }
            _context.DebitosDeRateio.Remove(debito);
            _context.SaveChanges();
            return Success("Débito de rateio removido com sucesso");
        }
        
        [HttpPost, Route("~/api/DebitosDeRateio/ExcluirTodos")]
        public IHttpActionResult RemoveAll()
        {          
            // Deletes every debit in the table, with no filter.
            _context.DebitosDeRateio.RemoveRange(_context.DebitosDeRateio);
            _context.SaveChanges();
            return Success("Débitos de rateio removidos com sucesso");
        }
        
        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var debito = _context.DebitosDeRateio.Find(id);
            // An unknown id gives a null entity to Map.
            return Map<DebitoDeRateioViewModel>(debito);
        }   
        
        [HttpPost, Route("~/api/DebitosDeRateio/Saldo")]
        public IHttpActionResult Saldo([FromBody] DebitoDeRateioViewModel model)
        {
            // First throws when the pool id does not exist. The debits are included so the balance
            // can be computed from them.
            var rateio = _context.Rateios.AsNoTracking().Include(q => q.DebitosDeRateio).First(q => q.Id == model.IdRateio);
            // Balance after this debit: with a balance of 1000 and a value of 300, the result is
            // 700.
            var saldo = rateio.Saldo() - model.Valor;
            // When editing, the debit's own stored value is already counted in the balance, so it
            // is added back. With a stored value of 200, the result above becomes 900.
            if (model.Id > 0)
            {
                // The debit must belong to the same pool, or nothing is added back.
                var p = _context.DebitosDeRateio.FirstOrDefault(q => q.Id == model.Id && q.IdRateio == rateio.Id);
                if (p != null)
                {
                    saldo += p.Valor;
                }
            }
            return Ok(saldo);
        }
    }
}
