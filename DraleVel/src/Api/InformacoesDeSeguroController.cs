using ParceiroRural.Domain.Context;
using System;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/InformacoesDeSeguro")]
    public sealed class InformacoesDeSeguroController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public InformacoesDeSeguroController(IParceiroRuralContext context)
        {
            _context = context;
        }


        [HttpPut]
        [Route("ContratarSeguro/{id}")]
        public IHttpActionResult ContratarSeguro(int id)
        {
            var proposta = _context.Propostas.FirstOrDefault(a => a.Id == id);

            if (proposta == null)
                return Error("Não foi possível achar essa proposta");

            if (proposta.AnaliseSureg == null)
                return Error("Não foi possível contratar esse seguro.");

            proposta.AnaliseSureg.DataDeContratacaoDoSeguro = DateTime.Today;
            _context.SaveChanges();

            return Success();
        }
    }
}
