using IronBug.Mappers;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.AnalisesTecnicasMatriculas;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/AnalisesTecnicaMatricula")]
    public sealed class AnalisesTecnicaMatriculaController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeAnaliseTecnicaMatricula _salvador;
        private readonly IGeradorDeTextoDaAnalise _geradorDeTextoDaAnalise;

        private readonly IConfiguracoes _configuracoes;


        public AnalisesTecnicaMatriculaController(IParceiroRuralContext context, ISalvadorDeAnaliseTecnicaMatricula salvador
            , IGeradorDeTextoDaAnalise geradorDeTextoDaAnalise, IConfiguracoes configuracoes)
        {
            _context = context;
            _salvador = salvador;
            _geradorDeTextoDaAnalise = geradorDeTextoDaAnalise;
            _configuracoes = configuracoes;
        }

        [HttpGet]
        [Route("")]
        public IHttpActionResult Get(int id)
        {
            var analiseTecnicaMatricula = _context.AnalisesTecnicaMatricula
                    .Include(q => q.Matricula.Cidade)
                    .Include(q => q.Matricula.Oficio.Cidade)
                    .AsNoTracking()
                    .FirstOrDefault(q => q.Id == id);

            if (analiseTecnicaMatricula == null)
                return Success();

            return Map<AnaliseTecnicaMatriculaViewModel>(analiseTecnicaMatricula);
        }

        [HttpPost]
        [Route("")]
        public IHttpActionResult Save([FromBody] AnaliseTecnicaMatriculaRequest request)
        {
            var analiseTecnicaMatricula = new AnaliseTecnicaMatricula()
            {
                Id = request.Id,
                IdAnaliseTecnica = request.IdAnaliseTecnica,
                IdMatricula = request.IdMatricula,
                AreaFinanciada = request.AreaFinanciada,
                Tipo = request.Tipo,
                DescricaoDoImovelBeneficiado = request.DescricaoDoImovelBeneficiado,
                Matricula = new Matricula()
                {
                    Id = request.Matricula.Id,
                    IdCidade = request.Matricula.IdCidade == null ? request.Matricula.Oficio.Cidade.Id : request.Matricula.IdCidade ?? 0,
                    IdOficio = request.Matricula.IdOficio,
                    Numero = request.Matricula.Numero,
                    AreaTotal = request.Matricula.AreaTotal,
                }
            };

            _salvador.Salvar(analiseTecnicaMatricula);

            return Success("Matrícula salva com sucesso");
        }

        [HttpPost]
        [Route("GerarDescricaoDoImovelBeneficiado")]
        public IHttpActionResult GerarDescricaoDoImovelBeneficiado([FromBody] AnaliseTecnicaMatriculaViewModel viewModel)
        {
            var textoGerado = _geradorDeTextoDaAnalise.GerarDescricaoDoImovelBeneficiado(viewModel);
            return Success(textoGerado);
        }

        [HttpPost]
        [Route("Vincular")]
        public IHttpActionResult Vincular([FromBody] VincularAnaliseTecnicaRequest request)
        {
            var matricula = _context.AnalisesTecnicaMatricula.FirstOrDefault(q => q.IdMatricula == request.IdMatricula);

            if (matricula == null)
                return Success();

            var analiseTecnicaMatricula = new AnaliseTecnicaMatricula()
            {
                IdAnaliseTecnica = request.IdProposta,
                IdMatricula = matricula.IdMatricula,
                AreaFinanciada = matricula.AreaFinanciada
            };

            _context.AnalisesTecnicaMatricula.Add(analiseTecnicaMatricula);

            _context.SaveChanges();

            return Success("Matrícula vínculada com sucesso");
        }

        [HttpDelete]
        [Route("{id}")]
        public IHttpActionResult Remove(int id)
        {
            var analiseTecnicaMatricula = _context.AnalisesTecnicaMatricula.Find(id);

            if (analiseTecnicaMatricula == null)
                return NotFound();

            _context.AnalisesTecnicaMatricula.Remove(analiseTecnicaMatricula);

            _context.SaveChanges();

            return Success("Matrícula removida com sucesso");
        }

        [HttpGet]
        [Route("ListarPorProposta/{id}")]
        public IHttpActionResult ListarPorProposta(int id)
        {
            var result = _context.AnalisesTecnicaMatricula
                .AsNoTracking()
                .Include(q => q.Matricula.Cidade)
                .Include(q => q.Matricula.Oficio.Cidade)
                .Include(q => q.Matricula.Hipotecas.Select(h => h.Graus))
                .Where(q => q.IdAnaliseTecnica == id)
                .ToList()
                .Select(q => q.ToResponse());

            return Success(result);
        }

        [HttpGet]
        [Route("ObterAreaTotal")]
        public IHttpActionResult ObterAreaTotal(string numero, int idOficio, int? idIgnorar)
        {
            var dataMinima = DateTime.Today.AddDays(-_configuracoes.QuantidadeDiasValidadeMatricula);
            var matricula = _context.Matriculas.FirstOrDefault(m => m.IdOficio == idOficio && m.Numero == numero && m.DataCriacao >= dataMinima);
            return Success(matricula?.AreaTotal ?? 0M);
        }
    }
}
