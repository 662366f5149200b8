/*
 * Moves a proposal from the creator to technical analysis (ASTEC). Validacao requires the creating
 * collaborator, a proposal in edit, a printed request, payment capacity and a chosen culture where
 * the loan type asks for one. Acao archives any earlier technical analysis, picks the next status
 * from the current one, clears the inactivity date, releases the checkout and saves outside any
 * ambient transaction. Notificacao builds the email list.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Mvc;
using ParceiroRural.Domain.Jobs;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Mensageria.Enums;
using ParceiroRural.Domain.Propostas.Enums;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using DraleVel.Domain.Propostas;
using TelroZa.BLL.Validacoes.ValidacoesDeAnalises;
using TelroZa.Context;

#endregion

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public sealed class AcaoEncaminharParaAnaliseTecnica : AcaoDeAnalise
    {
        public AcaoEncaminharParaAnaliseTecnica(int idProposta, Usuario usuario) : base(idProposta, usuario)
        {
        }

        protected override async Task Validacao()
        {
            ValidarUsuario();
            await ValidarProposta();
        }

        private void ValidarUsuario()
        {
            Usuario.DeveSerColaborador().DeveSerCriadorProposta();
        }

        private async Task ValidarProposta()
        {
            Proposta.DeveEstarEmEdicao();
            Proposta.ECriadorDaProposta(Usuario.Colaborador, true);
            Proposta.DeveTerImprimidoSolicitacao();
            Proposta.DeveTerCapacidadeDePagamento();
            Proposta.DevePularFaseDoTecnico();

            // Applies only when this collaborator is the creator and the loan type sets
            // SolicitarCultura. A proposal with no TipoSubcultura is then rejected.
            if (Usuario.Colaborador.ECriadorProposta() && Proposta.TipoEmprestimo.SolicitarCultura && Proposta.TipoSubcultura == null) {
                throw new ExpectedException("É necessário selecionar uma cultura para a proposta");
            }

            await new ValidacaoDeEncaminhamentoPeloCriador(Proposta).ExecutarAsync();
        }

        protected override async Task Acao()
        {
            using (var transaction = new TransactionScope(TransactionScopeOption.Suppress)) {
                // An existing technical analysis is versioned by AnaliseTecnicaBLL before the
                // proposal goes back for another round.
                if (Proposta.PossuiAnaliseTecnica()) {
                    AnaliseTecnicaBLL.Versionar(Proposta, Db);
                }

                Proposta.DataEnviadoAnalisaTecnica = DateTime.Now;

                // Status Edicao becomes AnaliseTecnica. Any other edit status becomes
                // AnaliseTecnicaDevolvidoPeloCriador. A proposal in Sureg analysis becomes
                // AnaliseTecnicaDevolvidoPelaSureg. In any other state the status is left as it
                // is.
                if (Proposta.EstaEmEdicao()) {
                    PropostaHelper.SetStatus(Proposta, Proposta.Status == (int)StatusDaProposta.Edicao ? StatusDaProposta.AnaliseTecnica : StatusDaProposta.AnaliseTecnicaDevolvidoPeloCriador);
                }
                else if (Proposta.EstaEmAnaliseSureg()) {
                    PropostaHelper.SetStatus(Proposta, StatusDaProposta.AnaliseTecnicaDevolvidoPelaSureg);
                }

                Proposta.DataDeInatividade = null;

                PropostaCheckoutHelper.LiberarCheckout(Proposta);

                Db.SubmitChanges();

                transaction.Complete();
            }

            await Task.CompletedTask;
        }

        protected override AcaoEnviarEmailDeNotificacao Notificacao()
        {
            // The recipients are the creator's user, the technician's user, and the users from
            // ListarEmailsGua and ListarEmailsGaf. Duplicates are not removed here.
            var emails = new List<Usuario> { Proposta.Colaborador.Usuario, Proposta.TecnicoAgronomo.Usuario };

            emails.AddRange(PropostaBLL.ListarEmailsGua(Db, Proposta));

            emails.AddRange(PropostaBLL.ListarEmailsGaf(Db, Proposta));

            return new AcaoEnviarEmailDeNotificacao(Proposta, $"Proposta nº {Proposta.Id} do associado {Proposta.Associado.Nome} foi encaminhada para análise da ASTEC", emails.ToArray());
        }
    }
}
