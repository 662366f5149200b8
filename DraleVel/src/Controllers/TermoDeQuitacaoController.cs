using System;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TermosDeQuitacao;
using ParceiroRural.Domain.TermosDeQuitacao.Enums;
using IronBug.Helpers;

namespace DraleVel.Controllers
{
    public sealed class TermoDeQuitacaoController : BaseController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IGeradorDeTermoDeQuitacaoEmPdf _geradorDeTermoDeQuitacaoEmPdf;

        public TermoDeQuitacaoController(IParceiroRuralContext context, IGeradorDeTermoDeQuitacaoEmPdf geradorDeTermoDeQuitacaoEmPdf)
        {
            _context = context;
            _geradorDeTermoDeQuitacaoEmPdf = geradorDeTermoDeQuitacaoEmPdf;
        }

        public ActionResult Create(int id)
        {
            Proposta proposta;

            if (id == 0 || (proposta = _context.Propostas.Find(id)) == null)
                throw new Exception("Essa proposta não existe!");

            if (!Usuario.EColaborador)
                throw new Exception("Você não é um Colaborador com permissões para analisar a proposta!");

            var tipoDeInstrumentoDeCredito = _context.TiposDeInstrumentoDeCredito.Select(q =>
                new { Id = q.Id, Nome = q.Descricao })
                .ToList();

            var tipoDeTermoDeQuitacao = EnumHelper.ToViewModel<TipoDeTermoDeQuitacao>();
            var tipoDeDocumentoDoTermoDeQuitacao = EnumHelper.ToViewModel<TipoDeDocumentoDoTermoDeQuitacao>();

            ViewBag.PodeImprimir = proposta.TermoDeQuitacao != null;
            // The form has one row per stored registry entry, plus one for a new entry.
            ViewBag.QuantidadeDeRegistros = proposta.TermoDeQuitacao?.Registros.Count ?? 0;

            return View(new { IdProposta = id, TiposDeInstrumentoDeCredito = tipoDeInstrumentoDeCredito, TiposDeTermoDeQuitacao = tipoDeTermoDeQuitacao, TiposDeDocumentoDoTermoDeQuitacao = tipoDeDocumentoDoTermoDeQuitacao });
        }

        public ActionResult Imprimir(int id)
        {
            var proposta = _context.Propostas.Find(id);
            if (proposta?.TermoDeQuitacao == null)
                throw new Exception("Essa proposta não existe!");

            if (!proposta.TermoDeQuitacao.DataDeImpressao.HasValue)
            {
                proposta.TermoDeQuitacao.DataDeImpressao = DateTime.Now;
                _context.SaveChanges();
            }

            var nomeArquivo = $"Termo de quitação {id}.pdf";
            var pdf = _geradorDeTermoDeQuitacaoEmPdf.Gerar(id);
            return PdfFile(pdf, nomeArquivo);
        }
    }
}
