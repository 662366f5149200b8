using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using ParceiroRural.Domain;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    [RoutePrefix("api/PendenciasDeAnexosNecessarios")]
    public sealed class PendenciasDeAnexosNecessariosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        public PendenciasDeAnexosNecessariosController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpPost, Route()]
        public IHttpActionResult Save([FromBody] PendenciaDeAnexoNecessarioViewModel viewModel)
        {
            var pendencia = AutoMapperHelper.Map(viewModel).To<PendenciaDeAnexoNecessario>();
            pendencia.DataMarcadoComoPendencia = System.DateTime.Now;
            pendencia.IdColaboradorMarcouComoPendencia = Usuario.Id;
            _context.PendenciasDeAnexosNecessarios.AddOrUpdate(pendencia);
            _context.SaveChanges();
            return Success("Pendência de anexo salvo com sucesso");
        }

        [HttpDelete, Route("{id}")]
        public IHttpActionResult Remove(int id)
        {
            var pendencia = _context.PendenciasDeAnexosNecessarios.Find(id);
            if (pendencia == null)
            {
                return NotFound();
            }

            _context.PendenciasDeAnexosNecessarios.Remove(pendencia);
            _context.SaveChanges();
            return Success("Pendência de anexo removida com sucesso");
        }

        [HttpGet, Route("ListarPorProposta/{id}")]
        public IHttpActionResult ListarPorProposta(int id)
        {
            var pendenciasDeAnexosNecessarios =  _context.PendenciasDeAnexosNecessarios.AsNoTracking()
                .Include(p => p.AnexoNecessario)
                .Where(q => q.IdProposta == id);

           return Success(pendenciasDeAnexosNecessarios.Select(q => new PendenciaDeAnexoNecessarioViewModel
            {
                Id = q.Id,
                IdProposta = q.IdProposta,
                IdAnexoNecessario = q.IdAnexoNecessario,
                IdColaboradorMarcouComoPendencia = q.IdColaboradorMarcouComoPendencia,
                DataMarcadoComoPendencia = q.DataMarcadoComoPendencia,
                DataAnexado = q.DataAnexado,
                Motivo = q.Motivo,
                AnexoNecessario = new AnexoNecessarioListViewModel
                {
                    Id = q.IdAnexoNecessario,
                    Descricao = q.AnexoNecessario.Descricao,
                    DicaAoAnexar = q.AnexoNecessario.DicaAoAnexar,
                    LocalUso = q.AnexoNecessario.LocalUso,
                    Ativo = q.AnexoNecessario.Ativo,
                    Obrigatorio = q.AnexoNecessario.Obrigatorio,
                    Ordem = q.AnexoNecessario.Ordem
                }
            }));
        }
    }
}
