/*
 * Contract that records physical dossier information on a proposal for a Usuario.
 */
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Propostas;

public interface IInformadorDoDossieFisico
{
	void Informar(int idProposta, Usuario usuario);
}
