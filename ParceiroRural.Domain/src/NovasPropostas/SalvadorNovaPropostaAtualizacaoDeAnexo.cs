/*
 * Replaces an attachment of a proposal with a new version. The request is converted and saved
 * through the attachment saver, and the original is passed to the remover. The original's proposal
 * and AnexoDaMatricula links are moved to the new attachment. The link changes are only tracked
 * until the final SaveChangesAsync writes them, and the new attachment's Id is returned.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels.NovasPropostas;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.NovasPropostas
{
    public class SalvadorNovaPropostaAtualizacaoDeAnexo : ISalvadorNovaPropostaAtualizacaoDeAnexo
    {
        private IParceiroRuralContext _context;
        private readonly ISalvadorDeAnexos _salvadorDeAnexos;
        private readonly IExcluidorDeAnexo _excluidorDeAnexo;

        public SalvadorNovaPropostaAtualizacaoDeAnexo(IParceiroRuralContext context, ISalvadorDeAnexos salvadorDeAnexos, IExcluidorDeAnexo excluidorDeAnexo)
        {
            _context = context;
            _salvadorDeAnexos = salvadorDeAnexos;
            _excluidorDeAnexo = excluidorDeAnexo;
        }

        public async Task<int> SalvarAsync(NovaPropostaRequest.AtualizacaoDeAnexoRequest request, int idUsuario)
        {
            var anexo = request.Converter();
            // Uses anexo.Id after this call, so the new links and the return value carry the Id
            // this save leaves on it.
            await _salvadorDeAnexos.SalvarAsync(new[] { anexo }, request.IdProposta, idUsuario);

            RemoverAnexoOriginal(request, anexo);

            await _context.SaveChangesAsync();

            return anexo.Id;
        }

        private void RemoverAnexoOriginal(NovaPropostaRequest.AtualizacaoDeAnexoRequest request, Anexo anexo)
        {
            var anexoOriginal = _context.Anexos.Include(q => q.PropostasAnexo)
                                               .Include(q => q.AnexosDaMatricula)
                                               .FirstOrDefault(q => q.Id == request.IdAnexoOriginal);

            // With no original found, the new attachment stays saved and no link is moved.
            if (anexoOriginal == null)
            {
                return;
            }

            _excluidorDeAnexo.Excluir(anexoOriginal.Id, request.IdProposta);

            // Only the link to this proposal is swapped; links of the original to other proposals
            // stay.
            var propostaAnexo = anexoOriginal.PropostasAnexo.FirstOrDefault(q => q.IdProposta == request.IdProposta);

            if (propostaAnexo != null)
            {
                _context.PropostaAnexos.Remove(propostaAnexo);
                _context.PropostaAnexos.Add(new Propostas.PropostaAnexo
                {
                    IdProposta = request.IdProposta,
                    IdAnexo = anexo.Id
                });
            }

            // Only the first AnexoDaMatricula row is copied to the new attachment, keeping its
            // IdMatricula and TipoDeAnexoNecessario, and then removed.
            var anexoDaMatricula = anexoOriginal.AnexosDaMatricula.FirstOrDefault(q => q.IdAnexo == request.IdAnexoOriginal);

            if (anexoDaMatricula != null)
            {
                _context.AnexosDaMatricula.Add(new AnexosDaMatricula.AnexoDaMatricula
                {
                    IdMatricula = anexoDaMatricula.IdMatricula,
                    IdAnexo = anexo.Id,
                    TipoDeAnexoNecessario = anexoDaMatricula.TipoDeAnexoNecessario
                });

                _context.AnexosDaMatricula.Remove(anexoDaMatricula);
            }
        }
    }
}
