/*
 * Given a proposal and a user, returns a tuple of the Sureg analysis view model and an economic
 * group view model.
 */
using ParceiroRural.Domain.GruposEconomicos;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels.AnalisesDaSureg;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public interface ISelecionadorDePropostaNaAnaliseDaSureg
    {
        (PropostaEmAnaliseDaSuregViewModel viewModel, GrupoEconomicoViewModel grupoEconomico) Selecionar(
            Proposta proposta,
            Contas.Usuario usuario);
    }
}
