using IronBug.DomainValidation;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using System;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/PrimeirasAnalisesNaGopBndes/{id?}")]
    public sealed class PrimeirasAnalisesNaGopBndesController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IEnviadorDeEmail _enviadorDeEmail;

        public PrimeirasAnalisesNaGopBndesController(IParceiroRuralContext context, IEnviadorDeEmail enviadorDeEmail)
        {
            _context = context;
            _enviadorDeEmail = enviadorDeEmail;
        }

        [HttpGet]
        [Route("~/api/PrimeirasAnalisesNaGopBndes/DevolverParaAgencia/{id?}")]
        public IHttpActionResult DevolverParaAgencia(int id)
        {
            var proposta = _context.Propostas.First(q => q.Id == id);
            var usuario = _context.Usuarios.First(q => q.Id == Usuario.Id);

            var validator = new PodeAcessarPrimeiraAnaliseNaGopBndes(proposta, usuario);
            var resultado = validator.ValidateStopWhenError();
            if (!resultado.IsValid)
            {
                return Error(resultado.Message);
            }

            proposta.Status = StatusDaProposta.BndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste;

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = DateTime.Now,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.BndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste
            });
            _context.SaveChanges();

            _enviadorDeEmail.DevolverParaAgenciaAjustarAnalisesDaGop(proposta);

            return Success("A proposta foi devolvida para agência!"); ;
        }

        [HttpGet]
        [Route("~/api/PrimeirasAnalisesNaGopBndes/EncaminharParaFormalizacaoDoKit/{id?}")]
        public IHttpActionResult EncaminharParaFormalizacaoDoKit(int id)
        {
            var proposta = _context.Propostas.First(q => q.Id == id);
            var usuario = _context.Usuarios.First(q => q.Id == Usuario.Id);

            var validator = new PodeAcessarPrimeiraAnaliseNaGopBndes(proposta, usuario);
            var resultado = validator.ValidateStopWhenError();
            if (!resultado.IsValid)
            {
                return Error(resultado.Message);
            }

            proposta.Status = StatusDaProposta.AguardandoLiberacaoDoKitAposPreFormalisticaBndes;

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = DateTime.Now,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.AguardandoLiberacaoDoKitAposPreFormalisticaBndes
            });
            _context.SaveChanges();

            return Success("A proposta foi encaminhada para formalização do kit!"); ;
        }

        [HttpGet]
        [Route("~/api/PrimeirasAnalisesNaGopBndes/EncaminharParaAnalise/{id?}")]
        public IHttpActionResult EncaminharParaAnalise(int id)
        {
            var proposta = _context.Propostas.First(q => q.Id == id);
            var usuario = _context.Usuarios.First(q => q.Id == Usuario.Id);

            var validator = new PodeAcessarPrimeiraAnaliseNaGopBndesAjuste(proposta, usuario);
            var resultado = validator.ValidateStopWhenError();
            if (!resultado.IsValid)
            {
                return Error(resultado.Message);
            }

            proposta.Status = StatusDaProposta.BndesPrimeiraAnaliseNaGop;

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = DateTime.Now,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.BndesPrimeiraAnaliseNaGop
            });
            _context.SaveChanges();

            return Success("A proposta foi encaminhada para 1ª análise na GOP!"); ;
        }
    }
}
