/*
 * Contract with one parameterless operation, Inativar, returning nothing.
 */
namespace ParceiroRural.Domain.Crons
{
    public interface ICronInativadorDePropostasSemAtividade
    {
        void Inativar();
    }
}
