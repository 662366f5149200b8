using System;
using System.Linq;
using System.Web.Mvc;
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using IronBug.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations;
using System.Data.Entity;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Helpers;

namespace DraleVel.Controllers;

public sealed class AnaliseCelulaDigitacaoController : BaseController
{
		#region Atributos
		private readonly IParceiroRuralContext _context;
		#endregion

		#region Construtor
		public AnaliseCelulaDigitacaoController(IParceiroRuralContext context)
		{
			_context = context;
		}
		#endregion

		#region Actions
		public ActionResult	Index(int id)
		{
			var proposta = _context.Propostas
								.Include(q => q.Hipotecas)
								.Include(q => q.Hipotecas.Select(h => h.Matricula.Oficio))
								.Include(q => q.Hipotecas.Select(h => h.Graus))
								.Include(q => q.Hipotecas.Select(h => h.Intervenientes))
								.AsNoTracking()
								.FirstOrDefault(q => q.Id == id);

			var usuario = _context.Usuarios.Find(Usuario.Id);
			var validacao = new PodeAcessarAnaliseCelulaDigitacao(proposta, usuario).ValidateStopWhenError();

			if (!validacao.IsValid)
			{
				MensagemDeErro(validacao.Message);
				return RedirectToAction("Index", "Dashboard");
			}

			ViewBag.UsuarioCompleto = usuario;
			ViewBag.CodigoDoTipoDeRecurso = _context.CodigosTipoDeRecurso.Find(proposta.TipoDeEmprestimo.TipoDeRecurso);
			ViewBag.PessoaPoliticamenteExposta = _context.PessoasPoliticamenteExpostas
				.Any(q => q.Documento == proposta.Associado.Documento);

			ViewBag.Anexos = _context.Anexos.Where(q =>
				q.AnexoNecessario.VisivelNaCelulaDeDigitacao && 
			    (q.PropostasAnexo.Any(a => a.IdProposta == id) ||
			     q.AnalisesTecnicaAnexo.Any(a => a.IdAnaliseTecnica == id) ||
			     q.AnalisesSuregAnexo.Any(a => a.IdAnaliseSureg == id) ||
			     q.AnalisesCelulaDigitacaoAnexo.Any(a => a.IdAnaliseCelulaDigitacao == id)));

			return View(proposta);
		}

		public ActionResult LiberarCredito(int id)
		{
			var proposta = _context.Propostas.Find(id);
			var usuario = _context.Usuarios.Find(Usuario.Id);
			var eCriadorOuGerente = usuario.EhCriador() || usuario.EhGerente();

			if (!eCriadorOuGerente)
				return RedirecionarParaDashboard();

			var dataAtual = DateTime.Now;

			var analiseCelulaDigitacao = proposta.AnaliseCelulaDigitacao;

			analiseCelulaDigitacao.DataDaLiberacaoDeCredito = dataAtual;
			analiseCelulaDigitacao.IdColaboradorQueLiberouCredito = usuario.Id;

			var historico = new Historico()
			{
				IdProposta = id,
				Data = dataAtual,
				IdUsuario = Usuario.Id,
				AcaoDaProposta = AcaoDaProposta.CreditoLiberado
			};
			
			_context.Historicos.Add(historico);

			_context.SaveChanges();

			return RedirecionarParaDashboard();
		}
		#endregion
}
