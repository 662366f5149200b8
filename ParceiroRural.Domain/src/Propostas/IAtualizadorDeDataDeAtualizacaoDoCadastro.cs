/*
 * Contract that asynchronously updates the registration update date of a proposal.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Propostas;

public interface IAtualizadorDeDataDeAtualizacaoDoCadastro
{
	Task AtualizarAsync(int idProposta);
}
