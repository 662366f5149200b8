/*
 * Produces the authorised exceptions report as bytes for a single user id.
 */
namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDeExcecoesAutorizadas
    {
        byte[] Gerar(int idUsuario);
    }
}
