/*
 * Contract that forwards a cancellation, given by its int id, to Sureg.
 */
namespace ParceiroRural.Domain.Proagros;

public interface IEncaminhadorDeCancelamentoParaSureg
{
	void Encaminhar(int id);
}
