/*
 * Contract with one parameterless operation, Verificar, returning nothing.
 */
namespace ParceiroRural.Domain.Crons
{
    public interface ICronVerificadorDePropostasComPrazoDeAguardandoAjusteUltrapassado
    {
        void Verificar();
    }
}
