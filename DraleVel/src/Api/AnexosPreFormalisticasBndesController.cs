using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.PreFormalisticasBndes.Enums;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/AnexosPreFormalisticasBndes/{id?}")]
    public sealed class AnexosPreFormalisticasBndesController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public AnexosPreFormalisticasBndesController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route("~/api/AnexosPreFormalisticasBndes/ListarPorProposta/{id}")]
        public IHttpActionResult ListarPorProposta(int id, EtapaPreFormalistaBndes etapa)
        {
            var anexos = _context.AnexosPreFormalisticaBndes
                .Where(q => q.PreFormalisticaBndes.IdProposta == id && q.Etapa == etapa)
                .Select(q => new
                {
                    q.Id,
                    q.IdPreFormalisticaBndes,
                    q.IdUsuario,
                    q.IdAnexo,
                    q.Data,
                    q.Etapa,
                    q.Parecer,
                    Anexo = new
                    {
                        Id = q.Anexo.Id,
                        IdAnexoNecessario = q.Anexo.IdAnexoNecessario ?? 0,
                        NomeArquivo = q.Anexo.NomeArquivo,
                        ContentType = q.Anexo.ContentType
                    }
                });

            return Success(anexos);
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] AnexoPreFormalisticaBndesViewModel[] viewModels)
        {
            var anexos = viewModels.Map().To<AnexoPreFormalisticaBndes[]>();
            var data = DateTime.Now;

            if (!anexos.Any())
            {
                return Success("Nenhum anexo foi atualizado");
            }

            var idPreFormalistaBndes = anexos.First().IdPreFormalisticaBndes;
            var anexosPreFormalisticaBndes = _context.AnexosPreFormalisticaBndes
                .Where(q => q.IdPreFormalisticaBndes == idPreFormalistaBndes);
            
            using (var transaction = new TransactionScope())
            {
                var idsAnexosExistentesNoBanco = anexosPreFormalisticaBndes.Select(q => q.Id).ToList();
                var idsAnexosRecebidos = anexos.Select(q => q.Id).ToList();

                var idsAnexosParaSeremRemovidos = idsAnexosExistentesNoBanco.Except(idsAnexosRecebidos).ToList();
                foreach (var id in idsAnexosParaSeremRemovidos)
                {
                    var anexoParaSerRemovido = anexosPreFormalisticaBndes.FirstOrDefault(q => q.Id == id);
                    if (anexoParaSerRemovido != null)
                    {
                        _context.AnexosPreFormalisticaBndes.Remove(anexoParaSerRemovido);
                    }
                }

                foreach (var anexo in anexos)
                {
                    var isModificado = anexo.Id > 0;

                    anexo.IdPreFormalisticaBndes = idPreFormalistaBndes;
                    anexo.Data = data;
                    anexo.IdUsuario = Usuario.Id;

                    if (!isModificado)
                    {
                        var anexoParaSerIncluido = anexo.Anexo;
                        anexoParaSerIncluido.DataCriacao = data;
                        anexoParaSerIncluido.IdAnexoNecessario = null;
                        _context.Anexos.Add(anexoParaSerIncluido);
                        _context.SaveChanges();

                        anexo.IdAnexo = anexoParaSerIncluido.Id;
                    }

                    anexo.Anexo = null;
                    _context.AnexosPreFormalisticaBndes.AddOrUpdate(anexo);
                }

                _context.SaveChanges();
                transaction.Complete();
            }

            return Success("Anexos salvos com sucesso");
        }
    }
}
