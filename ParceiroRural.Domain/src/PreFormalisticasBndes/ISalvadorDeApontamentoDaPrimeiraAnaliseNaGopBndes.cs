/*
 * Contract for first GOP analysis findings: Salvar stores them synchronously and Ajustar adjusts
 * them asynchronously, both for a user id.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.PreFormalisticasBndes;

public interface ISalvadorDeApontamentoDaPrimeiraAnaliseNaGopBndes
{
    void Salvar(ApontamentoDaPrimeiraAnaliseNaGopBndes[] apontamentos, int usuarioId);
    Task Ajustar(ApontamentoDaPrimeiraAnaliseNaGopBndes[] apontamentos, int idUsuario);
}
