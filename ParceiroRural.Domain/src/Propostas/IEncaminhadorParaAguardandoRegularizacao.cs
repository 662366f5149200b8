/*
 * Contract that moves a proposal to awaiting regularization, with a bool result and an out error.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IEncaminhadorParaAguardandoRegularizacao
{
	bool Encaminhar(int idProposta, int idUsuario, out string erro);
}
