using System.Threading.Tasks;
using ParceiroRural.Domain.Propostas.Enums;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Propostas;
using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.Context;
using TelroZa.Helpers;
using PrivatraUtil3;

namespace TelroZa.BLL.Acoes.AcoesDeDossiesFisicos
{
    /// <summary>
    /// Ação destinada a devolver o dossiê físico para correção 
    /// </summary>
    public sealed class AcaoDevolverDossieFisicoParaCorrecoes : AcaoDeAnalise
    {
        /// <summary>
        /// The dossier is loaded on first access and cached, so Validacao and Acao work on the same
        /// latest dossier version.
        /// </summary>
        private DossieFisico _dossieFisico;
        private DossieFisico Dossie => _dossieFisico ?? (_dossieFisico = EntidadeHelper.UltimaVersao(Proposta.Kit.DossieFisicos));

        /// <summary>
        /// Inicializa a nova instância da classe <see cref="AcaoDevolverDossieFisicoParaCorrecoes"/>
        /// </summary>
        /// <param name="idProposta">Id da proposta</param>
        /// <param name="usuario">Usuário que concluirá a ação, denotado também como Colaborador</param>
        public AcaoDevolverDossieFisicoParaCorrecoes(int idProposta, Usuario usuario)
            : base(idProposta, usuario)
        {
        }

        /// <summary>
        /// Regras para validar se a ação pode ocorrer
        /// </summary>
        protected override async Task Validacao()
        {
            // The rules run in order: status, then the collaborator's permission to conference,
            // then the observations. The first rule that fails decides the error.
            if (!Proposta.EstaAguardandoConferenciaDoDossieFisico())
                throw new ExpectedException("A proposta não está aguardando a conferência do dossiê físico.");

            if (!Proposta.PodeConferirDossieFisico(Usuario.Colaborador))
                throw new AcaoNaoPermitidaException();

            // The dossier is returned only with observations saying what to correct.
            if (Dossie.ParecerConferencia.IsNullOrWhiteSpace())
                throw new ExpectedException("Você deve preencher as observações indicando as correções necessárias.");

            await Task.CompletedTask;
        }

        /// <summary>
        /// Executa a ação
        /// </summary>
        protected override async Task Acao()
        {
            // The conference start is set only when it is missing, so the finalisation below
            // always has a start.
            if (!Dossie.DataConferencia.HasValue)
                Dossie.AtualizarConferencia(Usuario);

            Dossie.AtualizarFinalizacaoConferencia(Usuario);

            // Returning the dossier for corrections ends the conference, so the checkout is
            // released. The status, dossier and checkout changes are saved together by one
            // SubmitChanges.
            DraleVel.Domain.Propostas.PropostaHelper.SetStatus(Proposta, StatusDaProposta.DossieFisicoDevolvidoParaCorrecoes);
            PropostaCheckoutHelper.LiberarCheckout(Proposta);
            Db.SubmitChanges();

            await Task.CompletedTask;
        }
    }
}
