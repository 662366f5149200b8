/*
 * Contract that loads proposal data for creation for a session user. Its four id parameters
 * default to null, so callers name only those they pass.
 */
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Propostas;

namespace ParceiroRural.Domain.Propostas;

public interface ICarregadorDePropostaParaCriacao
{
	InformacaoDePropostaResponse Carregar
	(
		UsuarioSessao usuario,
		int? id = null,
		int? idRenovacaoSimplificada = null,
		int? idRevenda = null,
		int? idPrePropostaDoLojista = null
	);
}
