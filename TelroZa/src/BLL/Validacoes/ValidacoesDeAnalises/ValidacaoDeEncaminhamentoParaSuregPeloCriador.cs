/*
 * Checks that the user forwarding a proposal to SUREG is a collaborator and the proposal's
 * creator. It then runs the creator's required-attachment validation on the proposal.
 */
using System.Threading.Tasks;
using DraleVel.Domain.Pessoas;
using TelroZa.BLL.Acoes;
using TelroZa.Context;

namespace TelroZa.BLL.Validacoes.ValidacoesDeAnalises
{
    public sealed class ValidacaoDeEncaminhamentoParaSuregPeloCriador(Proposta proposta, Usuario usuario)
        : IValidacao, IAcao
    {
        public async Task ExecutarAsync()
        {
            // The user checks run first, so someone who is not allowed to forward is rejected
            // before any attachment error is reported.
            ValidarUsuario();
            await ValidarProposta();
        }

        void ValidarUsuario()
        {
            UsuarioValidacaoHelper.DeveSerColaborador(usuario);
            proposta.ECriadorDaProposta(usuario.Colaborador, true);
        }

        async Task ValidarProposta()
        {
            await new ValidacaoDeEncaminhamentoPeloCriador(proposta).ExecutarAsync();
        }
    }
}
