/*
 * Contract that asynchronously saves a matriculation request of a new proposal for a user id.
 */
using System.Threading.Tasks;
using ParceiroRural.Domain.ViewModels.NovasPropostas;

namespace ParceiroRural.Domain.NovasPropostas;

public interface ISalvadorDeNovaPropostaDeMatricula
{
	Task SalvarAsync(NovaPropostaRequest.MatriculaRequest request, int idUsuario);
}
