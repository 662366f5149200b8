/*
 * Job that sends the automation email for a given proposal id.
 */
namespace ParceiroRural.Domain.Jobs
{
    public interface IJobEnviadorDeEmailParaAutomacao
    {
        void Enviar(int idProposta);
    }
}
