using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;
using System.Linq;
using System.Collections.Generic;
using System.Web.Http;
using ParceiroRural.Domain.Anexos;
using System.Data.Entity;
using IronBug.Mappers;

namespace DraleVel.Api
{

    [RoutePrefix("api/Respostas")]
    public sealed class RespostasController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeRespostas _salvador;

        public RespostasController(
            IParceiroRuralContext context,
            ISalvadorDeRespostas salvador)
        {
            _context = context;
            _salvador = salvador;
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] RespostaViewModel[] viewModel)
        {
            var respostas = viewModel.Map().To<Resposta[]>();
            _salvador.Salvar(respostas);
            return Success();
        }

        [HttpGet]
        [Route("ListarPorProposta/{id}")]
        public IHttpActionResult ListarPorProposta(int id)
        {
            var anexos = _context.Anexos.AsNoTracking().Include(q => q.Respostas)
                .Where(q => q.PropostasAnexo.Any(p => p.IdProposta == id)
                || q.AnalisesTecnicaAnexo.Any(p => p.IdAnaliseTecnica == id)
                || q.RevendasAnexo.Any(p => p.Revenda.IdProposta == id)).ToList();
            var campos = _context.Campos.AsNoTracking().ToList();
            var respostas = new List<Resposta>();

            foreach (var anexo in anexos)
            {
                foreach (var campo in campos.Where(c => c.IdAnexoNecessario == anexo.IdAnexoNecessario))
                {
                    var resposta = anexo.Respostas.FirstOrDefault(q => q.IdCampo == campo.Id)
                        ?? new Resposta
                        {
                            IdCampo = campo.Id,
                            IdAnexo = anexo.Id,
                            Campo = campo
                        };

                    respostas.Add(resposta);
                }
            }

            return Map<RespostaViewModel[]>(respostas);
        }
    }

}
