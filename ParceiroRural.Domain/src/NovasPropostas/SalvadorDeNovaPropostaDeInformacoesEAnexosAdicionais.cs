/*
 * Saves a proposal's additional information and attachments: one flag on the proposal, three typed
 * attachments, and a list of complementary attachments that are either new uploads or existing
 * repository files. Salvar loads the proposal and stores it, the request and the session user in
 * fields that SalvarAnexosAsync, RemoverAnexo and SalvarAnexosDoRepositorioAsync then read, so
 * those methods only work after Salvar sets them. New files go through ISalvadorDeAnexos, while
 * existing links are removed, updated or added directly on the context.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.NovasPropostas;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.NovasPropostas
{
    public class SalvadorDeNovaPropostaDeInformacoesEAnexosAdicionais : ISalvadorDeNovaPropostaDeInformacoesEAnexosAdicionais
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeAnexos _salvadorDeAnexo;
        private Proposta _proposta;
        private NovaPropostaRequest.InformacoesEAnexosAdicionais _request;
        private UsuarioSessao _usuarioDaSessao;

        public SalvadorDeNovaPropostaDeInformacoesEAnexosAdicionais(IParceiroRuralContext context, ISalvadorDeAnexos salvadorDeAnexo)
        {
            _context = context;
            _salvadorDeAnexo = salvadorDeAnexo;
        }

        public async Task Salvar(NovaPropostaRequest.InformacoesEAnexosAdicionais request, UsuarioSessao usuarioDaSessao)
        {
            _proposta = _context.Propostas.FirstOrDefault(q => q.Id == request.Id);

            // An unknown proposal id ends the call silently, with nothing changed or saved.
            if (_proposta == null)
            {
                return;
            }

            _request = request;
            _usuarioDaSessao = usuarioDaSessao;

            // This flag is not saved here; it is written by a later SaveChangesAsync, at the
            // latest the one that always ends SalvarAnexosDoRepositorioAsync.
            _proposta.RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes =
               request.RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes;

            await SalvarAnexosAsync();
            await SalvarAnexosDoRepositorioAsync();
        }

        private async Task SalvarAnexosAsync()
        {
            var anexosParaSalvar = new List<Anexo>();

            if (_request.AnexoDeFichaSanitaria != null)
            {
                anexosParaSalvar.Add(_request.AnexoDeFichaSanitaria.Converter());
                RemoverAnexo(_request.AnexoDeFichaSanitaria, TipoDeAnexoNecessario.FichaSanitaria);
            }

            if (_request.AnexoDeVistoriaPrevia != null)
            {
                anexosParaSalvar.Add(_request.AnexoDeVistoriaPrevia.Converter());
                RemoverAnexo(_request.AnexoDeVistoriaPrevia, TipoDeAnexoNecessario.VistoriaPrevia);
            }

            if (_request.AnexoDoLicenciamentoAmbiental != null)
            {
                anexosParaSalvar.Add(_request.AnexoDoLicenciamentoAmbiental.Converter());
                RemoverAnexo(_request.AnexoDoLicenciamentoAmbiental, TipoDeAnexoNecessario.LicenciamentoAmbiental);
            }

            // Only uploads whose Arquivo is present and not from the repository are queued; a null
            // Arquivo compares as null, not false, so it is skipped. Repository files are linked
            // later instead.
            foreach (var anexo in _request.AnexosComplementares.Where(q => q.Arquivo?.EhDoRepositorio == false))
            {
                anexosParaSalvar.Add(anexo.Converter());
            }

            var idsDosAnexosComplementaresRequest = _request.AnexosComplementares
                .Where(q => q.Id.HasValue)
                .Select(q => q.Id.Value)
                .ToList();

            var idsDosAnexosComplementaresSalvos = _proposta.PropostaAnexos
                .Where(q => q.Anexo.AnexoNecessario.Tipo.GetValueOrDefault() == TipoDeAnexoNecessario.Outros)
                .Select(q => q.IdAnexo)
                .ToList();

            // Syncs existing complementary links of type Outros against the request ids. For
            // example, saved {5, 7} and request {7, 9}: 5 is unlinked, 7 gets the request's name
            // and category, and 9 is not handled here.
            var idsParaRemover = idsDosAnexosComplementaresSalvos.Except(idsDosAnexosComplementaresRequest).ToList();
            var idsParaAtualizar = idsDosAnexosComplementaresSalvos.Intersect(idsDosAnexosComplementaresRequest).ToList();

            var propostaAnexosParaRemover = _proposta.PropostaAnexos.Where(q => idsParaRemover.Contains(q.IdAnexo));
            _context.PropostaAnexos.RemoveRange(propostaAnexosParaRemover);

            foreach (var idParaAtualizar in idsParaAtualizar)
            {
                var anexoRequest = _request.AnexosComplementares.First(q => q.Id == idParaAtualizar);
                var anexoSalvo = _proposta.PropostaAnexos.First(q => q.IdAnexo == idParaAtualizar).Anexo;

                anexoSalvo.NomeArquivo = anexoRequest.Arquivo.NomeArquivo;
                anexoSalvo.IdCategoriaDoAnexo = anexoRequest.IdCategoriaDoAnexo;
            }

            // Returning early skips this SaveChangesAsync, but the removals and updates above stay
            // tracked and are saved by SalvarAnexosDoRepositorioAsync.
            if (!anexosParaSalvar.Any())
            {
                return;
            }

            await _salvadorDeAnexo.SalvarAsync(anexosParaSalvar.ToArray(), _request.Id, _usuarioDaSessao.Id);
            await _context.SaveChangesAsync();
        }

        private async Task SalvarAnexosDoRepositorioAsync()
        {
            var anexosDoRepositorio = _request.AnexosComplementares
                .Where(q => q.Arquivo.EhDoRepositorio)
                .ToArray();

            var idsDosAnexos = anexosDoRepositorio.Select(q => q.Id).ToArray();

            var anexos = await _context.Anexos
                .Where(q => idsDosAnexos.Contains(q.Id))
                .ToArrayAsync();

            foreach (var anexo in anexosDoRepositorio)
            {
                // Only attachments found by these ids are updated and linked; an id with no stored
                // attachment is ignored.
                var anexoSalvo = anexos.FirstOrDefault(q => q.Id == anexo.Id);

                if (anexoSalvo != null)
                {
                    anexoSalvo.NomeArquivo = anexo.Arquivo.NomeArquivo;
                    anexoSalvo.IdAnexoNecessario = anexo.Arquivo.IdAnexoNecessario;
                    anexoSalvo.IdCategoriaDoAnexo = anexo.IdCategoriaDoAnexo;

                    // Each matched repository attachment gets a new link to this proposal, after
                    // its name, required-attachment type and category are copied from the request.
                    var propostaAnexo = new PropostaAnexo
                    {
                        IdProposta = _request.Id,
                        IdAnexo = anexoSalvo.Id
                    };

                    _context.PropostaAnexos.Add(propostaAnexo);
                }
            }

            // Runs even when nothing matched, which also persists the flag and any pending
            // removals or updates from earlier steps.
            await _context.SaveChangesAsync();
        }

        private void RemoverAnexo(NovaPropostaRequest.AnexoRequest anexo, TipoDeAnexoNecessario tipo)
        {
            // Existing links of this type are removed only when the request carries new file
            // content; without Base64 the current attachment is kept.
            if (anexo.Arquivo.Base64 == null)
            {
                return;
            }

            // Every link of the matching type is removed, not just one, so none of the earlier
            // files of that type stay linked.
            var propostaAnexos = _proposta.PropostaAnexos.Where(q => q.Anexo.AnexoNecessario.Tipo == tipo);
            _context.PropostaAnexos.RemoveRange(propostaAnexos);
        }
    }
}
