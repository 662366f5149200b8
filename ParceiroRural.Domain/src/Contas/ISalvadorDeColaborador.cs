/*
 * Contract saving a Colaborador object in a single call.
 */
namespace ParceiroRural.Domain.Contas
{
    public interface ISalvadorDeColaborador
    {
        void Salvar(Colaborador colaborador);
    }
}
