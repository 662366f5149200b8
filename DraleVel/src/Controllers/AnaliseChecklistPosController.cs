using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;
using IronBug.DomainValidation;
using IronBug.Helpers;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.RecursosLiberados.Enums;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Controllers;

public sealed class AnaliseChecklistPosController : BaseController
{
    #region Atributos
    private readonly IParceiroRuralContext _context;
    #endregion

    #region Construtor
    public AnaliseChecklistPosController(IParceiroRuralContext context)
    {
        _context = context;
    }
    #endregion

    #region Actions
    public ActionResult Index(int id)
    {
        var proposta = _context.Propostas.Find(id);
		
        var usuario = _context.Usuarios.Find(Usuario.Id);

        var validacao = new PodeAcessarAnaliseChecklistPos(proposta, usuario).ValidateStopWhenError();
			
        if (!validacao.IsValid)
        {
            MensagemDeErro(validacao.Message);
            return RedirectToAction("Index", "Dashboard");
        }
        
        var statusDoAnexo = EnumHelper.ToViewModel<StatusDoAnexoDoRecursoLiberado>();
        var localDeUso = EnumHelper.ToViewModel<LocalDeUso>();

        var recursoLiberado = _context.RecursosLiberados
            .Include(q => q.PareceresDoAnexoDoRecursoLiberado.Select(p => p.Colaborador.Usuario))
            .AsNoTracking()
            .FirstOrDefault(q => q.IdProposta == id);

        var checklistPos = new
        {
            recursoLiberado.IdProposta,
            recursoLiberado.Prazo,
            recursoLiberado.TotalDoProjeto,
            recursoLiberado.ValorLiberado,
            recursoLiberado.Data,
            recursoLiberado.DataDeFinalizacao,
            recursoLiberado.NumeroDaAplicacao,
            recursoLiberado.OperacaoFiname,
            DataVencimentoRecursoLiberado = recursoLiberado.Data.AddDays(recursoLiberado.Prazo),
            AnalisesAnexos = recursoLiberado.PareceresDoAnexoDoRecursoLiberado
                .Where(q => q.Anexo.AnexoNecessario.Ativo && !q.Anexo.AnexoNecessario.Excluido)
                .Select(q => new
                {
                    q.Id,
                    q.IdAnexo,
                    q.IdRecursoLiberado,
                    q.IdColaborador,
                    q.Status,
                    q.ValorDaComprovacao,
                    q.Data,
                    q.Parecer,
                    NomeColaborador = q.Colaborador.Usuario.Nome,
                    Secretario = q.Colaborador.Perfis
                        .Any(p => p.TipoUsuario == ParceiroRural.Domain.Contas.Enums.TipoDeUsuario.Secretario),
                }).ToList()
        };

        ViewBag.Json = new
        {
            RecursoLiberadoId = id,
            statusDoAnexo,
            localDeUso,
            Usuario,
            checklistPos
        };
        return View(proposta);
    }
    #endregion
}
