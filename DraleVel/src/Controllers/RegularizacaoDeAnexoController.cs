using IronBug.Helpers;
namespace DraleVel.Controllers
{
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using ParceiroRural.Domain.AnalisesSureg.Enums;
    using DraleVel.Componentes;
    using TelroZa.Context;
    using TelroZa.Domain.Anexos;
    using PrivatraUtil3.Linq;

    public sealed class RegularizacaoDeAnexoController : PrivatraController
    {
        private readonly ParceiroRuralDataContext _context;
        private readonly SalvadorDeRegularizacaoDeAnexos _salvador;

        public RegularizacaoDeAnexoController(
            ParceiroRuralDataContext context,
            SalvadorDeRegularizacaoDeAnexos salvador)
        {
            _context = context;
            _salvador = salvador;
        }

        [HttpPost]
        public async Task<ActionResult> Index(FormCollection form)
        {
            int id = form["Id"].ToInt();

            // Find returns null for an unknown id, and the next line then throws on
            // proposta.IdAssociado.
            Proposta proposta = _context.Propostas.Find(id);

            // Attachments are read from uploads whose field names start with each prefix, grouped
            // under the proposal's member.
            var anexos = AnexoRequestHelper.AnexosParaRegularizacaoDePendencia(Request, proposta.IdAssociado, "Anexo_");

            var pendenciaDeAnexos = AnexoRequestHelper.AnexosParaRegularizacaoDePendencia(Request, proposta.IdAssociado, "PendenciaDeAnexoNecessario_");

            // Union removes duplicates only by the attachment type's own equality; two equal
            // entries from both prefixes are saved once.
            anexos = anexos.Union(pendenciaDeAnexos).ToList();

            await _salvador.Salvar(id, anexos);

            return RedirectToAction("Index", "PendenciaDeAnexo", new { id = id });
        }
    }
}
