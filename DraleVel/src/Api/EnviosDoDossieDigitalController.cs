using IronBug.Mappers;
using DraleVel.Services;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace DraleVel.Api
{
    public sealed class EnviosDoDossieDigitalController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly SessionService _sessionService;
        private readonly IListadorDeAnexos _listadorDeAnexos;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;

        public EnviosDoDossieDigitalController(IParceiroRuralContext context, SessionService sessionService,
            IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
        {
            _context = context;
            _sessionService = sessionService;
            _listadorDeAnexos = listadorDeAnexos;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
        }

        [HttpGet]
        [Route("~/api/EnviosDoDossieDigital/Finalizar/{id}")]
        public async Task<IHttpActionResult> Finalizar(int id)
        {
            var proposta = await _context.Propostas.FirstAsync(q => q.Id == id);

            var validation = new PodeFinalizarDossie(proposta, _listadorDeAnexos, _listadorDeAnexosNecessarios).ValidateStopWhenError();

            if (!validation.IsValid)
            {
                return Error(validation.Message);
            }

            _context.Historicos.Add(new Historico() { IdProposta = id, Data = DateTime.Now,
                IdUsuario = _sessionService.Usuario.Id, AcaoDaProposta = AcaoDaProposta.DossieFinalizadoPelaAgencia
            });

            proposta.Status = StatusDaProposta.DossieFinalizadoPelaAgencia;

            await _context.SaveChangesAsync();

            return Success("Dossiê finalizado!");
        }
    }
}
