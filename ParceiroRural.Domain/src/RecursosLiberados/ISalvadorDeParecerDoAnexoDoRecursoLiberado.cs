/*
 * Saves the attachment opinions of a RecursoLiberado for the user id given.
 */
namespace ParceiroRural.Domain.RecursosLiberados
{
    public interface ISalvadorDeParecerDoAnexoDoRecursoLiberado
    {
        void Salvar(RecursoLiberado recursoLiberado, int idUsuario);
    }
}
