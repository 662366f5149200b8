/*
 * Serves the revenda pages. Create sends its view a list of service units with their reachable
 * managers. Details loads a revenda with its attachments, or sends the user back to the dashboard
 * when it does not exist.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Web.Mvc;
using DraleVel.Api;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using PrivatraUtil3;
using ParceiroRural.Domain.Contas.Enums;

namespace DraleVel.Controllers
{
    public sealed class RevendaController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public RevendaController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Create(int id = 0)
        {
            // Only users holding one of these two profiles count as managers.
            var perfisDeGerente = new TipoDeUsuario[]
            {
                TipoDeUsuario.GerenteUnidadeAtendimento,
                TipoDeUsuario.GerenteRegional
            };

            // The Includes load units, their users, profiles and phones together. After
            // AsEnumerable the rest of the projection, including String.Join, runs in memory over
            // the loaded entities. A unit with no qualifying manager still appears, with an empty
            // list.
            var gerentes = _context.UnidadesDeAtendimento
               .Include(q => q.UsuariosUnidadeDeAtendimento)
                 .Include(q => q.UsuariosUnidadeDeAtendimento.Select(x => x.Usuario.Colaborador.Perfis))
                 .Include(q => q.UsuariosUnidadeDeAtendimento.Select(x => x.Usuario.Telefones))
               .AsEnumerable()
               .Select(q => new
               {
                   idUnidade = q.Id,
                   nomeUnidade = q.Nome,
                   telefoneUnidade = q.Telefone,
                   gerentesUnidade = q.UsuariosUnidadeDeAtendimento
                .Select(x => x.Usuario)
                    .Where(t => t.Ativo && t.Colaborador != null && t.Colaborador.Perfis.Any(a => perfisDeGerente.Contains(a.TipoUsuario)) && t.Telefones.Any(x => !x.Numero.IsNullOrEmpty()))
                .OrderBy(x => x.Nome)
                .Select(x => new
                {
                    name = x.Nome,
                    tel = String.Join(" / ", x.Telefones.Where(t => !t.Numero.IsNullOrEmpty()).Select(t => t.Numero).ToArray())
                }).ToList(),
               }).ToList();
            // Managers are active users with a Colaborador, a manager profile and at least one
            // non-empty number, sorted by name. Tel joins only the non-empty numbers, so 1111,
            // empty and 2222 give 1111 / 2222. The view receives the units and the id together.
            ViewBag.Json = new { gerentes, id };

            return View(id);
        }

        public ActionResult Details(int id)
        {
            var revenda = _context.Revendas.Include(q => q.RevendasAnexo).Include(q => q.RevendasAnexo.Select(x => x.Anexo)).Include(q => q.RevendasAnexo.Select(x => x.Anexo.AnexoNecessario)).FirstOrDefault(x => x.Id == id);
            // A missing revenda shows an error message and redirects instead of rendering the
            // view.
            if (revenda == null)
            {
                MensagemDeErro("Essa revenda não existe!");

                return RedirecionarParaDashboard();
            }

            return View(revenda);
        }
    }
}
