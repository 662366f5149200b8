using System;
using System.Threading.Tasks;
using ParceiroRural.Domain.Propostas.Enums;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Propostas;
using DraleVel.Models;
using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.BLL.Validacoes.ValidacoesDePermissao;
using TelroZa.Context;
using TelroZa.Helpers;
using PrivatraUtil3;

namespace TelroZa.BLL.Acoes.AcoesKit
{
    /// <summary>
    /// Ação destinada a concluir o kit como analisado, atualizando também o status do kit
    /// </summary>
    public sealed class AcaoConcluirKit : AcaoDeAnalise
    {
        /// <summary>
        /// Inicializa a nova instância da classe <see cref="AcaoConcluirKit"/>
        /// </summary>
        /// <param name="idProposta">Id da proposta</param>
        /// <param name="usuario">Usuário que concluirá a ação, denotado também como Colaborador</param>
        public AcaoConcluirKit(int idProposta, Usuario usuario)
            : base(idProposta, usuario)
        {
        }

        /// <summary>
        /// Regras para validar se a ação pode ocorrer;
        /// </summary>
        protected override async Task Validacao()
        {
            // The permission check comes first, so a user who is not a collaborator gets the
            // permission error whatever the proposal's status is.
            await new ValidacaoAcaoSomenteParaColaborador(Usuario).ExecutarAsync();
            if (!StatusValido())
                throw new ExpectedException("A proposta não está aguardando a conclusão do kit.");

            //O status KitConferidoAComImpressao indica que é uma conclusão de resolução de impressão
            if (Proposta.Status == (int)StatusDaProposta.KitLiberado && !Proposta.Kit.ArquivoUnicoImpresso)
                throw new ExpectedException("O arquivo único ainda não foi impresso.");
        }

        /// <summary>
        /// Only these two statuses allow concluding the kit. Any other status makes Validacao
        /// throw.
        /// </summary>
        private bool StatusValido()
        {
            return Proposta.Status == (int)StatusDaProposta.DossieFisicoRecebido ||
                   Proposta.Status == (int)StatusDaProposta.KitLiberado;
        }

        /// <summary>
        /// Execução da ação
        /// </summary>
        protected override async Task Acao()
        {
            // Only the data-reconference path finalises the latest physical dossier and releases
            // the checkout. The printing path (KitConferidoAComImpressao) goes straight to
            // concluding the kit.
            if (Proposta.Status == (int)StatusDaProposta.DossieFisicoRecebido)
            {
                var ultimoDossie = EntidadeHelper.UltimaVersao(Proposta.Kit.DossieFisicos);
                // The conference start is filled in only when it is missing. An earlier start is
                // kept, and the finalisation always has a start.
                if (!ultimoDossie.DataConferencia.HasValue)
                    ultimoDossie.AtualizarConferencia(Usuario);

                ultimoDossie.AtualizarFinalizacaoConferencia(Usuario);

                // Após ser finalizada a conferência do dossiê, não faz mais sentido que o usuário continue com a tela aberta
                PropostaCheckoutHelper.LiberarCheckout(Proposta);
            }

            // The dossier, kit and status changes are all saved by the single SubmitChanges below.
            Proposta.Kit.AtualizarConclusao(Usuario);
            DraleVel.Domain.Propostas.PropostaHelper.SetStatus(Proposta, ProximoStatus());
            Db.SubmitChanges();

            await Task.CompletedTask;
        }

        /// <summary>
        /// A version 1 kit ends at KitAprovado. Any other version, for example 2, goes to
        /// KitAguardandoSoasig.
        /// </summary>
        private StatusDaProposta ProximoStatus()
        {
            // Caso o kit não seja da versão 1, então as propostas são de fluxo novo
            if (Proposta.Kit.Versao != 1)
                return StatusDaProposta.KitAdicionalConcluido;

            return StatusDaProposta.KitConcluido;
        }
    }
}
