/*
 * Contract that forwards a proposal to Sureg and returns a sucesso and erro tuple instead of an
 * out parameter.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IEncaminhadorParaSureg
{
	(bool sucesso, string erro) Encaminhar(int idProposta, int idUsuario);
}
