using IronBug.Security;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Transactions;
using System.Web.Mvc;
using ParceiroRural.Domain.Lojistas.Enums;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Historicos;

namespace DraleVel.Controllers
{
    public sealed class PrePropostaDoLojistaController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public PrePropostaDoLojistaController(IParceiroRuralContext context)
        {
            _context = context;
        }

        #region Create
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Create(int id = 0)
        {
            return View(id);
        }
        #endregion

        public ActionResult Details(int id)
        {
            var prePrososta = _context.PrePropostasDoLojista.Find(id);
            return View(prePrososta);
        }

        public ActionResult Analisar(int id)
        {
            var prePrososta = _context.PrePropostasDoLojista.Find(id);
            return View(prePrososta);
        }

        public ActionResult DevolverParaMatriz(int id)
        {
            var proposta = _context.Propostas.Find(id);
            var prePropostaDoLojista = proposta?.PrePropostasDoLojista.FirstOrDefault();

            if (prePropostaDoLojista is null)
            {
                MensagemDeErro("Essa proposta não existe");
                return RedirecionarParaDashboard();
            }

            if (string.IsNullOrWhiteSpace(proposta.Parecer)
            )
            {
                throw new Exception("É obrigatorio o preenchimento do parecer ao devolver para a matriz");
            }


            using (var transaction = new TransactionScope())
            {
                proposta.Status = StatusDaProposta.DevolvidaParaMatriz;


                prePropostaDoLojista.Status = StatusDaPrePropostaDoLojista.MatrizDevolvidoPelaAgencia;

                var dataAtual = DateTime.Now;

                _context.Historicos.Add(new Historico
                {
                    IdProposta = proposta.Id,
                    Data = dataAtual,
                    AcaoDaProposta = AcaoDaProposta.DevolvidoParaMatriz,
                    IdUsuario = Usuario.Id
                });

                _context.HistoricosDaPrePropostaDoLojista.Add(new HistoricoDaPrePropostaDoLojista
                {
                    IdPrePropostaDoLojista = prePropostaDoLojista.Id,
                    Data = dataAtual,
                    Status = StatusDaPrePropostaDoLojista.MatrizDevolvidoPelaAgencia,
                    IdUsuario = Usuario.Id
                });

                _context.PareceresDoLojista.Add(new ParecerDoLojista
                {
                    IdUsuario = Usuario.Id,
                    IdPrePropostaDoLojista = prePropostaDoLojista.Id,
                    Parecer = proposta.Parecer,
                    Data = dataAtual
                });

                _context.SaveChanges();

                transaction.Complete();
            }


            return Json(new { });
        }
    }
}
