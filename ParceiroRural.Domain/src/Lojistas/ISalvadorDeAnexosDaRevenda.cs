/*
 * Saves an array of reseller attachment view models asynchronously.
 */
using ParceiroRural.Domain.ViewModels;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Lojistas
{
	public interface ISalvadorDeAnexosDaRevenda
	{
		Task Salvar(AnexoDaRevendaViewModel[] anexos);
	}
}
