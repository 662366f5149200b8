/*
 * Web API controller for attachments ("Anexos") that lists, saves, removes, renames, hides per
 * user, duplicates, replaces and shows the review history of attachments. Listar builds a
 * composable query over the shared context and narrows it using ListarIdsDosAnexosJaVinculados,
 * which also decides whether to filter by technician. Save maps view models into detached entities
 * and hands them to ISalvadorDeAnexos. Only after that call returns does SalvarJustificativas copy
 * each justification onto the matching SUREG analysis entry. The current user comes from the base
 * class's Usuario and is used for suppression, replacement auditing and edit permission.
 */
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.AnexosSuprimidos;
using ParceiroRural.Domain.Arquivos;
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Anexos;
using ParceiroRural.Domain.ViewModels.Filters;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using System.Text;
using System.Web.Http;
using IronBug.Helpers;
using DateTimeHelper = IronBug.Helpers.DateTimeHelper;

namespace DraleVel.Api
{
    /// <summary>
    /// The optional {id} segment is part of every route below, so the int id parameters of Remove,
    /// Renomear, Suprimir, Duplicar and ListarHistorico bind from this URL segment.
    /// </summary>
    [RoutePrefix("api/Anexos/{id?}")]
    public sealed class AnexosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeAnexos _salvadorDeAnexos;
        private readonly IExcluidorDeAnexo _excluidor;
        private readonly IDuplicadorDeAnexo _duplicador;

        /// <summary>
        /// Storage, deletion and duplication rules live in the injected services; this controller
        /// only maps requests to them or edits the context directly.
        /// </summary>
        public AnexosController(IParceiroRuralContext context, ISalvadorDeAnexos salvadorDeAnexos, IExcluidorDeAnexo excluidor, IDuplicadorDeAnexo duplicador)
        {
            _context = context;
            _salvadorDeAnexos = salvadorDeAnexos;
            _excluidor = excluidor;
            _duplicador = duplicador;
        }

        [HttpGet, Route]
        public IHttpActionResult Listar([FromUri] AnexoQueryFilter filtro)
        {
            // Both lookups go by primary key, and their results feed the exclusion list and the
            // base filter below.
            var proposta = _context.Propostas.Find(filtro.IdProposta);
            var anexoNecessario = _context.AnexosNecessarios.Find(filtro.IdAnexoNecessario);

            // This query is not run on its own; it is embedded as a NOT EXISTS subquery in the
            // filter below, so attachments hidden by the current user through Suprimir drop out.
            var anexosSuprimidos = _context.AnexosSuprimidos.Where(q => q.IdUsuario == Usuario.Id);
            // filtrarTecnico comes back true only for the credit-analysis usage (see
            // ListarIdsDosAnexosJaVinculados).
            var idsDosAnexosJaVinculados = ListarIdsDosAnexosJaVinculados(proposta, anexoNecessario, out var filtrarTecnico);

            // The candidates belong to the same required-attachment slot and the same associate as
            // the proposal, and they have no expiry or have not expired. Because the comparison is
            // >= DateTime.Today, an attachment expiring today is still listed and one that expired
            // yesterday is not. The (int?) casts match the nullable foreign-key columns.
            var anexos = _context.Anexos
                   .Where(anexo =>
                            anexo.IdAnexoNecessario == (int?)anexoNecessario.Id &&
                            anexo.IdAssociado == (int?)proposta.IdAssociado &&
                            (anexo.DataVencimento == null || anexo.DataVencimento.Value >= DateTime.Today) &&
                            !anexosSuprimidos.Any(c => c.IdAnexo == anexo.Id));

            // When the list is empty, the IN clause is left out entirely.
            if (idsDosAnexosJaVinculados.Any())
            {
                anexos = anexos.Where(a => !idsDosAnexosJaVinculados.Contains(a.Id));
            }

            // Only attachments uploaded by the proposal's own agronomist remain. This happens in
            // the credit-analysis case, and only when the helper allows the technician to analyse
            // this proposal.
            if (filtrarTecnico && PropostaHelper.VerificarSeTecnicoPoderaAnalisarProposta(proposta))
            {
                anexos = anexos.Where(a => a.IdTecnicoAgronomo == proposta.IdTecnicoAgronomo);
            }

            if (!string.IsNullOrWhiteSpace(filtro.Search))
            {
                // This is a plain substring match on the file name.
                anexos = anexos.Where(a => a.NomeArquivo.Contains(filtro.Search));
            }

            // Descending on a boolean puts attachments whose expiry a collaborator confirmed ahead
            // of the rest. Within each group, the newest DataCriacao comes first, and Paginate
            // then applies the filter's paging.
            var query = anexos.OrderByDescending(q => q.IdColaboradorCorroborouVencimento != null)
                              .ThenByDescending(q => q.DataCriacao)
                              .Paginate(filtro);

            return Page<AnexoViewModel>(query);
        }

        [HttpPost, Route]
        public async System.Threading.Tasks.Task<IHttpActionResult> Save([FromBody] AnexosViewModel viewModel)
        {
            try
            {
                // Each view model becomes a detached Anexo that keeps its incoming Id, so the
                // saver receives existing and new attachments in a single array.
                var anexos = new List<Anexo>();
                foreach (var item in viewModel.Anexos)
                {
                    var anexo = new Anexo
                    {
                        Id = item.Id,
                        IdAnexoNecessario = item.IdAnexoNecessario,
                        IdAssociado = item.IdAssociado,
                        IdTecnicoAgronomo = item.IdTecnicoAgronomo,
                        IdColaboradorCorroborouVencimento = item.IdColaboradorCorroborouVencimento,
                        IdAnexo = item.IdAnexo,
                        IdAnaliseTecnicaMatricula = item.IdAnaliseTecnicaMatricula,
                        NomeArquivo = item.NomeArquivo,
                        ContentType = item.ContentType,
                        DataCriacao = item.DataCriacao,
                        DataEmissao = item.DataEmissao,
                        DataVencimento = item.DataVencimento,
                        JustificativaBacenVencido = item.JustificativaBacenVencido,
                        Justificativa = item.Justificativa,
                        PareceresDoAnexoDoRecursoLiberado = item.PareceresDoAnexoDoRecursoLiberado.Select(q => new ParecerDoAnexoDoRecursoLiberado
                        {
                            Id = q.Id,
                            IdAnexo = q.IdAnexo,
                            IdRecursoLiberado = q.IdRecursoLiberado,
                            IdColaborador = q.IdColaborador,
                            Status = q.Status,
                            ValorDaComprovacao = q.ValorDaComprovacao,
                            Data = q.Data,
                            Parecer = q.Parecer,
                        }).ToList(),
                        PareceresDoAnexoDoDossie = item.PareceresDoAnexoDoDossie.Select(q => new ParecerDoAnexoDoDossie
                        {
                            Id = q.Id,
                            IdAnexo = q.IdAnexo,
                            IdProposta = q.IdProposta,
                            IdColaborador = q.IdColaborador,
                            Data = q.Data,
                            Status = q.Status,
                            Parecer = q.Parecer
                        }).ToList()
                    };

                    // A new Arquivo is attached only when file content is sent. Otherwise Arquivo
                    // stays unset, and whatever the saver does with the existing file is up to it.
                    if (!string.IsNullOrWhiteSpace(item.Base64))
                    {
                        anexo.Arquivo = new Arquivo
                        {
                            Binario = Convert.FromBase64String(item.Base64)
                        };
                        anexo.ContentType = item.ContentType;
                    }

                    if (item.HistoricoDeAnexos != null && item.HistoricoDeAnexos.Any())
                    {
                        // History entries are stub Anexo objects that carry only an Id and serve
                        // to reference existing rows.
                        anexo.HistoricoDeAnexos = item.HistoricoDeAnexos.Select(id => new Anexo { Id = id }).ToList();
                    }

                    if (item.RespostasDoCriador != null && item.RespostasDoCriador.Any())
                    {
                        // The answers take their proposal id from the top-level view model, not
                        // from the item, and they take IdAnexo from the item's incoming Id.
                        anexo.RespostasDoCriador = item.RespostasDoCriador.Select(q => new RespostaDoCriador
                        {
                            Id = q.Id,
                            IdProposta = viewModel.IdProposta,
                            IdCampo = q.IdCampo,
                            IdAnexo = anexo.Id,
                            Descricao = q.Descricao
                        }).ToList();
                    }

                    anexos.Add(anexo);
                }

                // The same array instances go to the saver and then to SalvarJustificativas, which
                // matches them back to the view models by Id.
                var anexosParaSalvar = anexos.ToArray();

                await _salvadorDeAnexos.SalvarAsync(anexosParaSalvar, viewModel.IdProposta, Usuario.Id);

                // This runs after the awaited save. If it throws, the attachments are already
                // persisted and the general catch returns an Error response.
                SalvarJustificativas(viewModel.IdProposta, viewModel.Anexos, anexosParaSalvar);
            }
            catch (DbEntityValidationException e)
            {
                // Every entity and property error is flattened into one message, one "- Property :
                // message" line per failure. The exception is then rethrown instead of becoming an
                // Error response, because this catch runs before the general one.
                var sb = new StringBuilder();

                foreach (var eve in e.EntityValidationErrors)
                {
                    sb.AppendFormat("{0} failed validation\n", eve.Entry.Entity.GetType());
                    foreach (var ve in eve.ValidationErrors)
                    {
                        sb.AppendFormat("- {0} : {1}", ve.PropertyName, ve.ErrorMessage);
                        sb.AppendLine();
                    }
                }

                throw new DbEntityValidationException(
                    $"Entity Validation Failed - errors follow:\n{sb}", e);
            }
            catch (Exception e)
            {
                // Any other failure is returned as an error result holding the outer message
                // followed by the inner exception's message, if there is one.
                return Error(e.Message + "\n" + e.InnerException?.Message);
            }

            return Success("Anexos salvos com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id, int? idProposta = null)
        {
            // idProposta is optional and is passed through as is; deciding what to delete is left
            // to the excluder.
            _excluidor.Excluir(id, idProposta);

            return Success("Anexo removido com sucesso");
        }

        [HttpPut, Route("Renomear")]
        public IHttpActionResult Renomear(int id, [FromBody] AlteracaoDeAnexoViewModel viewModel)
        {
            // Only the file name changes; the stored content and metadata stay as they are.
            var anexo = _context.Anexos.Find(id);

            if (anexo == null)
            {
                return NotFound();
            }

            anexo.NomeArquivo = viewModel.NomeArquivo;

            _context.SaveChanges();

            return Ok("Anexo renomeado com sucesso.");
        }

        [HttpPost, Route("Suprimir")]
        public IHttpActionResult Suprimir(int id)
        {
            // The suppression hides the attachment from the current user only, through the
            // subquery in Listar; the attachment itself is untouched.
            _context.AnexosSuprimidos.Add(new AnexoSuprimido
            {
                IdAnexo = id,
                IdUsuario = Usuario.Id
            });

            _context.SaveChanges();

            return Ok();
        }

        [HttpPost, Route("Duplicar")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Duplicar(int id, int idProposta)
        {
            // The duplicator's result is mapped first to Anexo and then to AnexoViewModel, and it
            // is returned with the message.
            var anexo = (await _duplicador
                                .DuplicarAsync(idProposta, id))
                                .Map<Anexo>()
                                .To<AnexoViewModel>();

            return Ok(new
            {
                anexo,
                message = "Anexo duplicado com sucesso."
            });
        }

        [HttpGet]
        [Route("ListarHistorico")]
        public IHttpActionResult ListarHistorico(int id)
        {
            // The rows selected are those whose IdAnexo points at the given id; the two
            // projections below read through their relations.
            var anexos = _context.Anexos.Where(a => a.IdAnexo == id);

            // Usa a relação AnaliseSuregAnexo diretamente
            var analisesSureg = anexos
                .SelectMany(a => a.AnalisesSuregAnexo)
                .Select(a => new
                {
                    IdAnexo = a.IdAnexo,
                    NomeArquivo = a.Anexo.NomeArquivo,
                    NomeColaborador = a.AnaliseSureg.Colaborador.Usuario.Nome,
                    Data = a.AnaliseSureg.DataCriacao,
                    Status = a.Status,
                    Motivo = a.Motivo,
                    Versao = a.AnaliseSureg.Versao
                });

            // Usa a relação HistoricoAnaliseSuregAnexo diretamente
            var historico = anexos
                .SelectMany(a => a.HistoricosDaAnaliseSureg)
                .Select(h => new
                {
                    IdAnexo = h.IdAnexo,
                    NomeArquivo = h.Anexo.NomeArquivo,
                    NomeColaborador = h.HistoricoAnaliseSureg.NomeColaborador,
                    Data = h.HistoricoAnaliseSureg.DataCriacao,
                    Status = h.Status,
                    Motivo = h.Motivo,
                    Versao = h.HistoricoAnaliseSureg.Versao
                });

            // Union combines both sources into one query and drops identical rows. The result is
            // ordered by attachment and then newest first, and it runs when the response is
            // serialized.
            return Success(data: analisesSureg.Union(historico).OrderBy(a => a.IdAnexo).ThenByDescending(a => a.Data));
        }

        [HttpPost, Route("Substituir")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Substituir([FromBody] SubstituicaoDeAnexoRequest request)
        {
            try
            {
                // The file is loaded together with the attachment because its binary is replaced
                // in place on the existing row.
                var anexoEncontrado = _context.Anexos
                                              .Include(q => q.Arquivo)
                                              .FirstOrDefault(q => q.Id == request.Id);

                if (anexoEncontrado is null)
                {
                    return NotFound();
                }

                // A missing attachment returns NotFound before the empty-content check is reached.
                if (string.IsNullOrWhiteSpace(request.Base64))
                {
                    return Error("Não foi enviado o arquivo para substituição");
                }

                anexoEncontrado.NomeArquivo = request.NomeArquivo;
                anexoEncontrado.ContentType = request.ContentType;

                anexoEncontrado.IdUsuarioQueSubstituiuAnexo = Usuario.Id;
                // Who replaced the file and when are recorded. The timestamp goes through the
                // Brasília-time helper.
                anexoEncontrado.DataDeSubstituicao = DateTimeHelper.HorarioDeBrasilia(DateTime.Now);

                // The expiry changes only when a new date is sent; otherwise the old
                // DataVencimento is kept.
                if (request.DataDeVencimento.HasValue)
                {
                    anexoEncontrado.DataVencimento = request.DataDeVencimento;
                }

                // The upload happens before SaveChangesAsync, so if the upload throws, none of the
                // changes above are saved for this request.
                anexoEncontrado.Arquivo.Binario = Convert.FromBase64String(request.Base64);
                await ArquivoDeReferenciaHelper.UploadAsync(anexoEncontrado.Arquivo);
                await _context.SaveChangesAsync();

                return Success("Anexo substituido com sucesso");
            }
            catch (Exception e)
            {
                return Error(e.Message + "\n" + e.InnerException?.Message);
            }
        }

        private void SalvarJustificativas(int idProposta, AnexoViewModel[] viewModels, Anexo[] anexos)
        {
            var proposta = _context.Propostas.Find(idProposta);

            // If the current user cannot edit the proposal, the method returns quietly. The
            // validation message is not used, and the attachments saved earlier are kept.
            if (!new PodeEditarProposta(_context.Usuarios.Find(Usuario.Id), proposta, _context).ValidateStopWhenError(out var message))
            {
                return;
            }

            foreach (var anexo in anexos)
            {
                // SingleOrDefault throws when two view models share an Id, for example two new
                // items with the same default Id. Save's general catch turns that into an Error
                // response.
                var viewModel = viewModels.SingleOrDefault(v => v.Id == anexo.Id);
                // A proposal without a SUREG analysis, or an attachment with no matching view
                // model, gives null, and that attachment is skipped.
                var analiseSureg = proposta.AnaliseSureg?.AnalisesSuregAnexo.SingleOrDefault(a => a.Id == viewModel?.IdAnaliseQueSuregEfetuou);

                if (analiseSureg != null)
                {
                    analiseSureg.Justificativa = anexo.Justificativa;
                }
            }

            // One SaveChanges call persists every justification changed in the loop.
            _context.SaveChanges();
        }

        /// <summary>
        /// This method returns the ids of attachments already linked to the proposal so that Listar
        /// can exclude them. For LocalUso values without a case, the list is empty and
        /// filtrarTecnico stays false.
        /// </summary>
        private static int[] ListarIdsDosAnexosJaVinculados(Proposta proposta, AnexoNecessario anexoNecessario, out bool filtrarTecnico)
        {
            filtrarTecnico = false;
            var lista = new List<int>();

            switch (anexoNecessario.LocalUso)
            {
                case LocalDeUso.SuregProposta:
                case LocalDeUso.AnaliseTecnica:

                    lista.AddRange(proposta.PropostaAnexos.Select(p => p.IdAnexo));

                    break;

                // Credit analysis also excludes attachments used by the technical analysis, when
                // there is one, and turns on the technician filter.
                case LocalDeUso.AnaliseDeCredito:

                    lista.AddRange(proposta.PropostaAnexos.Select(p => p.IdAnexo));
                    if (PropostaHelper.PossuiAnaliseTecnica(proposta))
                    {
                        lista.AddRange(proposta.AnaliseTecnica.AnalisesTecnicaAnexo.Select(a => a.IdAnexo));
                    }

                    filtrarTecnico = true;

                    break;
            }

            // Distinct removes ids present in both the proposal and the technical-analysis links;
            // for example, [3, 5] plus [5, 8] gives [3, 5, 8].
            return lista.Distinct().ToArray();
        }
    }
}
