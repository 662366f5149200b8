using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Permissoes;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Reflection;
using System.Web.Http;
using DraleVel.Controllers;

namespace DraleVel.Api
{
    /// <summary>
    /// The optional {id?} segment lets List, Save, Remove and Get share one route; actions with an
    /// int id parameter bind it from this segment.
    /// </summary>
    [RoutePrefix("api/Menus/{id?}")]
    public sealed class MenusController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public MenusController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            // AsNoTracking is enough here because the rows are only read and mapped, never saved
            // back.
            IQueryable<Menu> query = _context.Menus.AsNoTracking();
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Descricao.Contains(filter.Search));
            }
            // Paging and sorting are applied by the library from the filter, so the search must be
            // added to the query before this call.
            var menusPage = query.Paginate(filter);
            menusPage.AddSorterField<string>(q => q.Descricao);
            return Page<MenuViewModel>(menusPage);
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] MenuViewModel viewModel)
        {
            var menu = viewModel.Map().To<Menu>();
            if (string.IsNullOrEmpty(menu.Descricao))
            {
                return Error("A descrição é obrigatória");
            }

            // AddOrUpdate matches on the key, so a view model with an existing id overwrites that
            // row and an unknown id inserts a new one.
            _context.Menus.AddOrUpdate(menu);
            _context.SaveChanges();
            return Success("Item salvo com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var menu = _context.Menus.Find(id);
            if (menu == null)
            {
                return NotFound();
            }
            _context.Menus.Remove(menu);
            _context.SaveChanges();
            return Success("Item do menu removido com sucesso");
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var menu = _context.Menus.Find(id);
            // Find returns null for an unknown id, and that null is passed straight to the mapper.
            return this.Map<MenuViewModel>(menu);
        }

        [HttpGet, Route("~/api/Menus/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            var menus = _context.Menus.OrderBy(q => q.Descricao);
            return this.Map<MenuViewModel[]>(menus);
        }

        [HttpGet, Route("~/api/Menus/ListarControles")]
        public IHttpActionResult ListarControles()
        {
            // Names drop every "Controller" occurrence, so "UsuariosController" is listed as
            // "Usuarios".
            var controles = ListarTipoDosControles()
                .OrderBy(q => q.Name)
                .Select(q => q.Name.Replace("Controller", ""))
                .Select(controle => new { Id = controle, Nome = controle });
            return Success(controles);
        }

        [HttpGet, Route("~/api/Menus/ListarAcoesPorControle")]
        public IHttpActionResult ListarAcaoPorControle(string controle)
        {
            // With no controller of that name, FirstOrDefault yields null and GetMethods throws.
            var acoes = ListarTipoDosControles()
                .FirstOrDefault(q => q.Name == controle + "Controller")
                .GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public)
                .OrderBy(q => q.Name)
                .Select(q => q.Name)
                .Distinct()
                .Select(acao => new { Id = acao, Nome = acao });
            return Success(acoes);
        }

        private static List<Type> ListarTipoDosControles()
        {
            var tipos = new List<Type>();
            var controllerType = typeof(BaseController);
            // Only non-abstract classes in the assembly that holds BaseController and derive from
            // it are scanned.
            foreach (var tipo in Assembly.GetAssembly(controllerType).GetTypes()
                .Where(myType => myType.IsClass && !myType.IsAbstract && myType.IsSubclassOf(controllerType)))
            {
                tipos.Add(tipo);
            }
            return tipos;
        }
    }
}
