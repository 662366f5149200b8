/*
 * Saves a RecursoLiberado for a user id; it has the same signature as
 * ISalvadorDeParecerDoAnexoDoRecursoLiberado.
 */
namespace ParceiroRural.Domain.RecursosLiberados
{
    public interface ISalvadorDeRecursoLiberado
    {
        void Salvar(RecursoLiberado recursoLiberado, int idUsuario);
    }
}
