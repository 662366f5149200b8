/*
 * Contract that asynchronously links a repository attachment into the new proposal flow.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.NovasPropostas;

public interface IVinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta
{
	Task VincularAsync(VinculoDeAnexoRequest request);
}
