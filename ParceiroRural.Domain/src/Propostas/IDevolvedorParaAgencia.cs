/*
 * Contract that returns a proposal to the agency for a user.
 */
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Propostas;

public interface IDevolvedorParaAgencia
{
	/// <summary>
	/// The default action is compiled into each call site, so callers must be rebuilt if it
	/// changes.
	/// </summary>
	void Devolver(int idProposta, int idUsuario, AcaoDaProposta acaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaOCriador);
}
