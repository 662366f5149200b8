using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Mensageria.Enums;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Mvc;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using DraleVel.Domain.Propostas;
using TelroZa.Context;
using TelroZa.BLL.Validacoes.ValidacoesDeAnalises;
using static DraleVel.Domain.Propostas.PropostaHelper;

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    /// <summary>
    /// Ação para devolver a proposta para análise técnica.
    /// </summary>
    public sealed class AcaoDevolverParaAnaliseTecnica : AcaoDeAnalise
    {
        /// <summary>
        /// Construtor padrão.
        /// </summary>
        /// <param name="idProposta"></param>
        /// <param name="usuario"></param>
        public AcaoDevolverParaAnaliseTecnica(int idProposta, Usuario usuario) : base(idProposta, usuario)
        {
        }

        /// <summary>
        /// Lógica de validação da ação.
        /// </summary>
        /// <returns></returns>
        protected override async Task Validacao()
        {
            ValidarUsuario();
            await ValidarProposta();
        }

        /// <summary>
        /// Validações do usuario.
        /// Lança exceção se: - o usuário não é colaborador ou analista.
        /// </summary>
        private void ValidarUsuario()
        {
            Usuario.DeveSerColaborador().DeveSerAnalistaSureg();
        }

        /// <summary>
        /// Validações da proposta.
        /// Lança exceção se: - a proposta não está em análise da sureg.
        /// - a proposta não está em checkout.
        /// - o checkout está vinculado a outro colaborador.
        /// - as validações de fluxo da proposta estiver alguma inconsistência.
        /// </summary>
        private async Task ValidarProposta()
        {
            // The user must be the one holding the checkout, so another analyst is refused even
            // when the proposal is in Sureg analysis.
            Proposta.DeveEstarEmAnaliseSureg()
                    .DeveEstarEmCheckout()
                    .DeveSerColaboradorEfetuouCheckout(Usuario.Colaborador);

            await ValidacaoDeDevolucaoPelaSureg.DevolucaoParaAnaliseTecnica(Proposta).ExecutarAsync();
        }

        /// <summary>
        /// Lógica principal da ação.
        /// </summary>
        /// <returns></returns>
        protected override async Task Acao()
        {
            // Suppress runs this block outside any ambient transaction, so the save does not join
            // a caller's transaction.
            using (var tscope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A new technical analysis version is created first, and the Sureg analysis
                // history is then linked to it.
                var analiseTecnica = AnaliseTecnicaBLL.Versionar(Proposta, Db);

                AnaliseSuregBLL.VincularHistoricos(Proposta.AnaliseSureg, analiseTecnica);

                // From edit, the plain EmEdicao status goes to AnaliseTecnica and any other edit
                // state goes to CorrecaoTecnica. From Sureg analysis it goes to
                // CorrecaoTecnicaSureg. In any other state the status is left unchanged.
                if (Proposta.EstaEmEdicao())
                {
                    Proposta.SetStatus(Proposta.Status == (int)ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.Edicao ? ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.AnaliseTecnica : ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.AnaliseTecnicaDevolvidoPeloCriador);
                }
                else if (Proposta.EstaEmAnaliseSureg())
                {
                    Proposta.SetStatus(ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.AnaliseTecnicaDevolvidoPelaSureg);
                }

                PropostaCheckoutHelper.LiberarCheckout(Proposta);

                Db.SubmitChanges();

                tscope.Complete();
            }
            // Sent after the scope closes, so no SMS goes out if SubmitChanges throws. The send is
            // outside the database save, so a failed send does not undo it.
            DependencyResolver.Current.GetService<IEnviadorDeSms>().Enviar(TipoDeMensagemSms.AprovarNaFinca, Proposta.Id);

            await Task.CompletedTask;
        }

        /// <summary>
        /// Sem e-mail de notificação.
        /// </summary>
        /// <returns></returns>
        protected override AcaoEnviarEmailDeNotificacao Notificacao() => null;
    }
}
