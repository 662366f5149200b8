/*
 * Validates that a user may record sending a proposal's physical dossier. The user must be a
 * collaborator, the proposal must be waiting for the dossier, and the proposal must allow that
 * collaborator to record it.
 */
using System.Threading.Tasks;
using DraleVel.Domain.Excecoes;
using TelroZa.BLL.Acoes;
using TelroZa.BLL.Validacoes.ValidacoesDePermissao;
using TelroZa.Context;

namespace TelroZa.BLL.Validacoes.ValidacoesDeDossieFisico
{
    sealed class ValidacaoDeEnvioDoDossieFisico(Proposta proposta, Usuario usuario) : IValidacao, IAcao
    {
        public async Task ExecutarAsync()
        {
            // The collaborator check comes first because the last check reads usuario.Colaborador.
            await new ValidacaoAcaoSomenteParaColaborador(usuario).ExecutarAsync();

            if (!proposta.EstaAguardandoEnvioDoDossieFisico())
            {
                throw new ExpectedException("A proposta não está aguardando o envio do dossiê físico.");
            }

            if (!proposta.PodeInformarEnvioDoDossieFisico(usuario.Colaborador))
            {
                throw new AcaoNaoPermitidaException();
            }
        }
    }
}
