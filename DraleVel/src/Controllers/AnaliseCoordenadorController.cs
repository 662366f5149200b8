using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using System.Data.Entity;

namespace DraleVel.Controllers;

public sealed class AnaliseCoordenadorController : BaseController
{
    #region Atributos
    private readonly IParceiroRuralContext _context;
    private readonly IGeradorDeHistorico _geradorDeHistorico;
    #endregion

    #region Construtor
    public AnaliseCoordenadorController(IParceiroRuralContext context, IGeradorDeHistorico geradorDeHistorico)
    {
        _context = context;
        _geradorDeHistorico = geradorDeHistorico;
    }
    #endregion

    #region Actions
    public ActionResult Index(int id)
	{
		var proposta = _context.Propostas.Find(id);
		if (proposta == null)
			return RedirectToAction("NotFound", "Error");

		var usuario = _context.Usuarios.Find(Usuario.Id);

		var anexosAgrupados = proposta.AnaliseSureg.AnalisesSuregAnexo
			.Where(q => q.Status == StatusDoAnexo.Enviado)
			.GroupBy(q => q.Anexo.AnexoNecessario)
			.OrderBy(q => q.Key.Ordem);

		ViewBag.UsuarioCompleto = usuario;
		ViewBag.Historicos = _geradorDeHistorico.Gerar(proposta.Id, usuario.Id);
		ViewBag.AnexosAgrupados = anexosAgrupados;
		
		return View(proposta);
	}
    #endregion
}
