/*
 * Contract that asynchronously requests a ready offer for a proposal and a user, yielding an int.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Propostas;

public interface ISolicitadorDeOfertaPronta
{
	Task<int> Solicitar(int idProposta, int idUsuario);
}
