/*
 * Throws an expected, user-facing error when the user is not a collaborator, according to
 * UsuarioHelper.EColaborador. Otherwise it completes without doing anything.
 */
using System.Threading.Tasks;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using TelroZa.BLL.Acoes;
using TelroZa.Context;

namespace TelroZa.BLL.Validacoes.ValidacoesDePermissao
{
    public sealed class ValidacaoAcaoSomenteParaColaborador(Usuario usuario) : IValidacao, IAcao
    {
        public async Task ExecutarAsync()
        {
            if (!UsuarioHelper.EColaborador(usuario))
            {
                throw new ExpectedException("Você deve ser um colaborador para efetuar essa ação.");
            }
            await Task.CompletedTask;
        }
    }
}
