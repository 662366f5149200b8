/*
 * Contract that forwards a request, given by its int id, to final analysis.
 */
namespace ParceiroRural.Domain.Proagros;

public interface IEncaminhadorDeSolicitacaoParaAnaliseFinal
{
	void Encaminhar(int id);
}
