/*
 * Contract that asynchronously saves the project or budget data of a new proposal for the session
 * user.
 */
using System.Threading.Tasks;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.NovasPropostas;

namespace ParceiroRural.Domain.NovasPropostas;

public interface ISalvadorDeNovaPropostaDeProjetoOuOrcamento
{
	Task SalvarAsync(NovaPropostaRequest.DadosDoProjetoOuOrcamento request, UsuarioSessao usuarioDaSessao);
}
