using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/PareceresDoSeguroProagro/{id?}")]
    public sealed class PareceresDoSeguroProagroController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public PareceresDoSeguroProagroController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] ParecerDoSeguroProagroViewModel viewModel)
        {
            var seguroProagro = _context.SegurosProagro.First(q => q.IdProposta == viewModel.IdSeguroProagro);

            var model = seguroProagro.Pareceres.LastOrDefault(q => q.Editavel)

                ?? new ParecerDoSeguroProagro()
                {
                    IdSeguroProagro = seguroProagro.IdProposta,
                    IdUsuario = base.Usuario.Id,
                    Editavel = true
                };

            model.Data = DateTime.Now;
            model.Texto = viewModel.Texto;
            model.Status = viewModel.Status;

            _context.PareceresDoSeguroProagro.AddOrUpdate(model);

            _context.SaveChanges();

            return Success("Parecer salvo com sucesso");
        }
    }
}
