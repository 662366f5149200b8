/*
 * Builds the text describing the benefited property, from either a registration analysis view
 * model or a proposal.
 */
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public interface IGeradorDeTextoDaAnalise
    {
        string GerarDescricaoDoImovelBeneficiado(AnaliseTecnicaMatriculaViewModel viewModel);
        string GerarDescricaoDoImovelBeneficiado(Proposta proposta);
    }
}
