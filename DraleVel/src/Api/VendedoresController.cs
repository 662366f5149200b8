/*
 * API for reading, listing, saving and soft-deleting sellers. Each action reads the logged-in user
 * from SessionService and narrows what it may touch. A seller tied to a reseller company only sees
 * or removes sellers of that company, and a seller who is administrator saves into his own
 * company. Reads go through the context, saving is handed to the injected saver, and removals are
 * recorded through the log generator.
 */
using System.Web.Http;
using System.Linq;
using System.Data.Entity;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Logs;
using ParceiroRural.Domain.ViewModels.Filters;
using DraleVel.Services;

namespace DraleVel.Api
{
    [RoutePrefix("api/Vendedores/{id?}")]
    public sealed class VendedoresController : BaseApiController
    {
        private readonly SessionService _sessionService;
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeVendedor _salvador;
        private readonly IGeradorDeLog _geradorDeLog;
        public VendedoresController(
            SessionService sessionService,
            IParceiroRuralContext context,
            ISalvadorDeVendedor salvador,
            IGeradorDeLog geradorDeLog)
        {
            _sessionService = sessionService;
            _context = context;
            _salvador = salvador;
            _geradorDeLog = geradorDeLog;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            // Telefones are included so the phone list in the response comes with the seller.
            var query = _context.Vendedores.Include(q => q.Usuario)
                .Include(q => q.Usuario.Telefones);

            var usuarioLogado = _sessionService.Usuario;
            // Only a seller who has a company is restricted; other users, and sellers without one,
            // can read any seller.
            if (usuarioLogado.EVendedor && usuarioLogado.IdEmpresaDeRevenda.HasValue)
            {
                var idEmpresaDeRevenda = usuarioLogado.IdEmpresaDeRevenda.Value;
                query = query.Where(q => q.IdEmpresaDeRevenda == idEmpresaDeRevenda);
            }

            // First throws when the id is unknown or belongs to another company, so such a request
            // fails instead of returning data.
            var vendedor = query.First(q => q.IdUsuario == id);

            return Ok(new
            {
                vendedor.IdUsuario,
                vendedor.IdEmpresaDeRevenda,
                vendedor.Administrador,
                vendedor.Excluido,
                Usuario = new
                {
                    vendedor.Usuario.Id,
                    vendedor.Usuario.Nome,
                    vendedor.Usuario.Login,
                    vendedor.Usuario.Email,
                    vendedor.Usuario.Ativo,
                    DataDoUltimoLogin = vendedor.Usuario.DataDoUltimoLogin.ToString(),
                    Telefones = vendedor.Usuario.Telefones.Select(q => new
                    {
                        q.Id,
                        q.IdUsuario,
                        q.Numero
                    }).ToList()
                }
            });
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] VendedorFilter filter)
        {
            // Rows are read without change tracking; nothing in this action writes them.
            var query = _context.Vendedores
                .Include(q => q.Usuario)
                .Include(q => q.EmpresaDeRevenda)
                .AsNoTracking();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Usuario.Nome.Contains(filter.Search) ||
                                         q.Usuario.Email.Contains(filter.Search));
            }

            if (filter.Ativo.HasValue && filter.Ativo != ParceiroRural.Domain.Relatorios.Enums.TipoDeFiltroNullBoolean.Todos)
            {
                var ativo = filter.Ativo == ParceiroRural.Domain.Relatorios.Enums.TipoDeFiltroNullBoolean.Sim;
                query = query.Where(q => q.Excluido != ativo);
            }

            if (filter.IdEmpresaDeRevenda.HasValue)
            {
                query = query.Where(q => q.IdEmpresaDeRevenda == filter.IdEmpresaDeRevenda);
            }

            var usuario = _sessionService.Usuario;
            if (usuario.EVendedor)
            {
                if (usuario.IdEmpresaDeRevenda.HasValue)
                {
                    // Added on top of any IdEmpresaDeRevenda the caller sent, so both must hold; a
                    // seller asking for another company's id gets an empty list.
                    query = query.Where(q => q.IdEmpresaDeRevenda == usuario.IdEmpresaDeRevenda.Value);
                }
            }

            // Paging runs on the fully filtered query, and its Total is returned beside the page
            // so the client can count pages.
            var paginated = query.Paginate(filter);
            paginated.AddSorterField(q => q.Usuario.Nome);

            // ToList runs the query before the projection, so the output shape is built in memory;
            // Ativo is sent as the negation of Excluido.
            var vendedores = paginated.ToList()
                .Select(q => new
                {
                    q.IdUsuario,
                    q.EmpresaDeRevenda.Nome,
                    Vendedor = q.Usuario.Nome,
                    q.Usuario.Email,
                    Ativo = !q.Excluido,
                    q.Administrador
                });

            return Ok(new
            {
                vendedores,
                total = paginated.Total,
            });

        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] VendedorViewModel viewModel)
        {
            // The request is mapped to a new Vendedor. For an administrator seller with a company,
            // the company id sent is overwritten with his own; every other user keeps the id they
            // sent.
            var vendedor = viewModel.Map().To<Vendedor>();

            var usuario = _sessionService.Usuario;
            if (usuario.EVendedor && usuario.VendedorAdministrador)
            {
                if (usuario.IdEmpresaDeRevenda.HasValue)
                {
                    vendedor.IdEmpresaDeRevenda = usuario.IdEmpresaDeRevenda.Value;
                }
            }

            _salvador.Salvar(vendedor);
            return Success("Vendedor salvo com sucesso");
        }
        
        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id)
        {
            // Find looks up by key. A missing seller and one from another company both answer
            // NotFound, so the caller can't tell the cases apart.
            var vendedor = _context.Vendedores.Find(id);
            if (vendedor == null)
            {
                return NotFound();
            }

            var usuario = _sessionService.Usuario;
            if (usuario.EVendedor && usuario.IdEmpresaDeRevenda.HasValue &&
                vendedor.IdEmpresaDeRevenda != usuario.IdEmpresaDeRevenda.Value)
            {
                return NotFound();
            }

            // Removal only sets the flag: the row stays, and List shows it as inactive.
            vendedor.Excluido = true;
            _context.SaveChanges();

            // The log is written only after SaveChanges returns, so a failed save is not logged.
            _geradorDeLog.Gerar($"Removeu o usuário {vendedor.Usuario.Nome}");

            return Success("Vendedor removido com sucesso");
        }
    }
}
