/*
 * Finishes the kit of a proposal on behalf of a given user.
 */
namespace ParceiroRural.Domain.AnalisesCelulaFormalizacao
{
    public interface IFinalizadorDeKit
    {
        void Finalizar(int idProposta, int idUsuario);
    }
}
