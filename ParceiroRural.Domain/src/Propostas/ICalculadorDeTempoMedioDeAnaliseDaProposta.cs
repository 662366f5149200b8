/*
 * Contract that computes the average analysis time of proposals as an int.
 */
namespace ParceiroRural.Domain.Propostas;

public interface ICalculadorDeTempoMedioDeAnaliseDaProposta
{
    int Calcular();
}
