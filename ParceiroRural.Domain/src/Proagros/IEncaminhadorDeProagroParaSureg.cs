/*
 * Contract that forwards a Proagro record, given by its int id, to Sureg.
 */
namespace ParceiroRural.Domain.Proagros;

public interface IEncaminhadorDeProagroParaSureg
{
	void Encaminhar(int id);
}
