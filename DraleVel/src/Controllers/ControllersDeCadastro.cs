/*
 * These MVC controllers serve registration and proposal screens. Most actions only render a view,
 * sometimes with an id as the model or with enum options and settings placed in ViewBag. Others
 * return JSON, return files, or change data through either the injected context or the static BLL
 * classes. Deleting a guarantor removes its garantias in the same save. Marking a kit as printed
 * sets the print data, adds a history entry and forwards the proposal. Pending-item marking turns
 * prefixed form fields into PendenciaAnexo objects.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;
using IronBug.Helpers;
using IronBug.Mappers;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.FontesDeRecurso;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Relatorios.Enums;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.UnidadesDeAtendimento;
using DraleVel.Components;
using TelroZa.BLL;
using PrivatraUtil3;
using EnumHelper = IronBug.Helpers.EnumHelper;

namespace DraleVel.Controllers;

public sealed class AvalistaController : BaseController
{
	private readonly IParceiroRuralContext _context;

	private readonly IConfiguracoes _configuracoes;

	public AvalistaController(IConfiguracoes configuracoes, IParceiroRuralContext context)
	{
		_configuracoes = configuracoes;
		_context = context;
	}

	public ActionResult DialogForm()
	{
		// The configured instruction text reaches the dialog view only through ViewBag; the view
		// gets no model.
		object instrucaoAoCadastrarAvalista = _configuracoes.InstrucaoAoCadastrarAvalista;
		ViewBag.InstrucaoAoCadastrarAvalista = instrucaoAoCadastrarAvalista;
		return View();
	}

	public ActionResult ListarPorProposta(int id)
	{
		return PartialView(AvalistaBLL.ListarPorProposta(id));
	}

	/// <summary>
	/// When no guarantor has this id, the action returns JSON with Result false and an error
	/// message, and nothing is deleted.
	/// </summary>
	public ActionResult _Delete(int id)
	{
		Avalista avalista = _context.Avalistas.FirstOrDefault((Avalista q) => q.Id == id);
		if (avalista == null)
		{
			return Json(new
			{
				Result = false,
				Erro = "Avalista não encontrado"
			});
		}
		// The garantias are queued for removal before the guarantor so that the one SaveChanges
		// below commits both deletions together.
		if (avalista.Garantias.Count > 0)
		{
			_context.Garantias.RemoveRange(avalista.Garantias);
		}
		_context.Avalistas.Remove(avalista);
		_context.SaveChanges();
		return Json(new
		{
			Result = true
		});
	}
}
public sealed class CidadeController : BaseController
{
	public ActionResult Index()
	{
		return View();
	}

	/// <summary>
	/// The id becomes the view's model; it is 0 when the request gives no id.
	/// </summary>
	public ActionResult Create(int id = 0)
	{
		return View(id);
	}

	/// <summary>
	/// Duration int.MaxValue with VaryByParam "term" keeps one cached response per distinct term,
	/// so later city changes do not reach a cached term.
	/// </summary>
	[OutputCache(Duration = int.MaxValue, VaryByParam = "term")]
	public JsonResult Sugerir(string term = "")
	{
		return Json(CidadeBLL.Sugerir(term), JsonRequestBehavior.AllowGet);
	}

	/// <summary>
	/// Without VaryByParam, every caller shares one cached list of states.
	/// </summary>
	[OutputCache(Duration = int.MaxValue)]
	public JsonResult Estados()
	{
		return Json(CidadeBLL.ListarEstados(), JsonRequestBehavior.AllowGet);
	}

	[OutputCache(Duration = int.MaxValue, VaryByParam = "uf")]
	public JsonResult Cidades(string uf)
	{
		// Each city is projected to Id and Nome, so the JSON carries only those two fields.
		return Json(from q in CidadeBLL.ListarPorEstado(uf)
			select new
			{
				q.Id,
				q.Nome
			}, JsonRequestBehavior.AllowGet);
	}

	[HttpPost]
	public ActionResult _SearchSingle(string busca)
	{
		return View(CidadeBLL.Listar(busca));
	}
}
[HasPermission]
public sealed class ColaboradorController : BaseController
{
	public ActionResult Index()
	{
		// The TipoDeFiltroNullBoolean options go to the client as Situacoes inside ViewBag.Json.
		object viewModel = EnumHelper.ToViewModel<TipoDeFiltroNullBoolean>();
		ViewBag.Json = new
		{
			Situacoes = viewModel
		};
		return View();
	}

	public ActionResult Create(int id = 0)
	{
		return View(id);
	}
}
public sealed class ConfiguracaoController : BaseController
{
	private readonly IParceiroRuralContext _context;

	private readonly IConfiguracoes _configuracoes;

	public ConfiguracaoController(IParceiroRuralContext context, IConfiguracoes configuracoes)
	{
		_context = context;
		_configuracoes = configuracoes;
	}

	public ActionResult Index()
	{
		// For each funding source that has at least one rateio, only the one with the latest
		// DataDeRecebimento is kept, and the results are mapped to view models.
		RateioViewModel[] rateios = (from q in _context.FontesDeRecurso
			where q.Rateios.Any()
			select q.Rateios.OrderByDescending((Rateio r) => r.DataDeRecebimento).FirstOrDefault()).Map().To<RateioViewModel[]>();
		// UsarCache is called before any of the settings below are read.
		_configuracoes.UsarCache();
		// The Include loads Usuario so that its Nome is available when ViewBag.Json is built.
		// AsNoTracking keeps this read-only record out of change tracking.
		Colaborador colaborador = _context.Colaboradores.Include((Colaborador q) => q.Usuario).AsNoTracking().FirstOrDefault((Colaborador q) => q.IdUsuario == _configuracoes.IdUsuarioDaAutomacao);
		List<UnidadeDeAtendimento> unidades = _context.UnidadesDeAtendimento.OrderBy((UnidadeDeAtendimento q) => q.Nome).ToList();
		// The setting is a comma-separated id list, for example "3,7" gives 3 and 7. The Select is
		// deferred, so the split and conversion run again each time Converter enumerates it.
		IEnumerable<int> idsUnidadesPilotoParaChecklistFacil = _configuracoes.IdUnidadesPilotoParaChecklistFacil.Split(',').Select((string q) => q.ToInt());
		List<UnidadeDeAtendimentoCheckboxResponse> unidadesDeAtendimento = (from q in unidades
			select UnidadeDeAtendimentoCheckboxResponse.Converter(q, idsUnidadesPilotoParaChecklistFacil)).ToList();
		IEnumerable<int> idsUnidadesPilotoParaFluxoNovo = from q in _configuracoes.IdUnidadesPilotoParaFluxoNovo.Split(',')
			select q.ToInt();
		// The same ordered unit list feeds a second checkbox set, this one driven by the new-flow
		// pilot ids.
		List<UnidadeDeAtendimentoCheckboxResponse> unidadesNovoFluxo = (from q in unidades
			select UnidadeDeAtendimentoCheckboxResponse.Converter(q, idsUnidadesPilotoParaFluxoNovo)).ToList();
		// Automacao is null when no collaborator matches the automation user id.
		ViewBag.Json = new
		{
			Automacao = ((colaborador != null) ? new
			{
				Id = colaborador.IdUsuario,
				Nome = colaborador.Usuario.Nome
			} : null),
			FontesDeRecurso = rateios,
			Unidades = unidadesDeAtendimento,
			UnidadesNovoFluxo = unidadesNovoFluxo,
			Configuracoes = _configuracoes
		};
		return View();
	}
}
public sealed class ConfiguracaoPrioridadeAnaliseController : BaseController
{
	public ActionResult Index()
	{
		// Index has no screen of its own and always redirects to Create.
		return RedirectToAction("Create");
	}

	public ActionResult Create()
	{
		// The StatusDoAnexo values are sent to the view as Posicoes.
		object viewModel = EnumHelper.ToViewModel<StatusDoAnexo>();
		ViewBag.Json = new
		{
			Posicoes = viewModel
		};
		return View();
	}
}
public sealed class DebitoDeRateioController : BaseController
{
	public ActionResult Index()
	{
		return View();
	}

	public ActionResult Create(int id = 0)
	{
		return View(id);
	}
}
public sealed class DeclaracaoVinculadaController : BaseController
{
	public ActionResult Index()
	{
		return View();
	}
}
public sealed class FonteDeRecursoController : BaseController
{
	public ActionResult Index()
	{
		return View();
	}

	public ActionResult Create(int id = 0)
	{
		return View(id);
	}
}
public sealed class GarantiaController : PrivatraController<TelroZa.Context.Garantia>
{
	public ActionResult DialogForm()
	{
		// The minimum justification degree goes to the dialog as ViewBag.ValorMinimo.
		int grauMinimoDeJustificativa = ConfiguracaoBLL.GrauMinimoDeJustificativaDaGarantia();
		ViewBag.ValorMinimo = grauMinimoDeJustificativa;
		return View();
	}

	public ActionResult ListarPorProposta(int id)
	{
		return View(GarantiaBLL.ListarPorProposta(id));
	}

	/// <summary>
	/// The garantia is saved through GarantiaBLL with null as the second argument, and an empty
	/// response is returned.
	/// </summary>
	public override ActionResult _Add(TelroZa.Context.Garantia t)
	{
		GarantiaBLL.Salvar(t, null);
		return new EmptyResult();
	}
}
public sealed class HistoricoKitController : PrivatraController<TelroZa.Context.HistoricoKit>
{
	public ActionResult Download(int id)
	{
		TelroZa.Context.HistoricoKit historicoKit = HistoricoKitBLL.Selecionar(id);
		if (historicoKit != null)
		{
			// The stored ContentType and NomeArquivo become the download's content type and file
			// name; a missing record gives an empty result.
			return File(ArquivoDeReferenciaHelper.FilePath(historicoKit, true), historicoKit.ContentType, historicoKit.NomeArquivo);
		}
		return new EmptyResult();
	}
}
public sealed class KitAnexoController : PrivatraController<TelroZa.Context.KitAnexo>
{
	public ActionResult _Remover()
	{
		// Both ids come from posted form fields rather than from action parameters.
		int idAnexo = base.Request.Form["IdAnexo"].ToInt32();
		int idKit = base.Request.Form["IdKit"].ToInt32();
		KitAnexoBLL.Excluir(idKit, idAnexo);
		return Json();
	}
}
public sealed class KitController : BaseController
{
	private readonly IParceiroRuralContext _context;

	private readonly IListadorDeLinkDeAnexos _listadorDeLinkDeAnexos;

	private readonly ParceiroRural.Domain.AnalisesCelulaFormalizacao.IEncaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao _encaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao;

	public KitController(IParceiroRuralContext context, IListadorDeLinkDeAnexos listadorDeLinkDeAnexos, ParceiroRural.Domain.AnalisesCelulaFormalizacao.IEncaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao encaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao)
	{
		_context = context;
		_listadorDeLinkDeAnexos = listadorDeLinkDeAnexos;
		_encaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao = encaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao;
	}

	public ActionResult Download(int id)
	{
		// The id is a proposal id: the kit is looked up by IdProposta.
		Kit kit = _context.Kits.FirstOrDefault((Kit q) => q.IdProposta == id);
		// A download needs both the kit and its ArquivoKit; otherwise the response is empty.
		if (((kit != null) ? kit.ArquivoKit : null) != null)
		{
			return File(ArquivoDeReferenciaHelper.FilePath(kit.ArquivoKit, true), kit.ContentType, kit.NomeArquivo);
		}
		return new EmptyResult();
	}

	public ActionResult AtualizarParaKitImpresso(int id, string url)
	{
		Proposta proposta = _context.Propostas.First((Proposta q) => q.Id == id);
		// First throws when the proposal does not exist. Nothing changes when PreFormalisticaBndes
		// is null, or when the kit is already printed and the status is not
		// KitPendenteDeAssinatura. So a printed kit at KitPendenteDeAssinatura is updated again,
		// while a printed kit at any other status only redirects.
		if ((proposta.Kit.DataImpresso.HasValue && proposta.Status != StatusDaProposta.KitPendenteDeAssinatura) || proposta.PreFormalisticaBndes == null)
		{
			return RedirecionarParaUrlLocal(url);
		}
		// One timestamp is shared by the status date, the print date and the history entry.
		DateTime now = DateTime.Now;
		proposta.DataDoUltimoStatus = now;
		Kit kit = proposta.Kit;
		kit.DataImpresso = now;
		kit.IdColaboradorImprimiu = Usuario.Id;
		_context.Historicos.Add(new Historico
		{
			IdProposta = id,
			Data = now,
			IdUsuario = Usuario.Id,
			AcaoDaProposta = AcaoDaProposta.KitImpresso
		});
		// The forwarder is called after the kit and history changes are made on the context.
		_encaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao.Encaminhar(id, Usuario.Id);
		return RedirecionarParaUrlLocal(url);
	}

	private ActionResult RedirecionarParaUrlLocal(string url)
	{
		// The "/" prefix turns the value into a root-relative path, for example "Proposta/Index/5"
		// becomes "/Proposta/Index/5". Any result that IsLocalUrl rejects falls back to the site
		// root.
		string destino = "/" + url;
		if (!base.Url.IsLocalUrl(destino))
		{
			destino = "/";
		}
		return Redirect(destino);
	}
}
public sealed class MarcarPendenciaController : PrivatraController
{
	private readonly TelroZa.Context.ParceiroRuralDataContext _context;

	public MarcarPendenciaController(TelroZa.Context.ParceiroRuralDataContext context)
	{
		_context = context;
	}

	public ActionResult Index(int id)
	{
		TelroZa.Context.Proposta item = PropostaBLL.Selecionar(id, null);
		SelectList value = new SelectList(TipoPendenciaBLL.Listar(), "Id", "Descricao");
		ViewBag.TipoPedencias = value;
		return View(item);
	}

	[HttpPost]
	public ActionResult Index(TelroZa.Context.Proposta proposta)
	{
		// Each form key starting with "TipoPendencia_" gives one PendenciaAnexo. The rest of the
		// key after the prefix is the anexo id, and that field's value is the pending type, or 0.
		// The reason comes from the matching "Motivo_" field. The query is deferred, so the form
		// is read when AtualizarMarcacoes enumerates it.
		IEnumerable<TelroZa.Context.PendenciaAnexo> pendenciasMarcadas = from key in (from k in base.Request.Form.AllKeys
				where k.StartsWith("TipoPendencia_")
				select k).ToList()
			select new
			{
				key = key,
				idAnexo = key.Replace("TipoPendencia_")
			} into a
			select new TelroZa.Context.PendenciaAnexo
			{
				IdAnexo = a.idAnexo.ToInt32(),
				IdTipoPendencia = base.Request.Form[a.key].ToInt32(0),
				Motivo = base.Request.Form["Motivo_" + a.idAnexo]
			};
		// The active user is loaded from this controller's own context before being passed to the
		// BLL.
		TelroZa.Context.Usuario usuario = _context.Usuarios.FirstOrDefault((TelroZa.Context.Usuario q) => q.Id == UsuarioAtivo.Id);
		PendenciaAnexoBLL.AtualizarMarcacoes(proposta.Id, pendenciasMarcadas, usuario);
		MensagemInformacao("Anexo atualizado com sucesso!");
		// Redirecting to the GET Index with the same proposal id shows the updated markings and
		// keeps a browser refresh from posting the form again.
		return RedirectToAction("Index", new
		{
			proposta.Id
		});
	}
}
public sealed class MotivoAnexoController : BaseController
{
	public ActionResult Index()
	{
		return View();
	}

	/// <summary>
	/// As in the other Create actions, the id becomes the view's model and is 0 when it is absent.
	/// </summary>
	public ActionResult Create(int id = 0)
	{
		return View(id);
	}
}
