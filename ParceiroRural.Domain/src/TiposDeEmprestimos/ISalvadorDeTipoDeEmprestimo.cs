/*
 * Saves a TipoDeEmprestimo entity synchronously, with no user id and no result.
 */
namespace ParceiroRural.Domain.TiposDeEmprestimos
{
    public interface ISalvadorDeTipoDeEmprestimo
    {
        void Salvar(TipoDeEmprestimo tipoDeEmprestimo);
    }
}
