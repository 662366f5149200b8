/*
 * Contract that lists proposals within the release deadline, filtered by a creator flag and unit
 * ids.
 */
using System.Linq;

namespace ParceiroRural.Domain.Propostas;

public interface IListadorDePropostasDentroDoPrazoDeLiberacao
{
	IQueryable<Proposta> Listar(bool ehCriador, int[] idsDasUnidades);
}
