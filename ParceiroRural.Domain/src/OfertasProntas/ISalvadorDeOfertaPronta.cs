/*
 * Contract that saves a ready offer together with its array of attachments and returns a Task.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.OfertasProntas;

public interface ISalvadorDeOfertaPronta
{
	Task Salvar
	(
		OfertaPronta ofertaPronta,
		AnexoDaOfertaPronta[] anexos
	);
}
