/*
 * Contract that asynchronously saves the guarantee request of a new proposal for a user id.
 */
using System.Threading.Tasks;
using ParceiroRural.Domain.ViewModels.NovasPropostas;

namespace ParceiroRural.Domain.NovasPropostas;

public interface ISalvadorDeNovaPropostaDeGarantia
{
	Task SalvarAsync(NovaPropostaRequest.Garantia requests, int idUsuario);
}
