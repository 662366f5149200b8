using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.Repositorios;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;
using IronBug.Pagination;
using System.Threading.Tasks;
using System.Web.Http;
using IronBug.Mappers;
using System;
using System.Linq;
using System.Data.Entity.Migrations;

namespace DraleVel.Api
{

    [RoutePrefix("api/Repositorios/{id?}")]
    public sealed class RepositoriosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IFileStorageService _fileStorage;
        private readonly ISalvadorDeRepositorio _salvador;

        public RepositoriosController(
            IParceiroRuralContext context,
            IFileStorageService fileStorage,
            ISalvadorDeRepositorio salvador)
        {
            _context = context;
            _fileStorage = fileStorage;
            _salvador = salvador;
        }

        [HttpPost, Route]
        public async Task<IHttpActionResult> Save([FromBody] RepositorioViewModel viewModel)
        {
            var repositorio = viewModel.Map().To<Repositorio>();
            await _salvador.Salvar(repositorio, viewModel.AvisarColaboradores);
            return Success("Repositório salvo com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var repositorio = _context.Repositorios.Find(id);
            if (repositorio is null)
            {
                return NotFound();
            }

            if (!string.IsNullOrWhiteSpace(repositorio.CaminhoDoArquivo))
            {
                _fileStorage.Remove(repositorio);
            }

            _context.Repositorios.Remove(repositorio);
            _context.SaveChanges();
            return Success("Repositório removido com sucesso");
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var repositorio = _context.Repositorios.Find(id) ?? new Repositorio();
            var viewModel = repositorio.Map().To<RepositorioViewModel>();
            foreach (TipoDeUsuario tipoDeUsuario in Enum.GetValues(typeof(TipoDeUsuario)))
            {
                viewModel.Acessos.Add(new AcessoAoRepositorioViewModel
                {
                    TipoUsuario = tipoDeUsuario,
                    Selecionado = repositorio.Acessos.Any(q => q.TipoUsuario == tipoDeUsuario)
                });
            }
            return Success(viewModel);
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] RepositorioQueryFilter filter)
        {
            var rows = _context.Repositorios.AsQueryable();

            if (!Usuario.Administrador)
            {
                var tiposDeUsuario = Usuario.Perfis;
                rows = rows.Where(q => q.Acessos.Any(a => tiposDeUsuario.Contains(((int)a.TipoUsuario))));
            }

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                rows = rows.Where(q => q.Nome.Contains(filter.Search));
            }

            if (filter.IdCategoriaDoRepositorio.HasValue)
            {
                rows = rows.Where(q => q.IdCategoriaDoRepositorio == filter.IdCategoriaDoRepositorio);
            }

            var query = rows.Paginate(filter);
            query.AddSorterField(q => q.Nome);
            return Page<RepositorioListViewModel>(query);
        }
    }

}
