/*
 * Serves the frequently asked questions over HTTP. Listing shows administrators every entry and
 * other users only entries granted to one of their profiles, with optional text search, then
 * pagination sortable by question or answer. Saving maps the incoming view model to the domain
 * entity and leaves persistence to the injected saver, while removal and lookup use the context
 * directly. A separate endpoint builds one access row per user type for a given entry, marking the
 * types that already have access.
 */
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.PerguntasFrequentes;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/PerguntasFrequentes/{id?}")]
    public sealed class PerguntasFrequentesController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDePerguntaFrequente _salvador;

        public PerguntasFrequentesController(IParceiroRuralContext context, ISalvadorDePerguntaFrequente salvador)
        {
            _context = context;
            _salvador = salvador;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            var perfis = Usuario.Perfis;
            var administrador = Usuario.Administrador;

            // Administrators bypass the access check; anyone else sees an entry only when one of
            // its accesses has a user type whose integer value is in their profile list.
            var query = _context
                .PerguntasFrequentes
                .Where(q => administrador || q.Acessos.Any(a => perfis.Contains((int)a.TipoUsuario)));

            // Empty or whitespace-only search text adds no filter; otherwise an entry matches when
            // the text appears in either the question or the answer.
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Pergunta.Contains(filter.Search) || q.Resposta.Contains(filter.Search));
            }
            
            var paginate = query.Paginate(filter);

            paginate.AddSorterField<string>(q => q.Pergunta);
            paginate.AddSorterField<string>(q => q.Resposta);

            return Page<ParceiroRural.Domain.ViewModels.PerguntaFrequenteViewModel>(paginate, false);
        }


        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] PerguntaFrequenteViewModel viewModel)
        {
            // Whether the entry is inserted or updated is decided by the saver, not here.
            var perguntaFrequente = viewModel.Map().To<PerguntaFrequente>();

            _salvador.Salvar(perguntaFrequente);


            return Success("Pergunta salva com sucesso", null);
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var modelo = _context.PerguntasFrequentes.Find(id);

            // An unknown id ends with 404 before anything is removed or saved.
            if (modelo == null)
            {
                return NotFound();
            }

            _context.PerguntasFrequentes.Remove(modelo);
            _context.SaveChanges();

            return Success("Pergunta removida com sucesso", null);
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var modelo = _context.PerguntasFrequentes.Find(id);

            return Map<PerguntaFrequenteViewModel>(modelo);
        }

        [HttpGet, Route("~/api/PerguntasFrequentes/ListarAcessosAPerguntasFrequentes/{id}")]
        public IHttpActionResult ListarAcessosAPerguntasFrequentes(int id)
        {
            var retorno = new List<AcessoAPerguntaFrequenteViewModel>();
            var acessos = new List<AcessoAPerguntaFrequente>();

            // An id of zero or below, or one with no matching entry, leaves the access list empty,
            // so every user type comes back unselected with no access Id.
            if (id > 0)
            {
                var perguntaFrequente = _context.PerguntasFrequentes.FirstOrDefault(q => q.Id == id);

                if (perguntaFrequente != null)
                {
                    acessos = perguntaFrequente.Acessos.ToList();
                }
            }

            // Each value of the enum yields exactly one row; for example, three user types with
            // one granted access return three rows, one of them selected and carrying that
            // access's Id.
            foreach (TipoDeUsuario tipoDeUsuario in Enum.GetValues(typeof(TipoDeUsuario)))
            {
                AcessoAPerguntaFrequenteViewModel model = new AcessoAPerguntaFrequenteViewModel {
                    TipoUsuario = tipoDeUsuario,
                    IdPerguntaFrequente = id
                };


                var find = acessos.FirstOrDefault(q => q.TipoUsuario == tipoDeUsuario);

                if (find != null)
                {
                    model.Id = find.Id;
                    model.Selecionado = true;
                }

                retorno.Add(model);
            }


            return Success(retorno);
        }
    }
}
