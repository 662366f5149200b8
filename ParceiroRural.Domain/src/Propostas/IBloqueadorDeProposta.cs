/*
 * Contract to block or release a proposal; each method returns a bool and an out error.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IBloqueadorDeProposta
{
	bool Bloquear(int idProposta, int idUsuario, out string erro);
	bool Liberar(int idProposta, int idUsuario, out string erro);
}
