/*
 * Holds the view-model-to-domain steps that turn uploads sent as Base64 text into stored data.
 * Each step acts only when Base64 is non-blank, so an update without a new file leaves the file
 * fields as they were mapped.
 */
using System;
using System.Linq;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Arquivos;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.Solicitacoes;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
using IronBug.Mappers.Configuration;

namespace DraleVel.Mapping
{
    public sealed class NewViewModelToDomainMappingProfile : ExtendedProfile
    {
        private void AnexoViewModelToAnexoMapping(AnexoViewModel viewModel, Anexo domain)
        {
            if (!string.IsNullOrWhiteSpace(viewModel.Base64))
            {
                // Convert.FromBase64String throws FormatException on malformed text, so a bad
                // upload fails the mapping.
                domain.Arquivo = new Arquivo { Binario = Convert.FromBase64String(viewModel.Base64) };
                domain.ContentType = viewModel.ContentType;
            }

            if (viewModel.HistoricoDeAnexos != null && viewModel.HistoricoDeAnexos.Any())
            {
                // Builds new Anexo instances carrying only the ids sent; a null or empty list
                // leaves HistoricoDeAnexos as mapped.
                domain.HistoricoDeAnexos = viewModel.HistoricoDeAnexos.Select(id => new Anexo
                {
                    Id = id
                } ).ToList();
            }

        }

        private void AnexoDaOfertaProntaViewModelToAnexoDaOfertaProntaMapping(AnexoDaOfertaProntaViewModel viewModel,
            AnexoDaOfertaPronta domain)
        {
            if (!string.IsNullOrWhiteSpace(viewModel.Base64))
            {
                domain.Binario = Convert.FromBase64String(viewModel.Base64);
            }
        }

        private void AnexoDaOfertaProntaViewModelToAnexoMapping(AnexoDaOfertaProntaViewModel viewModel,
            Anexo domain)
        {
            if (!string.IsNullOrWhiteSpace(viewModel.Base64))
            {
                domain.Arquivo = new Arquivo
                {
                    Binario = Convert.FromBase64String(viewModel.Base64)
                };
            }
        }

        private void DeclaracaoDeResponsabilidadeAmbientalViewModelToDomain(DeclaracaoDeResponsabilidadeAmbientalViewModel viewModel, DeclaracaoDeResponsabilidadeAmbiental domain)
        {
            if (!string.IsNullOrWhiteSpace(viewModel.Base64))
            {
                // Keeps only a file name built from Reference and Extension, with any leading dots
                // removed: Reference abc and Extension ".pdf" give "abc.pdf". The decoded bytes
                // are not set on the entity here.
                domain.CaminhoDoArquivo = $"{viewModel.Reference}.{viewModel.Extension.TrimStart('.')}";
            }
        }
    }
}
