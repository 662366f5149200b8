/*
 * Produces a byte report of attachments close to expiry for one user id.
 */
namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDeAnexosProximosDoVencimentoParaUsuarioLogado
    {
        byte[] Gerar(int idUsuario);
    }
}
