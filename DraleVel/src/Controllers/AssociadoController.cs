/*
 * Serves the pages and AJAX endpoints for associates: the create and password forms, searches
 * limited to service units, JSON suggestion lists and a summary page. Two data sources are
 * injected. The older LINQ to SQL context handles the unit-filtered searches and proposal checks.
 * The newer context feeds the Create dropdown and the summary. The search endpoints send a term
 * and a set of unit ids to AssociadoBLL.BuscaPorUnidades. They differ only in which units they
 * pass and in the shape of their output.
 */
using AntiCSRF;
using IronBug.Helpers;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web.Mvc;
using DraleVel.Domain.Excecoes;
using TelroZa.BLL;
using PrivatraUtil3;
using TelroZa.Context;
using TelroZa;
using PrivatraUtil3.Controller.Json;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GruposEconomicos;
using EnumHelper = IronBug.Helpers.EnumHelper;

namespace DraleVel.Controllers {
    public sealed class AssociadoController : BaseController
    {
        /// <summary>
        /// Older data context, used with SqlMethods.Like and ObjectTrackingEnabled, so it is shared
        /// by several actions of one controller instance.
        /// </summary>
        private readonly ParceiroRuralDataContext _oldContext;
        private readonly IParceiroRuralContext _context;
        private readonly IApresentadorDeGrupoEconomico _apresentador;

        public AssociadoController(ParceiroRuralDataContext oldContext, IParceiroRuralContext context, IApresentadorDeGrupoEconomico apresentador)
        {
            _oldContext = oldContext;
            _context = context;
            _apresentador = apresentador;
        }

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// When no id is given it defaults to 0, and the view receives that value as IdAssociado
        /// together with the enum lists and the unit dropdown.
        /// </summary>
        public ActionResult Create(int id = 0)
        {
            var tipoDeAssinaturaViewModel = EnumHelper.ToViewModel<TipoDeAssinatura>();
            var tipoDoDocumentoViewModel = EnumHelper.ToViewModel<TipoDeDocumento>();
            var unidadesdeatendimentoViewModel = UnidadeDeAtendimentoHelper.ToDropdown(_context.UnidadesDeAtendimento);

            var vm = new { IdAssociado = id, TipoDeAssinatura = tipoDeAssinaturaViewModel, TipoDoDocumento = tipoDoDocumentoViewModel, UnidadesDeAtendimento = unidadesdeatendimentoViewModel };

            return View(vm);
        }

        public ActionResult AlterarSenha(int id)
        {
            return View(id);
        }

        public ActionResult _SearchSingle()
        {
            // This is a deferred query of the ids of units linked to the current user, so it runs
            // inside the search rather than here.
            var unidades = _oldContext.UnidadeAtendimentos.Where(q => q.UsuarioUnidadeAtendimentos.Any(ua => ua.IdUsuario == Usuario.Id)).Select(q => q.Id);
            // A missing Busca field becomes an empty string, so the search still runs with no
            // filter text.
            var associados = AssociadoBLL.BuscaPorUnidades(Request.Form["Busca"] ?? "", unidades);
            // Each returned associate triggers its own existence query on Propostas to set
            // TemOutraProposta.
            foreach (var associado in associados)
            {
                associado.TemOutraProposta = _oldContext.Propostas.Any(q => q.IdAssociado == associado.Id);
            }
            return PartialView(associados);
        }

        public ActionResult _InformacoesComplementares(string documento)
        {
            dynamic json = new DynamicJsonResult();

            try
            {
                // The Serasa flag is assigned false here; if an ExpectedException is raised, its
                // message is returned as ErroBuscaSerasa instead.
                json.Data.TemOcorrenciaSerasa = false;
            }
            catch (ExpectedException ex)
            {
                json.Data.ErroBuscaSerasa = ex.Message;
            }

            // This lookup sits outside the try block, so any exception it throws is not caught in
            // this action.
            json.Data.UtilizouInsumosMelririo = AssociadoBLL.UtilizouInsumosMelririo(documento);
            return json;
        }

        public ActionResult _TemSerasa()
        {
            dynamic json = new DynamicJsonResult();

            json.Data.TemOcorrenciaSerasa = false;

            return json;
        }

        public ActionResult _Suggest(string term)
        {
            // LINQ to SQL only accepts this setting before the context runs any query, and the
            // context then becomes read-only for the rest of its lifetime.
            _oldContext.ObjectTrackingEnabled = false;

            var unidades = _oldContext.UnidadeAtendimentos.Where(q => q.UsuarioUnidadeAtendimentos.Any(ua => ua.IdUsuario == Usuario.Id)).Select(q => q.Id);
            // Each label puts the account before the name, so account "123" and name "Ana" give
            // "123 Ana".
            var associados = AssociadoBLL.BuscaPorUnidades(term, unidades)
                    .Select(a => new
                    {
                        Id = a.Id,
                        Nome = String.Format("{0} {1}", a.ContaCorrente, a.Nome)
                    });
            // AllowGet is needed because MVC refuses JSON responses to GET requests by default.
            return Json(associados, JsonRequestBehavior.AllowGet);
        }

        public ActionResult _AutoComplete(string term)
        {
            // Unlike the other searches, this one takes every unit returned by
            // UnidadeAtendimentoBLL.Listar instead of only the units linked to the user.
            IEnumerable<int> unidadesAtendimento = UnidadeAtendimentoBLL.Listar().Select(c => c.Id);
            IQueryable<Associado> associados = AssociadoBLL.BuscaPorUnidades(term, unidadesAtendimento);
            var results = associados.Select(a => new
            {
                Id = a.Id,
                Nome = a.Nome,
                ContaCorrente = a.ContaCorrente,
                Documento = a.Documento,
                TipoDocumento = a.TipoDocumento
            });
            return Json(results, JsonRequestBehavior.AllowGet);
        }

        public ActionResult AjaxSearchSingle(string busca)
        {
            IQueryable<Associado> q = _oldContext.Associados;
            busca = (busca ?? "").MakeLike();
            // A row matches if the pattern fits its name, account or document, and at most 20 rows
            // are returned to the _SearchSingle view.
            q = q.Where(q2 => SqlMethods.Like(q2.Nome, busca)
                || SqlMethods.Like(q2.ContaCorrente, busca)
                || SqlMethods.Like(q2.Documento, busca)).Take(20);

            return View("_SearchSingle", q);
        }

        [HttpGet]
        public ActionResult Resumo(int id)
        {
            var associado = _context.Associados.FirstOrDefault(q => q.Id == id);
            // For an unknown id, only the message is set, and the view is rendered without any
            // associate data.
            if (associado == null)
            {
                ViewBag.Mensagem = "Associado não encontrado";
                return View();
            }

            // Attachments whose DataVencimento is earlier than this moment are left out of all
            // four sources below.
            var hoje = DateTime.Now;
            var contaCorrente = associado.ContaCorrente;
            // Rejected proposals are left out of the list, but the attachment queries below still
            // read every proposal.
            var propostas = associado.Propostas.Where(q => q.Status != ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.Reprovado).ToList();
            var avalistas = associado.Avalistas.ToList();
            var renovacoes = associado.RenovacoesSimplificadas.ToList();
            var anexos = associado.Anexos.Where(q => q.DataVencimento >= hoje).ToList(); // Anexo direto do associado
            anexos.AddRange(associado.Propostas.SelectMany(q => q.PropostaAnexos).Select(q => q.Anexo).Where(q => q.DataVencimento >= hoje)); // Anexo de propostas
            anexos.AddRange(associado.Propostas.Where(q => q.AnaliseTecnica != null).Select(q => q.AnaliseTecnica).SelectMany(x => x.AnalisesTecnicaAnexo).Select(a => a.Anexo).Where(q => q.DataVencimento >= hoje)); // Anexo de analises tecnicas
            anexos.AddRange(associado.Propostas.Where(q => q.AnaliseCelulaDigitacao != null).Select(q => q.AnaliseCelulaDigitacao).SelectMany(x => x.AnalisesCelulaDigitacaoAnexo).Select(a => a.Anexo).Where(q => q.DataVencimento >= hoje)); // Anexo de analises celula de digitacao
            // An attachment reached through more than one source appears once. The
            // earliest-created entry for each Id is kept, and the list stays in creation order.
            anexos = anexos.OrderBy(q => q.DataCriacao).DistinctBy(q => q.Id).ToList();
            // Each of these lookups matches on the account number alone and yields null when
            // nothing matches.
            var chequeDevolvido = _context.ChequesDevolvidos.FirstOrDefault(q => q.ContaCorrente == contaCorrente);
            var comprometimento = _context.Comprometimentos.FirstOrDefault(q => q.ContaCorrente == contaCorrente);
            var disponivelParaLiberacao = _context.DisponiveisParaLiberacao.FirstOrDefault(q => q.ContaCorrente == contaCorrente);
            var limitedoCartao = _context.LimitesDoCartao.FirstOrDefault(q => q.ContaCorrente == contaCorrente);
            var prepropostaDoLojista = _context.PrePropostasDoLojista.Where(q => q.ContaCorrente == contaCorrente).ToList();
            var revendas = _context.Revendas.Where(q => q.ContaCorrente == contaCorrente).ToList();
            var excecao = associado.Excecao;
            var grupoEconomico = _apresentador.Apresentar(contaCorrente);

            // The view reads everything from ViewBag, so a renamed key here must be renamed in the
            // view as well.
            ViewBag.Associado = associado;
            ViewBag.Propostas = propostas;
            ViewBag.Avalistas = avalistas;
            ViewBag.RenovacoesSimplificadas = renovacoes;
            ViewBag.Anexos = anexos;
            ViewBag.ChequeDevolvido = chequeDevolvido;
            ViewBag.Comprometimento = comprometimento;
            ViewBag.DisponivelParaLiberacao = disponivelParaLiberacao;
            ViewBag.LimitedoCartao = limitedoCartao;
            ViewBag.PrePropostaDoLojista = prepropostaDoLojista;
            ViewBag.Revendas = revendas;
            ViewBag.Excecao = excecao;
            ViewBag.GrupoEconomico = grupoEconomico;

            return View();
        }
    }
}
