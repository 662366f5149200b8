/*
 * Sends a proposal to Sureg analysis, from either the creator's edit stage or technical analysis.
 * Validacao runs the checks for whichever stage applies. Acao checks the technical analysis
 * attachments and matrículas, then versions any earlier Sureg analysis, sets the status and dates
 * in one transaction, and after commit sends an SMS and refreshes the associado's economic group.
 * Only the proposal's collaborator is emailed.
 */
#region

using System;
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
using DraleVel.Domain.Propostas;
using TelroZa.BLL.Validacoes.ValidacoesDeAnalises;
using TelroZa.Context;
using TelroZa.Context.Interfaces;

#endregion

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public sealed class AcaoEncaminharParaSureg : AcaoDeAnalise
    {
        public AcaoEncaminharParaSureg(int idProposta, Usuario usuario) : base(idProposta, usuario)
        {
        }

        protected override async Task Validacao()
        {
            // These are two separate ifs, not an else chain. Each block runs whenever its own
            // state check returns true.
            if (Proposta.EstaEmEdicao()) {
                // Applies only to loan types with JurosLivre. For example, Juros 1.2 against
                // JurosMinimo 1.5 is rejected.
                if (Proposta.TipoEmprestimo.JurosLivre && Proposta.Juros < Proposta.TipoEmprestimo.JurosMinimo) {
                    throw new ExpectedException("O juros aplicado para essa proposta está abaixo do permitido!");
                }

                Proposta.DeveTerCapacidadeDePagamento();
                await new ValidacaoDeEncaminhamentoParaSuregPeloCriador(Proposta, Usuario).ExecutarAsync();
                Validar(Proposta.PropostaAnexos);
            }

            if (Proposta.EstaEmAnaliseTecnica(false)) {
                await new ValidacaoDeEncaminhamentoParaSuregPeloTecnico(Proposta, Usuario).ExecutarAsync();
                Validar(Proposta.AnaliseTecnica.AnaliseTecnicaAnexos);
            }
        }

        private void Validar(System.Collections.Generic.IEnumerable<IAssociacaoAnexo> anexos)
        {
            var fluxoNovo = Proposta.FluxoNovo;

            // Keeps attachments whose required type is active and not deleted. In the old flow, a
            // type also needs FluxoAntigo. It then takes their Sureg analysis entries for this
            // proposal (IdAnaliseSureg equals Proposta.Id) and fails if any entry in status 5 or 3
            // has a blank Justificativa.
            if (anexos.Where(q => q.Anexo.AnexoNecessario.Ativo && !q.Anexo.AnexoNecessario.Excluido && (fluxoNovo || q.Anexo.AnexoNecessario.FluxoAntigo))
                      .SelectMany(a => a.Anexo.AnaliseSuregAnexos)
                      .Where(a => a.IdAnaliseSureg == Proposta.Id)
                      .Any(a => (a.Status == 5 || a.Status == 3) && string.IsNullOrWhiteSpace(a.Justificativa))) {
                throw new ExpectedException("Existem anexos que foram devolvidos pela Célula Analista, reveja seus anexos!");
            }

            Proposta.DeveTerCapacidadeDePagamento();
        }

        protected override async Task Acao()
        {
            var analiseTecnica = Proposta.AnaliseTecnica;

            // These checks run inside Acao, before any data is written, whenever a technical
            // analysis exists, whatever the current status.
            if (analiseTecnica != null) {
                try {
                    var anexosNecessarios = analiseTecnica.AnexosNecessarios();

                    // When the analysis is not marked Empregador, attachments requested only for
                    // employers are dropped from the required list.
                    if (!analiseTecnica.Empregador)
                        anexosNecessarios.RemoveAll(an => an.SolicitarQuandoEmpregador);

                    await new ValidacaoDeAnexosNecessarios(analiseTecnica.AnaliseTecnicaAnexos.Select(a => a.Anexo).ToList(), anexosNecessarios, null).ExecutarAsync();
                }
                catch (ExpectedException ex) {
                    // The failure is thrown again with a lead message, joined to the original text
                    // by an HTML line break, so both are shown.
                    throw new ExpectedException("Essa proposta precisa ser encaminhada para a análise da ASTEC para corrigir os anexos antes de ser encaminhada para a análise da sede<br/>" + ex.Message);
                }

                if (!Proposta.AnaliseTecnicaMatriculas.Any()) {
                    throw new ExpectedException("Essa proposta precisa ser encaminhada para a análise da ASTEC para adicionar pelo menos uma matrícula antes de ser encaminhada para a análise da sede!");
                }
            }

            // The default scope (Required) makes the Sureg versioning and the status changes
            // commit together or not at all.
            using (var transaction = new TransactionScope()) {
                if (Proposta.PossuiAnaliseSureg()) {
                    AnaliseSuregBLL.Versionar(Proposta.AnaliseSureg, Db);
                }

                if (Proposta.EstaEmEdicao()) {
                    Proposta.DataEnviadoSureg = DateTime.Now;
                    var statusCorrecao = new[] { (int)StatusDaProposta.Edicao, (int)StatusDaProposta.EdicaoDevolvidoPeloTecnico };
                    // For example, status Edicao with no Sureg analysis yet goes to AnaliseSureg.
                    // A proposal that already has a Sureg analysis goes to
                    // AnaliseSuregDevolvidaPeloCriador.
                    PropostaHelper.SetStatus(Proposta, statusCorrecao.Contains(Proposta.Status) && Proposta.AnaliseSureg == null ? StatusDaProposta.AnaliseSureg : StatusDaProposta.AnaliseSuregDevolvidaPeloCriador);
                }
                else if (Proposta.EstaEmAnaliseTecnica(false)) {
                    var statusAguardandoAnaliseTecnica = new[] { (int)StatusDaProposta.AnaliseTecnica, (int)StatusDaProposta.AnaliseTecnicaDevolvidoPeloCriador };
                    analiseTecnica.DataEnviadoSureg = DateTime.Now;
                    // AnaliseTecnica or AnaliseTecnicaDevolvidoPeloCriador goes to AnaliseSureg.
                    // Any other technical status goes to AnaliseSuregDevolvidoPeloTecnico.
                    PropostaHelper.SetStatus(Proposta, statusAguardandoAnaliseTecnica.Contains(Proposta.Status) ? StatusDaProposta.AnaliseSureg : StatusDaProposta.AnaliseSuregDevolvidoPeloTecnico);
                }

                Proposta.DataDeInatividade = null;

                Db.SubmitChanges();
                transaction.Complete();
            }

            // The SMS and the job run only after the transaction is committed. An error in either
            // one leaves the new status saved.
            DependencyResolver.Current.GetService<IEnviadorDeSms>().Enviar(TipoDeMensagemSms.CriadorAoEnviarAPropostaParaSureg, Proposta.Id);

            await DependencyResolver.Current.GetService<IJobAtualizarGrupoEconomico>().AtualizarAsync(Proposta.Associado.Documento);
        }

        protected override AcaoEnviarEmailDeNotificacao Notificacao()
        {
            return new AcaoEnviarEmailDeNotificacao(Proposta, $"Proposta nº {Proposta.Id} do associado {Proposta.Associado.Nome} foi encaminhada para célula analista/sede", Proposta.Colaborador.Usuario);
        }
    }
}
