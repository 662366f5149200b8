/*
 * Deletes an attachment by id; the proposal id is optional and defaults to null.
 */
namespace ParceiroRural.Domain.Anexos
{
    public interface IExcluidorDeAnexo
    {
        void Excluir(int id, int? idProposta = null);
    }
}
