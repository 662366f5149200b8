/*
 * Manages which menus each user type may use. Listing takes every menu ordered by description and
 * flags those for which a permission exists for the requested user type, so the client always
 * receives the full menu set rather than only granted ones. Saving maps the submitted rows to
 * domain permissions and passes the whole array to the injected saver in one call.
 */
using IronBug.Mappers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.Permissoes;
using ParceiroRural.Domain.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/Permissoes/{id?}")]
    public sealed class PermissoesController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDePermissoes _salvador;

        public PermissoesController(IParceiroRuralContext context, ISalvadorDePermissoes salvador)
        {
            _context = context;
            _salvador = salvador;
        }

        /// <summary>
        /// Lista como base todos os menus do sistema e relaciona as permissoes a esses menus
        /// </summary>
        [HttpGet, Route("~/api/Permissoes/ListarTodas/{tipoDeUsuario}")]
        public IHttpActionResult ListarTodas(TipoDeUsuario tipoDeUsuario)
        {
            var menus = _context.Menus.OrderBy(q => q.Descricao);
            // This stays a query, so the Any check inside the loop is evaluated separately for
            // each menu.
            var permissoes = _context.Permissoes.Where(q => q.TipoUsuario == tipoDeUsuario);

            var retorno = new List<PermissaoViewModel>();

            foreach (var menu in menus)
            {
                var permissao = new PermissaoViewModel
                {
                    IdMenu = menu.Id,
                    TipoUsuario = tipoDeUsuario,
                    DescricaoDoMenu = menu.Descricao,
                    Selecionado = permissoes.Any(q => q.IdMenu == menu.Id)
                };

                retorno.Add(permissao);
            }

            return Success(retorno);
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] PermissaoViewModel[] viewModels)
        {
            // The array is mapped as a whole, so the saver receives every submitted row together,
            // selected or not, and decides what to store.
            var permissoes = viewModels.Map().To<Permissao[]>();

            _salvador.Salvar(permissoes);

            return Success("Permissão salva com sucesso", null);
        }
    }
}
