using System.Data.Entity;
using System.Linq;
using System.Web.Http;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.AnalisesDaSureg;

namespace DraleVel.Api
{
    /// <summary>
    /// Endpoints for the regional analysis of a proposal: saving it, loading per-attachment
    /// details, and reporting what the current user may do next.
    /// </summary>
    [RoutePrefix("api/AnalisesSureg")]
    public sealed class AnalisesSuregController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeAnaliseSureg _salvador;
        private readonly IGeradorDeEnumDeStatusDoAnexo _geradorDeEnumDeStatusDeAnexo;
          
        public AnalisesSuregController(
            IParceiroRuralContext context,
            ISalvadorDeAnaliseSureg salvador,
            IGeradorDeEnumDeStatusDoAnexo geradorDeEnumDeStatusDeAnexo)
        {
            _context = context;
            _salvador = salvador;
            _geradorDeEnumDeStatusDeAnexo = geradorDeEnumDeStatusDeAnexo;
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save(PropostaEmAnaliseDaSuregViewModel viewModel)
        {
            // The saver reports failure through its return value and message; an attachment marked
            // pending without a pending type throws instead, and the exception filter answers with
            // that message, so no try/catch is needed here.
            var resultado = _salvador.Salvar(viewModel, Usuario.Id, out string message);

            if (resultado)
            {
                return Success("Análise salva com sucesso");
            }

            return Error(message);
        }
          
        [HttpGet]
        [Route("InformacoesDeAnaliseDosAnexos")]
        public IHttpActionResult ObterInformacoesDeAnaliseDosAnexos([FromUri(Name = "ids")]int[] idsAnexos)
        {
            // Each query is materialized with ToArray before the conversion, so the Converter
            // methods run in memory rather than being translated to SQL. Contains on the id array
            // becomes an IN clause; an empty array yields empty results.
            var analiseSuregAnexoViewModels = _context.AnalisesSuregAnexo
                .Where(a => idsAnexos.Contains(a.IdAnexo))
                .Include(a => a.AnalisesSuregAnexoMotivoAnexo)
                .AsNoTracking()
                .ToArray()
                .Select(a => AnaliseSuregAnexoViewModel.Converter(a, true));

            var respostaModels = _context.Respostas
                .Where(r => idsAnexos.Contains(r.IdAnexo))
                .AsNoTracking()
                .ToArray()
                .Select(r => RespostaViewModel.Converter(r, false));

            // This query is built but not sent in the response below, and because Select is
            // deferred it never runs.
            var respostaDoCriadorViewModels = _context.RespostasDoCriador
                .Where(r => idsAnexos.Contains(r.IdAnexo))
                .AsNoTracking()
                .ToArray()
                .Select(r => new RespostaDoCriadorViewModel
                {
                    Id = r.Id,
                    IdCampo = r.IdCampo,
                    IdAnexo = r.IdAnexo,
                    Descricao = r.Descricao
                });

            // Only the attachment id and pendency type are projected, which keeps the payload
            // small and avoids entity tracking.
            var pendencias = _context.PendenciasDoAnexo
                .Where(p => idsAnexos.Contains(p.IdAnexo))
                .Select(p => new
                {
                    p.IdAnexo,
                    p.IdTipoPendencia
                })
                .ToArray();

            return Ok(new
            {
                analiseSuregAnexoViewModels,
                respostaModels,
                pendencias
            });
        }

        [HttpGet]
        [Route("{id}/PermissoesDeIntegracao")]
        public IHttpActionResult ObterPermissoesdeInteracao(int id)
        {
            // Every navigation property is eagerly included so the PropostaHelper checks below can
            // read them from this detached, untracked entity. Adding a check that needs another
            // relation requires adding its Include here.
            var proposta = _context.Propostas
                .AsNoTracking()
                .Include(q => q.PreAprovado)
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.CedulaDoProdutorRural)
                .Include(q => q.AnaliseSureg.AnalisesSuregAnexo)
                .Include(q => q.Revendas)
                .Include(q => q.PendenciasDeAnexosNecessarios)
                .FirstOrDefault(q => q.Id == id);

            // The collaborator's profiles and the agronomist link are loaded for the role-based
            // checks. The user comes from the current session, not from the route.
            var usuario = _context.Usuarios
                .AsNoTracking()
                .Include(q => q.Colaborador.Perfis)
                .Include(q => q.TecnicoAgronomo)
                .FirstOrDefault(q => q.Id == Usuario.Id);

            // Each flag is computed independently from the same proposal and user, so the client
            // gets every allowed action in one call.
            return Ok(new
            {
                PodeDevolverParaEdicao = PropostaHelper.PodeDevolverParaEdicao(proposta, usuario),
                PodeEncaminharParaAlcadaCoordendor = PropostaHelper.PodeEncaminharParaAlcadaCoordendor(proposta, usuario),
                PodeAprovar = PropostaHelper.PodeAprovar(proposta, usuario),
                PodeImprimirParecer = PropostaHelper.PodeImprimirParecer(proposta, usuario),
                PodeEncaminharParaAguardandoRegularizacao = PropostaHelper.PodeEncaminharParaAguardandoRegularizacao(proposta, usuario)
            });
        }

        [HttpGet]
        [Route("{id}/VerificacaoDeErrosEmMatriculas")]
        public IHttpActionResult VerificarErrosEmMatriculas(int id)
        {
            var proposta = _context.Propostas
                .AsNoTracking()
                .Include(q => q.AnaliseSureg)
                .Include(q => q.TipoDeSubcultura.TipoDeCultura)
                .Include(q => q.AnalisesTecnicaMatriculas.Select(atm => atm.Matricula))
                .FirstOrDefault(q => q.Id == id);

            // The context is passed so the validator can run its own queries beyond the included
            // matriculas. The validator stops at the first error.
            var resultado = new TemProblemasParaCorrigirNaMatricula(proposta, _context).ValidateStopWhenError();

            var mensagem = resultado.IsValid ? null : resultado.Message;

            // A null payload means no problems were found; otherwise the payload is the first
            // validation message. The object cast picks the payload overload of Success rather
            // than the message overload.
            return Success((object)mensagem);
        }

        [HttpGet]
        [Route("{id}/ObterEnumDeStatusDeAnexo")]
        public IHttpActionResult ObterEnumDeStatusDeAnexo(int id, int idTipoDeEmprestimo)
        {
            // idTipoDeEmprestimo comes from the query string, so the loan type can differ from the
            // one stored on the proposal.
            var proposta = _context.Propostas.AsNoTracking().FirstOrDefault(q => q.Id == id);
            var tipoDeEmprestimo = _context.TiposDeEmprestimo.AsNoTracking().FirstOrDefault(q => q.Id == idTipoDeEmprestimo);

            var enunDeStatusDeAnexo = _geradorDeEnumDeStatusDeAnexo.GerarParaAnalise(proposta, tipoDeEmprestimo);

            return Ok(enunDeStatusDeAnexo);
        }
    }
}
