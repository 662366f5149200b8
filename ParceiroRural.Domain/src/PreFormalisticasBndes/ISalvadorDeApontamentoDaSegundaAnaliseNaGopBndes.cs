/*
 * Contract for second GOP analysis findings: Salvar stores them synchronously and Ajustar adjusts
 * them asynchronously, both for a user id.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.PreFormalisticasBndes;

public interface ISalvadorDeApontamentoDaSegundaAnaliseNaGopBndes
{
	void Salvar(ApontamentoDaSegundaAnaliseNaGopBndes[] apontamentos, int idUsuario);
	Task Ajustar(ApontamentoDaSegundaAnaliseNaGopBndes[] apontamentos, int idUsuario);
}
