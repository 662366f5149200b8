using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels.RepositoriosTecnicos;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using DraleVel.Permissoes;

namespace DraleVel.Controllers
{
    [PermissaoTecnico]
    public class RepositorioTecnicoController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public RepositorioTecnicoController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public async Task<ActionResult> Index()
        {
            var anexosNecessarios = await _context.AnexosNecessarios.AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido && q.Tipo != TipoDeAnexoNecessario.Proposta)
                .OrderBy(q => q.Descricao)
                .ToListAsync();

            var anexosNecessariosResponse = anexosNecessarios
                .Select(AnexoNecessarioResponse.Converter);

            var categoriasDoAnexo = await _context.CategoriasDoAnexo.AsNoTracking()
                .OrderBy(q => q.Nome)
                .ToListAsync();

            var categoriasDoAnexoResponse = categoriasDoAnexo
                .Select(CategoriaDoAnexoResponse.Converter);

            ViewBag.Json = new
            {
                AnexosNecessarios = anexosNecessariosResponse,
                CategoriasDoAnexo = categoriasDoAnexoResponse
            };

            return View();
        }
    }
}
