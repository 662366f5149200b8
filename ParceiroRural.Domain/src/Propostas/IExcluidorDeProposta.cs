/*
 * Contract that deletes a proposal for a user, with a bool result and an out error.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IExcluidorDeProposta
{
	bool Excluir(int idProposta, int idUsuario, out string erro);
}
