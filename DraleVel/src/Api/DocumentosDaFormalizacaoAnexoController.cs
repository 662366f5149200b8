using IronBug.Mappers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/DocumentosDaFormalizacaoAnexo")]
    public sealed class DocumentosDaFormalizacaoAnexoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public DocumentosDaFormalizacaoAnexoController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet]
        [Route("ListarPorProposta/{id}")]
        public IHttpActionResult ListarPorProposta(int id)
        {
            var query = _context.DocumentosDaFormalizacaoAnexo.Where(q => q.IdPreFormalisticaBndes == id && q.Historico == false);

            return Map<DocumentoDaFormalizacaoAnexoViewModel[]>(query);
        }

        [HttpGet]
        [Route("ListarHistoricosPorProposta/{id}")]
        public IHttpActionResult ListarHistoricosPorProposta(int id)
        {
            var query = _context.DocumentosDaFormalizacaoAnexo.Where(q => q.IdPreFormalisticaBndes == id && q.Historico == true);

            return Map<DocumentoDaFormalizacaoAnexoViewModel[]>(query);
        }

        [HttpGet]
        [Route("ListarTodosPorProposta/{id}")]
        public IHttpActionResult ListarTodosPorProposta(int id)
        {
            var query = _context.DocumentosDaFormalizacaoAnexo.Where(q => q.IdPreFormalisticaBndes == id);

            return Map<DocumentoDaFormalizacaoAnexoViewModel[]>(query);
        }

        [HttpPost]
        [Route("")]
        public IHttpActionResult Save([FromBody] IEnumerable<DocumentoDaFormalizacaoAnexoViewModel> viewModels)
        {
            var entidades = viewModels.Map().To<IEnumerable<DocumentoDaFormalizacaoAnexo>>();

            var idsDocumentos = entidades.Select(q => q.Id);

            var agora = DateTime.Now;

            var documentosAtuais = _context.DocumentosDaFormalizacaoAnexo.Where(q => idsDocumentos.Contains(q.Id));

            foreach (var documento in entidades)
            {
                var documentoAtual = documentosAtuais.First(q => q.Id == documento.Id);

                if (documentoAtual.Status != documento.Status || documentoAtual.Parecer != documento.Parecer)
                {
                    documento.DataDaAnalise = agora;
                    documento.IdUsuarioQueAnalisou = Usuario.Id;

                    _context.DocumentosDaFormalizacaoAnexo.AddOrUpdate(documento);
                }
            }

            _context.SaveChanges();

            return Success("Documentos da formalização salvos com sucesso");
        }
    }
}
