/*
 * Contract that links a repository attachment to a proposal, given both ids.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IVinculadorDeAnexoDoRepositorioNaProposta
{
	void Vincular(int idProposta, int idAnexo);
}
