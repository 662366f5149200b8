/*
 * Exposes the HTTP endpoints for the step-by-step new proposal flow under api/NovasPropostas. Most
 * write endpoints pass the request body, and often the current Usuario, to one injected saver per
 * step; a few also run the attachment divergence analyser afterwards. Read and delete endpoints
 * work directly on the shared IParceiroRuralContext and return Success/Error results from
 * BaseApiController. Proposal attachments link records through PropostaAnexos, so deleting a
 * registration or guarantee first removes the PropostaAnexos rows that point at its attachments.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using IronBug.Pagination;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.AnalisesTecnica.Enums;
using ParceiroRural.Domain.AnexosDaMatricula;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.NovasPropostas;
using ParceiroRural.Domain.NovasPropostas.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels.NovasPropostas;

namespace DraleVel.Api
{
    [RoutePrefix("api/NovasPropostas")]
    public class NovasPropostasController : BaseApiController
    {
        private readonly ISalvadorDeNovaProposta _salvador;
        private readonly ISalvadorDeNovaPropostaDeDadosDaCapacidadeDePagamento _salvadorDeDadosDaCapacidadeDePagamento;
        private readonly ISalvadorDeNovaPropostaDeGarantia _salvadorDeNovaPropostaDeGarantia;
        private readonly ParceiroRural.Domain.Context.IParceiroRuralContext _context;
        private readonly ISalvadorDeNovaPropostaDeProjetoOuOrcamento _salvadorDeNovaPropostaDeProjetoOuOrcamento;
        private readonly ISalvadorDeNovaPropostaDeInformacoesEAnexosAdicionais _salvadorDeNovaPropostaDeInformacoesEAnexosAdicionais;
        private readonly ISalvadorNovaPropostaAtualizacaoDeAnexo _salvadorDeNovaPropostaAtualizacaoDeAnexo;
        private readonly ISalvadorDeNovaPropostaDeMatricula _salvadorDeNovaPropostaDeMatricula;
        private readonly IAnalisadorDeDivergenciaDeAnexos _analisadorDeDivergenciaDeAnexos;
        private readonly IVinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta _vinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta;

        /// <summary>
        /// Only stores the injected collaborators; nothing is validated here, and every action
        /// relies on them being set.
        /// </summary>
        public NovasPropostasController(ISalvadorDeNovaProposta salvador,
            ISalvadorDeNovaPropostaDeDadosDaCapacidadeDePagamento salvadorDeDadosDaCapacidadeDePagamento,
            ISalvadorDeNovaPropostaDeGarantia salvadorDeNovaPropostaDeGarantia,
            ParceiroRural.Domain.Context.IParceiroRuralContext context,
            ISalvadorDeNovaPropostaDeProjetoOuOrcamento salvadorDeNovaPropostaDeProjetoOuOrcamento,
            ISalvadorDeNovaPropostaDeInformacoesEAnexosAdicionais salvadorDeNovaPropostaDeInformacoesEAnexosAdicionais,
            ISalvadorNovaPropostaAtualizacaoDeAnexo salvadorDeNovaPropostaAtualizacaoDeAnexo,
            ISalvadorDeNovaPropostaDeMatricula salvadorDeNovaPropostaDeMatricula,
            IVinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta vinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta,
            IAnalisadorDeDivergenciaDeAnexos analisadorDeDivergenciaDeAnexos)
        {
            _salvador = salvador;
            _salvadorDeDadosDaCapacidadeDePagamento = salvadorDeDadosDaCapacidadeDePagamento;
            _salvadorDeNovaPropostaDeGarantia = salvadorDeNovaPropostaDeGarantia;
            _context = context;
            _salvadorDeNovaPropostaDeProjetoOuOrcamento = salvadorDeNovaPropostaDeProjetoOuOrcamento;
            _salvadorDeNovaPropostaDeInformacoesEAnexosAdicionais = salvadorDeNovaPropostaDeInformacoesEAnexosAdicionais;
            _salvadorDeNovaPropostaAtualizacaoDeAnexo = salvadorDeNovaPropostaAtualizacaoDeAnexo;
            _salvadorDeNovaPropostaDeMatricula = salvadorDeNovaPropostaDeMatricula;
            _vinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta = vinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta;
            _analisadorDeDivergenciaDeAnexos = analisadorDeDivergenciaDeAnexos;
        }

        [HttpPost]
        [Route]
        public async Task<IHttpActionResult> Salvar([FromBody] NovaPropostaRequest.Criacao request)
        {
            // Creates the proposal and returns the saver's result to the caller, unlike the PUT
            // steps, which return an empty success.
            var proposta = await _salvador.SalvarAsync(request, Usuario);

            return Success(proposta);
        }

        [HttpPut]
        [Route("DadosDaProposta")]
        public IHttpActionResult DadosDaProposta([FromBody] NovaPropostaRequest.DadosDaProposta request)
        {
            // Exceptions from this synchronous save are not caught here and reach the Web API
            // pipeline, unlike the try/catch actions below.
            _salvador.Salvar(request);

            return Success();
        }

        [HttpPut]
        [Route("DadosAdicionaisDoAssociado")]
        public async Task<IHttpActionResult> DadosDaProposta([FromBody] NovaPropostaRequest.DadosAdicionaisDoAssociado request)
        {
            await _salvador.SalvarAsync(request, Usuario);

            return Success();
        }

        [HttpPut]
        [Route("DadosDoProjetoOuOrcamento")]
        public async Task<IHttpActionResult> DadosDoProjetoOuOrcamento([FromBody] NovaPropostaRequest.DadosDoProjetoOuOrcamento request)
        {
            // Any exception from the saver is turned into an Error result carrying only its
            // message, so the client sees that text rather than a server fault.
            try
            {
                await _salvadorDeNovaPropostaDeProjetoOuOrcamento.SalvarAsync(request, Usuario);
                return Success();
            }
            catch (Exception e)
            {
                return Error(e.Message);
            }
        }

        [HttpPut]
        [Route("DadosDeLimite")]
        public IHttpActionResult DadosDeLimite([FromBody] NovaPropostaRequest.DadosDeLimite request)
        {
            _salvador.Salvar(request);

          return Success();
        }

        [HttpPut]
        [Route("DadosDoSeguro")]
        public async Task<IHttpActionResult> DadosDoSeguro([FromBody] NovaPropostaRequest.DadosDoSeguro request)
        {
            await _salvador.SalvarAsync(request, Usuario);

            return Success();
        }

        [HttpPut]
        [Route("DadosDaCondicaoDaOperacao")]
        public IHttpActionResult DadosDaCondicaoDaOperacao([FromBody] NovaPropostaRequest.DadosDaCondicaoDaOperacao request)
        {
            _salvador.Salvar(request);

            return Success();
        }

        [HttpPut]
        [Route("DadosDaCapacidadeDePagamento")]
        public IHttpActionResult DadosDaCapacidadeDePagamento([FromBody] NovaPropostaRequest.DadosDaCapacidadeDePagamento request)
        {
            _salvadorDeDadosDaCapacidadeDePagamento.Salvar(request);

            return Success();
        }

        [HttpPut]
        [Route("DadosDeGarantia")]
        public async Task<IHttpActionResult> DadosDaGarantia([FromBody] NovaPropostaRequest.Garantia requests)
        {
            // An empty body returns a plain success without calling the saver.
            if (requests == null)
                return Success();

            await _salvadorDeNovaPropostaDeGarantia.SalvarAsync(requests, Usuario.Id);

            // Answers with the proposal's full guarantee list, read back after the save, so the
            // client can refresh it from this one response.
            return ListarGarantias(requests.IdProposta);
        }

        [HttpPut]
        [Route("InformacoesEAnexosAdicionais")]
        public async Task<IHttpActionResult> InformacoesEAnexosAdicionais([FromBody] NovaPropostaRequest.InformacoesEAnexosAdicionais request)
        {
            try
            {
                await _salvadorDeNovaPropostaDeInformacoesEAnexosAdicionais.Salvar(request, Usuario);

                return Success();
            }
            catch (Exception e)
            {
                return Error(e.Message);
            }
        }

        [HttpPut]
        [Route("Parecer")]
        public async Task<IHttpActionResult> Parecer([FromBody] NovaPropostaRequest.DadosDoParecer request)
        {
            // The divergence analysis starts only after this save call has returned, and it uses
            // the same request Id.
            _salvador.Salvar(request);
            await _analisadorDeDivergenciaDeAnexos.AnalisarAsync(request.Id);

            return Success();
        }

        [HttpPost]
        [Route("SalvarJustificativaDoAnexo")]
        public IHttpActionResult SalvarJustificativaDoAnexo(NovaPropostaRequest.JustificativaDoAnexo request)
        {
            // Matches on the pair of analysis id and attachment id; the row is tracked, so setting
            // Justificativa and calling SaveChanges updates it.
            var analiseSuregAnexo = _context.AnalisesSuregAnexo
                .FirstOrDefault(q => q.IdAnaliseSureg == request.IdAnaliseSureg
                                     && q.IdAnexo == request.IdAnexo);

            // A missing row still yields a plain success with no message, so the caller gets no
            // error.
            if (analiseSuregAnexo == null)
                return Success();

            analiseSuregAnexo.Justificativa = request.Justificativa;

            _context.SaveChanges();

            return Success(mensagem: "Justificativa salva com sucesso");
        }

        [HttpGet]
        [Route("ObterAnalise/{id}")]
        public IHttpActionResult ObterAnalise(int id)
        {
            // AsNoTracking keeps the loaded graph read-only. Include pulls attachments and their
            // SUREG analyses in the same query. First throws when no proposal has this id, so an
            // unknown id ends as an exception and not as an empty answer.
            var proposta = _context.Propostas
                .AsNoTracking()
                .Include(q => q.PropostaAnexos
                    .Select(a => a.Anexo)
                    .Select(b => b.AnalisesSuregAnexo))
                .First(q => q.Id == id);

            var response = NovaPropostaResponse.AnaliseResponse.Converter(proposta);
            var passos = GerarPassos(proposta);

            return Success(new
            {
                Anexos = response,
                Passos = passos
            });
        }

        /// <summary>
        /// Builds a map from each PassoDaNovaProposta value to whether that step has a pending
        /// attachment analysis. For example, if one attachment of step Seguro has status
        /// InvalidoParaAnaliseSureg, the Seguro key maps to true and steps with no such analyses
        /// map to false.
        /// </summary>
        private static object GerarPassos(Proposta proposta)
        {
            var statusDePendencia = new[] { StatusDoAnexo.InvalidoParaAnaliseSureg, StatusDoAnexo.ExibindoPendenciaComAss };

            // Only analyses whose IdAnaliseSureg equals the proposal's Id and whose status is one
            // of the two pending statuses are considered.
            var analisesSuregAnexo = PropostaHelper.Anexos(proposta).SelectMany(q => q.AnalisesSuregAnexo)
                .Where(q => q.IdAnaliseSureg == proposta.Id && statusDePendencia.Contains(q.Status))
                .ToList();

            var dic = new Dictionary<int, bool>();
            // Every defined enum value gets a key. Dictionary.Add throws on a repeated key, so the
            // enum members must have distinct numeric values.
            foreach (PassoDaNovaProposta passo in Enum.GetValues(typeof(PassoDaNovaProposta)))
            {
                int valor = (int)passo;
                var pendente = AnaliseSuregHelper.PassoPossuiPendencia(analisesSuregAnexo, passo);
                dic.Add(valor, pendente);
            }
            return dic;
        }

        [HttpGet]
        [Route("ListarGarantias/{id}")]
        public IHttpActionResult ListarGarantias(int id)
        {
            // Loads guarantee type, guarantor and the registration's attachments eagerly so the
            // converter can read them from the untracked entities.
            var garantias = _context.Garantias
                    .Include(q => q.TipoDeGarantia)
                    .Include(q => q.Avalista)
                    .Include(q => q.Matricula.AnexosDaMatricula.Select(x => x.Anexo))
                    .AsNoTracking()
                    .Where(q => q.IdProposta == id)
                    .ToList();

            // The method group maps each guarantee through the converter after the list has been
            // materialised in memory.
            return Success(garantias.Select(NovaPropostaResponse.GarantiaResponse.Converter));
        }

        [HttpPost]
        [Route("SalvarMatricula")]
        public async Task<IHttpActionResult> SalvarMatricula(NovaPropostaRequest.MatriculaRequest request)
        {
            try
            {
                await _salvadorDeNovaPropostaDeMatricula.SalvarAsync(request, Usuario.Id);
                await _analisadorDeDivergenciaDeAnexos.AnalisarAsync(request.Id);
                return Success(mensagem: "Matrícula adicionada com sucesso");
            }
            catch (Exception e)
            {
                return Error(e.Message);
            }
        }

        [HttpGet]
        [Route("ListarMatriculas/{id}")]
        public IHttpActionResult ListarMatriculas(int id)
        {
            // The query is deferred: Any runs one database query and the foreach below runs
            // another. Results come newest first by the registration's creation date.
            var analiseTecnicaM = _context.AnalisesTecnicaMatricula
                .Where(q=>q.IdAnaliseTecnica == id)
                .OrderByDescending(q => q.Matricula.DataCriacao);

            // With no rows, an empty array is returned, so the client always receives an array.
            if (!analiseTecnicaM.Any())
                return Success(Array.Empty<string>());

            var matriculas = new List<NovaPropostaResponse.MatriculaResponse>();
            foreach (AnaliseTecnicaMatricula analiseTecnicaMatricula in analiseTecnicaM)
            {
                // Every entry is converted with TipoDeMatricula.Outros, whatever the registration.
                matriculas.Add(NovaPropostaResponse.MatriculaResponse.Converter(TipoDeMatricula.Outros, analiseTecnicaMatricula.Matricula, analiseTecnicaMatricula));
            }

            return Success(matriculas.ToArray());
        }

        [HttpDelete]
        [Route("ExcluirMatricula/{id}")]
        public IHttpActionResult ExcluirMatricula(int id)
        {
            // Find looks up by primary key of the AnalisesTecnicaMatricula link row, so the id is
            // that row's id and not the registration's.
            var matricula = _context.AnalisesTecnicaMatricula.Find(id);

            if (matricula == null)
                return Error("Matrícula não encontrada");

            var IdsAnexosDaMatricula = matricula.Matricula.AnexosDaMatricula.Select(q => q.IdAnexo).ToArray();
            // The filter has no proposal condition, so PropostaAnexos rows of any proposal that
            // use these attachments are removed.
            var PropostaAnexos = _context.PropostaAnexos.Where(q => IdsAnexosDaMatricula.Contains(q.IdAnexo));
            _context.PropostaAnexos.RemoveRange(PropostaAnexos);
            _context.AnalisesTecnicaMatricula.Remove(matricula);
            
            // One SaveChanges persists the link removals and the PropostaAnexos removals together.
            _context.SaveChanges();

            return Success(mensagem: "Matrícula removida com sucesso");
        }

        [HttpDelete]
        [Route("ExcluirGarantia/{id}")]
        public IHttpActionResult ExcluirGarantia(int id)
        {
            // The lookup is tracked, so the removals below are applied by the single SaveChanges.
            var garantia = _context.Garantias.FirstOrDefault(q => q.Id == id);
            if (garantia == null)
                return Error("Garantia não encontrada");

            // The guarantor is removed with the guarantee. The registration itself is left in
            // place; only the proposal links to its attachments are removed.
            if (garantia.Avalista != null)
                _context.Avalistas.Remove(garantia.Avalista);

            if(garantia.Matricula != null)
            {
                var IdsAnexosDaMatricula = garantia.Matricula.AnexosDaMatricula.Select(q => q.IdAnexo).ToArray();
                var PropostaAnexos = _context.PropostaAnexos.Where(q => IdsAnexosDaMatricula.Contains(q.IdAnexo));
                _context.PropostaAnexos.RemoveRange(PropostaAnexos);
                
            }

            _context.Garantias.Remove(garantia);

            _context.SaveChanges();

            return Success();
        }

        [HttpGet]
        [Route("ListarAnexosPorPasso/{id}/{passo}")]
        public IHttpActionResult ListarAnexosPorPasso(int id, PassoDaNovaProposta passo)
        {
            Dictionary<string, NovaPropostaResponse.AnexoResponse> response = new Dictionary<string, NovaPropostaResponse.AnexoResponse>();

            // Only attachments whose required-attachment type is set are considered. The query
            // stays deferred, so each FirstOrDefault below runs its own database query.
            var propostaAnexos = _context.PropostaAnexos
                .Include(q => q.Anexo.AnexoNecessario)
                .AsNoTracking()
                .Where(q => q.IdProposta == id && q.Anexo.AnexoNecessario.Tipo != null).Select(q => q.Anexo);

            // Each step fills fixed keys with the first attachment of the matching type. A key is
            // added even when no attachment matches, in which case Converter receives null. A step
            // with no case here returns an empty dictionary.
            switch (passo)
            {
                case PassoDaNovaProposta.CapacidadeDePagamento:
                    response.Add("AnexoDaCertidaoNegativaDeDebito", NovaPropostaResponse.AnexoResponse.Converter(propostaAnexos.FirstOrDefault(q => q.AnexoNecessario.Tipo == TipoDeAnexoNecessario.CertidaoNegativaDeDebitos)));
                    response.Add("AnexoDoExtratoDaDap", NovaPropostaResponse.AnexoResponse.Converter(propostaAnexos.FirstOrDefault(q => q.AnexoNecessario.Tipo == TipoDeAnexoNecessario.ExtratoDaDap)));
                    break;
                case PassoDaNovaProposta.ProjetoOuOrcamento:
                    response.Add("AnexoDoOrcamento", NovaPropostaResponse.AnexoResponse.Converter(propostaAnexos.FirstOrDefault(q => q.AnexoNecessario.Tipo == TipoDeAnexoNecessario.Orcamento)));
                    break;
                case PassoDaNovaProposta.Seguro:
                    response.Add("AnexoDoApoliceDoSeguro", NovaPropostaResponse.AnexoResponse.Converter(propostaAnexos.FirstOrDefault(q => q.AnexoNecessario.Tipo == TipoDeAnexoNecessario.ApoliceDoSeguro)));
                    break;
                case PassoDaNovaProposta.InformacoesEAnexosAdicionais:
                    response.Add("AnexoDaFichaSanitaria", NovaPropostaResponse.AnexoResponse.Converter(propostaAnexos.FirstOrDefault(q => q.AnexoNecessario.Tipo == TipoDeAnexoNecessario.FichaSanitaria)));
                    response.Add("AnexoDaVistoriaPrevia", NovaPropostaResponse.AnexoResponse.Converter(propostaAnexos.FirstOrDefault(q => q.AnexoNecessario.Tipo == TipoDeAnexoNecessario.VistoriaPrevia)));
                    response.Add("AnexoDoLicenciamentoAmbiental", NovaPropostaResponse.AnexoResponse.Converter(propostaAnexos.FirstOrDefault(q => q.AnexoNecessario.Tipo == TipoDeAnexoNecessario.LicenciamentoAmbiental)));
                    response.Add("AnexosComplementares", NovaPropostaResponse.AnexoResponse.Converter(propostaAnexos.FirstOrDefault(q => q.AnexoNecessario.Tipo == TipoDeAnexoNecessario.Outros)));
                    break;
            }

            return Success(response);
        }

        [HttpPost]
        [Route("SalvarAnexo")]
        public async Task<IHttpActionResult> SalvarAnexo(NovaPropostaRequest.AtualizacaoDeAnexoRequest request)
        {
            // Returns the proposal id that the saver reports for the updated attachment.
            var idProposta = await _salvadorDeNovaPropostaAtualizacaoDeAnexo.SalvarAsync(request, Usuario.Id);

            return Success(idProposta);
        }

        [HttpGet]
        [Route("ListarAnexosDoRepositorio")]
        public IHttpActionResult ListarAnexosDoRepositorio([FromUri] AnexoDoRepositorioQueryFilter filter)
        {
            // The associate is read only to get its Documento; attachments are then matched by
            // document, so those of any associate record with the same document are listed.
            var associados = _context.Associados.AsNoTracking().FirstOrDefault(q => q.Id == filter.IdAssociado);

            // An attachment qualifies when it has no required-attachment type or the requested
            // one, and when it has no due date or is due today or later.
            var queryable = _context.Anexos
                .Include(q => q.Associado)
                .AsNoTracking()
                .Where(q => q.Associado.Documento == associados.Documento && (q.IdAnexoNecessario == null || q.IdAnexoNecessario == filter.IdAnexoNecessario) && (q.DataVencimento == null || q.DataVencimento >= DateTime.Today));

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                // The search is a substring match on the file name and is applied only when the
                // text is not blank.
                queryable = queryable.Where(q => q.NomeArquivo.Contains(filter.Search));
            }

            // Paging uses the filter's paging values, with DataCriacao added as a sort field;
            // Total is returned with the page so the client can build its pager.
            var query = queryable.Paginate(filter);
            query.AddSorterField(q => q.DataCriacao);

            var anexos = query.Select(AnexoDoRepositorioResponse.Converter);

            return Success(new { Anexos = anexos, query.Total });
        }

        [HttpPost]
        [Route("VincularAnexo")]
        public async Task<IHttpActionResult> VincularAnexo(VinculoDeAnexoRequest request)
        {
            // Linking a repository attachment to the proposal is left entirely to the linker; this
            // action only reports success once it completes.
            await _vinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta.VincularAsync(request);

            return Success();
        }
    }
}
