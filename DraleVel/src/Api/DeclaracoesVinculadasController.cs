using System;
using System.Linq;
using IronBug.Pagination;
using System.Web.Http;
using IronBug.Mappers;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
using ParceiroRural.Domain.ViewModels;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using ParceiroRural.Domain.DeclaracoesVinculadas;
using ParceiroRural.Domain.Context;
using System.Collections.Generic;
using ParceiroRural.Domain.TiposDeEmprestimos;
using ParceiroRural.Domain.DeclaracoesVinculadas.Enums;

namespace DraleVel.Api
{
    [RoutePrefix("api/DeclaracoesVinculadas/{id?}")]
    public sealed class DeclaracoesVinculadasController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public DeclaracoesVinculadasController(IParceiroRuralContext context)
        {
            _context = context;
        }
        
        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] DeclaracaoVinculadaViewModel viewModel)
        {
            var map = AutoMapperHelper.Map(viewModel).To<DeclaracaoVinculada>();
            // Inserts or updates by key. The mapped entity is echoed back, so the client sees the
            // assigned id.
            _context.DeclaracoesVinculdadas.AddOrUpdate(map);

            _context.SaveChanges();
            return Success(map);
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var model = _context.DeclaracoesVinculdadas.Find(id);
            if (model == null)
            {
                return NotFound();
            }

            _context.DeclaracoesVinculdadas.Remove(model);
            _context.SaveChanges();
            return Success();
        }
        
        [HttpGet, Route("~/api/DeclaracoesVinculadas/ListarTodas")]
        public IHttpActionResult ListarTodas()
        {
            // Only loan types that are active and not deleted are listed, sorted by description.
            var tipos = _context.TiposDeEmprestimo
                .Include(q => q.DeclaracoesVinculadas)
                .Where(q => q.Ativo && !q.Excluido)
                .OrderBy(q => q.Descricao).ToList();

            var list = new List<dynamic>();
            foreach (var tipo in tipos)
            {
                // Anonymous objects are stored as dynamic so that each one can be filled in after
                // it has been added to the list.
                var dynamic = new { tipo.Id, tipo.Descricao, DeclaracoesVinculadas = new List<DeclaracaoVinculadaViewModel>() };
                list.Add(dynamic);
                // Every declaration type appears once for each loan type. Missing links are shown
                // as new, unsaved entries with no id, so the client can save them.
                foreach (var declaracao in Enum.GetValues(typeof(TipoDeDeclaracao)).Cast<TipoDeDeclaracao>())
                {
                    var vinculada = tipo.DeclaracoesVinculadas.FirstOrDefault(q => q.IdTipoEmprestimo == tipo.Id && q.Declaracao == declaracao);
                    if (vinculada == null)
                    {
                        vinculada = new DeclaracaoVinculada();
                        vinculada.IdTipoEmprestimo = tipo.Id;
                        vinculada.Declaracao = declaracao;
                    }
                    dynamic.DeclaracoesVinculadas.Add(AutoMapperHelper.Map(vinculada).To<DeclaracaoVinculadaViewModel>());
                }
            }

            return Success(list);
        }
    }
}
