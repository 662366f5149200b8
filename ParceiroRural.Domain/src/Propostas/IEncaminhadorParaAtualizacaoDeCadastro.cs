/*
 * Contract that forwards a proposal to registration update, with a bool result and an out error.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IEncaminhadorParaAtualizacaoDeCadastro
{
	bool Encaminhar(int idProposta, int idUsuario, out string erro);
}
