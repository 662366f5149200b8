/*
 * Saves a set of pre-proposal attachments asynchronously, returning a Task with no result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Lojistas
{
	public interface ISalvadorDeAnexosDaPrePropostaDoLojista
	{
		Task Salvar(IEnumerable<AnexoDaPrePropostaDoLojista> anexos);
	}
}
