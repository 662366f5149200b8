/*
 * Contract that returns a proposal to editing, with a bool result and an out error.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IDevolvedorParaEdicao
{
	bool Devolver(int idProposta, int idUsuario, out string erro);
}
