using System.Linq;
using IronBug.Pagination;
using System.Web.Http;
using IronBug.Mappers;
using ParceiroRural.Domain.ViewModels;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Threading.Tasks;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Components;

namespace DraleVel.Api
{
    [RoutePrefix("api/DeclaracoesDeResponsabilidadeAmbiental/{id?}")]
    public sealed class DeclaracoesDeResponsabilidadeAmbientalController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IFileStorageService _fileStorage;

        public DeclaracoesDeResponsabilidadeAmbientalController(IParceiroRuralContext context, IFileStorageService fileStorage)
        {
            _context = context;
            _fileStorage = fileStorage;
        }
        
        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            IQueryable<DeclaracaoDeResponsabilidadeAmbiental> query = _context.DeclaracoesDeResponsabilidadeAmbiental;
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                // The search matches either the city name or its state code.
                query = query.Where(q => 
                    q.Cidade.Nome.Contains(filter.Search) ||
                    q.Cidade.Uf.Contains(filter.Search));
            }
            
            var pagination = query.Paginate(filter);
            pagination.AddSorterField<string>(q => q.Cidade.Nome);
            return Page<DeclaracaoDeResponsabilidadeAmbientalViewModel>(pagination, true);
        }
        
        [HttpPost, Route]
        public async Task<IHttpActionResult> Save([FromBody] DeclaracaoDeResponsabilidadeAmbientalViewModel viewModel)
        {
            var map = AutoMapperHelper.Map(viewModel).To<DeclaracaoDeResponsabilidadeAmbiental>();
            // Declarations are looked up by city, so each city keeps at most one. AsNoTracking
            // keeps this read from clashing with AddOrUpdate on the mapped entity below.
            var firstOrDefault = _context.DeclaracoesDeResponsabilidadeAmbiental.AsNoTracking()
                .FirstOrDefault(q => q.IdCidade == map.IdCidade);

            if (firstOrDefault != null)
            {
                // The stored file is removed whenever deletion is requested. If a new file came
                // with the request, its path is kept.
                if (viewModel.ExcluirArquivo)
                {
                    if (viewModel.Base64 == null)
                        map.CaminhoDoArquivo = null;

                    _fileStorage.Remove(new DeclaracaoDeResponsabilidadeAmbientalViewModel() { Reference = firstOrDefault.CaminhoDoArquivo });
                }
                else
                {
                    // If no new file was sent, the previous path is kept, since the mapped entity
                    // would otherwise overwrite it.
                    if (viewModel.Base64 == null)
                        map.CaminhoDoArquivo = firstOrDefault.CaminhoDoArquivo;
                    else
                        _fileStorage.Remove(new DeclaracaoDeResponsabilidadeAmbientalViewModel() { Reference = firstOrDefault.CaminhoDoArquivo });
                }
            }
            else
            {
                // A new city with no file gets no path.
                if (viewModel.Base64 == null)
                    map.CaminhoDoArquivo = null;
            }
                           
            // The row is matched on its key, the city.
            _context.DeclaracoesDeResponsabilidadeAmbiental.AddOrUpdate(map);
                    
            _context.SaveChanges();
            
            // The upload happens after the database save. If it fails, the row already points at
            // the new path.
            await _fileStorage.Upload(viewModel);

            return Success("Declaração de responsabilidade ambiental salva com sucesso");
        }        

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var model = _context.DeclaracoesDeResponsabilidadeAmbiental.Find(id);
            if (model == null)
            {
                return NotFound();
            }

            // Only a declaration that has a path tries to remove a stored file.
            if(!string.IsNullOrWhiteSpace(model.CaminhoDoArquivo))
                _fileStorage.Remove(new DeclaracaoDeResponsabilidadeAmbientalViewModel() { Reference = model.CaminhoDoArquivo });

            _context.DeclaracoesDeResponsabilidadeAmbiental.Remove(model);
            _context.SaveChanges();
            return Success("Declaração de responsabilidade ambiental removida com sucesso");
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var model = _context.DeclaracoesDeResponsabilidadeAmbiental.Find(id);
            return Map<DeclaracaoDeResponsabilidadeAmbientalViewModel>(model);
        }
    }
}
