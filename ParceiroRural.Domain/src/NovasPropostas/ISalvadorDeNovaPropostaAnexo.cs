/*
 * Contract that asynchronously saves DadosDaMatricula for a user id and yields a list of ints,
 * with a salvarAnaliseTecnica flag chosen by the caller.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ParceiroRural.Domain.ViewModels.NovasPropostas;

namespace ParceiroRural.Domain.NovasPropostas;

public interface ISalvadorDeNovaPropostaAnexo
{
	Task<List<int>> SalvarAsync(NovaPropostaRequest.DadosDaMatricula request, int idUsuario, bool salvarAnaliseTecnica);
}
