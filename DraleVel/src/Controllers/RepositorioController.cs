/*
 * Serves the repository pages and downloads a stored repository file by id. Download loads the
 * Repositorio record through the injected context and asks the file storage service for its
 * location. It then returns the file under a name built from the record.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DraleVel.Api;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.Repositorios;
using IronBug.Security;
using PrivatraUtil3;
using ParceiroRural.Domain.Anexos;
using System.IO;
using System.Web.SessionState;

namespace DraleVel.Controllers
{
    public sealed class RepositorioController : BaseController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IFileStorageService _fileStorage;

        public RepositorioController(IParceiroRuralContext context, IFileStorageService fileStorage)
        {
            _context = context;
            _fileStorage = fileStorage;
        }

        public ActionResult Create(int id = 0)
        {
            return View(id);
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Consultar()
        {
            return View();
        }


        public FileResult Download(int id)
        {
            // First throws when no record has this id, so an unknown id ends in an error rather
            // than an empty download.
            Repositorio repositorio = _context.Repositorios.First(q => q.Id == id);

            var extension = Path.GetExtension(repositorio.CaminhoDoArquivo);
            // The download name keeps the record's Nome and takes the extension, dot included,
            // from the stored path. For example, Nome Contrato with path docs/a1.pdf gives
            // Contrato.pdf. A path without an extension gives just the Nome.
            var downloadFileName = repositorio.Nome + extension;
            var caminho = _fileStorage.Url(repositorio);
            return File(caminho, "application/octet-stream", downloadFileName);
        }
    }
}
