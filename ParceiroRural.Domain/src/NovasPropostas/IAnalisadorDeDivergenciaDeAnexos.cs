/*
 * Contract for an asynchronous check of attachment divergences on one proposal.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.NovasPropostas;

public interface IAnalisadorDeDivergenciaDeAnexos
{
	Task AnalisarAsync(int idProposta);
}
