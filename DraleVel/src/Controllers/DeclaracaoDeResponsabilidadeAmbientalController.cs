using System.IO;
using System.Web.Mvc;
using IronBug.Mappers;
using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Controllers
{
    public sealed class DeclaracaoDeResponsabilidadeAmbientalController : BaseController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IHostingEnvironment _hostingEnvironment;

        public DeclaracaoDeResponsabilidadeAmbientalController(IParceiroRuralContext context, IHostingEnvironment hostingEnvironment)
        {
            _context = context;
            _hostingEnvironment = hostingEnvironment;
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Create(int id = 0)
        {
            return View(id);
        }

        public FileResult Download(int id)
        {
            var declaracao = _context.DeclaracoesDeResponsabilidadeAmbiental.Find(id);

            var declaracaoViewModel = declaracao.Map<DeclaracaoDeResponsabilidadeAmbiental>().To<DeclaracaoDeResponsabilidadeAmbientalViewModel>();

            var caminho = Path.Combine(_hostingEnvironment.AttachmentPath(), declaracaoViewModel.Container, declaracao.CaminhoDoArquivo);

            var extensaoDoArquivo = Path.GetExtension(declaracao.CaminhoDoArquivo);

            var nome = declaracaoViewModel.Nome + extensaoDoArquivo;

            return File(caminho, "application/octet-stream", nome);
        }
    }
}
