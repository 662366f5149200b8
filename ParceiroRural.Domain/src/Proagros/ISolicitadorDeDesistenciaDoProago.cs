/*
 * Contract that requests withdrawal from a Proagro process given by its id.
 */
namespace ParceiroRural.Domain.Proagros;

public interface ISolicitadorDeDesistenciaDoProago
{
    void SolicitarDesistencia(int id);
}
