/*
 * Contract to cancel a proposal for a user, with a bool result and an out error.
 */
namespace ParceiroRural.Domain.Propostas;

public interface ICanceladorDeProposta
{
	bool Cancelar(int idProposta, int idUsuario, out string erro);
}
