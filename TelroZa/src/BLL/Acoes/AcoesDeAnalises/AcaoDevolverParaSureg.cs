using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Threading.Tasks;
using System.Transactions;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using DraleVel.Domain.Propostas;
using TelroZa.Context;
using PrivatraUtil3;
using static DraleVel.Domain.Propostas.PropostaHelper;
using static TelroZa.BLL.AnaliseSuregBLL;

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    /// <summary>
    /// Ação para o coordenador devolver a proposta para sureg.
    /// </summary>
    public sealed class AcaoDevolverParaSureg : AcaoDeAnalise
    {
        /// <summary>
        /// Construtor padrão.
        /// </summary>
        /// <param name="idProposta"></param>
        /// <param name="usuario"></param>
        public AcaoDevolverParaSureg(int idProposta, Usuario usuario) : base(idProposta, usuario)
        {
        }

        /// <summary>
        /// Lógica de validação da ação.
        /// </summary>
        /// <returns></returns>
        protected override async Task Validacao()
        {
            // The role is checked before the proposal state, so a non-coordinator gets the role
            // error first.
            ValidarUsuario();
            ValidarAnalise();

            await Task.CompletedTask;
        }

        /// <summary>
        /// Validações do usuario.
        /// Lança exceção se: - o usuário não é um coordenador.
        /// </summary>
        private void ValidarUsuario()
        {
            Usuario.DeveSerColaborador().DeveSerCoordenador();
        }

        /// <summary>
        /// Validações da proposta.
        /// Lança exceção se: - a proposta não está na alçada do coordenador.
        /// - a análise não foi efetuada.
        /// - a observação não foi preenchida.
        /// </summary>
        void ValidarAnalise()
        {
            // The state check runs before the analysis is read.
            Proposta.DeveEstarEmAnaliseAlcadaCoordenador();

            // The || short-circuits, so the observation is read only when the coordinator analysis
            // exists. One message covers both a missing analysis and a blank observation.
            if (!AnaliseEfetuada() || !ObservacaoPreenchida())
            {
                throw new ExpectedException("Você deve preencher a observação para devolver a proposta para a sede!");
            }
        }


        /// <summary>
        /// Checa se a análise foi efetuada.
        /// </summary>
        /// <returns></returns>
        private bool AnaliseEfetuada()
        {
            return Proposta.AnaliseSureg.AnaliseCoordenador != null;
        }

        /// <summary>
        /// Checa se a observação em análise do coordenador foi preenchida.
        /// </summary>
        /// <returns></returns>
        private bool ObservacaoPreenchida()
        {
            // Text made only of whitespace counts as not filled.
            return !StringHelper.IsNullOrWhiteSpace(Proposta.AnaliseSureg.AnaliseCoordenador.Observacao);
        }

        /// <summary>
        /// Lógica principal da ação.
        /// </summary>
        /// <returns></returns>
        protected override async Task Acao()
        {
            // Suppress keeps these writes out of any ambient transaction opened by the caller.
            using (var tscope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The Sureg analysis is versioned first, because the coordinator analysis then
                // stores the Id of that new version.
                var analiseSureg = AnaliseSuregBLL.Versionar(Proposta.AnaliseSureg, Db);

                Proposta.AnaliseSureg.AnaliseCoordenador.IdHistoricoAnaliseSureg = analiseSureg.Id;
                Proposta.AnaliseSureg.AnaliseCoordenador.DataDevolvidoSureg = DateTime.Now;

                Proposta.SetStatus(StatusDaProposta.AnaliseSuregDevolvidoPeloCoordenador);

                // Released before SubmitChanges, so its changes are saved together with the new
                // status and the return date.
                PropostaCheckoutHelper.LiberarCheckout(Proposta);

                Db.SubmitChanges();

                tscope.Complete();
            }

            // This action sends neither an SMS nor an e-mail.
            await Task.CompletedTask;
        }

        /// <summary>
        /// Sem e-mail de notificação.
        /// </summary>
        /// <returns></returns>
        protected override AcaoEnviarEmailDeNotificacao Notificacao() => null;
    }
}
