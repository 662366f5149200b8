/*
 * Returns a proposal under technical or Sureg analysis to editing. Validacao checks the technician
 * forwarding rules (technical stage only), then the user's role unless disabled, then
 * stage-specific analysis requirements. Acao rewrites the Sureg observation, snapshots the
 * proposal into a HistoricoProposta through Versionar, links analysis and capacity records to that
 * snapshot, and afterwards sends an SMS when the proposal was in Sureg analysis. Notificacao
 * emails the proposal's collaborator.
 */
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Mensageria.Enums;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using DraleVel.Domain.Propostas;
using DraleVel.Models;
using TelroZa.Context;
using PrivatraUtil3;
using System.Transactions;
using TelroZa.BLL.Validacoes.ValidacoesDeAnalises;

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public sealed class AcaoDevolverParaEdicao : AcaoDeAnalise
    {
        /// <summary>
        /// When false, ValidarUsuario skips the role checks, but the analysis validations still
        /// run.
        /// </summary>
        private readonly bool _validarUsuario;

        /// <summary>
        /// Two-argument calls bind to this overload rather than the one with the optional
        /// parameter, and they always enable user validation.
        /// </summary>
        public AcaoDevolverParaEdicao(int idProposta, Usuario usuario) : this(idProposta, usuario, true)
        { }

        public AcaoDevolverParaEdicao(int idProposta, Usuario usuario, bool validarUsuario = true) : base(idProposta, usuario)
        {
            _validarUsuario = validarUsuario;
        }

        protected override async Task Validacao()
        {
            if (Proposta.EstaEmAnaliseTecnica())
            {
                await new ValidacaoDeEncaminhamentoParaSuregPeloTecnico(Proposta, Usuario).ExecutarAsync();
            }
            ValidarUsuario();
            await ValidarAnalise();
        }

        private void ValidarUsuario()
        {
            if (!_validarUsuario)
            {
                return;
            }

            // In technical analysis the user must be a technician tied to this proposal. In Sureg
            // analysis the user must be a collaborator who is a Sureg analyst. Any other status is
            // rejected.
            if (Proposta.EstaEmAnaliseTecnica())
            {
                Usuario.DeveSerTecnico();
                Proposta.ETecnicoDaProposta(Usuario.TecnicoAgronomo);
            }
            else if (Proposta.EstaEmAnaliseSureg())
            {
                Usuario.DeveSerColaborador()
                       .DeveSerAnalistaSureg();
            }
            else
            {
                throw new ExpectedException("Você não pode efetuar esta operação!");
            }
        }

        private async Task ValidarAnalise()
        {
            // A proposal that reports both stages falls through to the Sureg branch.
            if (Proposta.EstaEmAnaliseTecnica() && !Proposta.EstaEmAnaliseSureg())
            {
                var analiseTecnica = Proposta.AnaliseTecnica;
                var anexosNecessarios = analiseTecnica.AnexosNecessarios();

                // Without an employer, attachments requested only for employers are removed from
                // the required list before the comparison.
                if (!analiseTecnica.Empregador)
                {
                    anexosNecessarios.RemoveAll(an => an.SolicitarQuandoEmpregador);
                }

                // Compares the attachments actually linked to the technical analysis with the
                // required list and the proposal's AnaliseTecnicaMatriculas.
                await new ValidacaoDeAnexosNecessarios(analiseTecnica.AnaliseTecnicaAnexos.Select(a => a.Anexo).ToList(), anexosNecessarios, Proposta.AnaliseTecnicaMatriculas).ExecutarAsync();

                if (analiseTecnica.Observacao.IsNullOrEmpty())
                {
                    throw new ExpectedException("Você deve preencher a observação para devolver a proposta para Gerente/Criador!");
                }
            }
            else if (Proposta.EstaEmAnaliseSureg())
            {
                await ValidacaoDeDevolucaoPelaSureg.DevolucaoParaEdicao(Proposta).ExecutarAsync();
            }
        }

        protected override async Task Acao()
        {
            // Captured before Versionar changes the status, so the later linking and SMS decisions
            // reflect the stage at entry.
            bool haveAnaliseSureg = Proposta.EstaEmAnaliseSureg();
            // Suppress runs this work outside any ambient transaction, so each SubmitChanges
            // commits on its own.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Only motives from attachments still pending or not approved are carried into the
                // observation; blank motives are dropped. A proposal with no Sureg analysis yet has
                // no observation to complete.
                if (Proposta.AnaliseSureg != null)
                {
                    var statusDoAnexo = new[] { StatusDoAnexo.Pendencia, StatusDoAnexo.Reprovado }.Cast<int>();
                    string motivos = string.Join("\n", Proposta.AnaliseSureg.AnaliseSuregAnexos.Select(q => new { q.Status, q.Motivo }).
                                                Where(q => statusDoAnexo.Contains(q.Status)).Select(q => q.Motivo).Where(q => !string.IsNullOrWhiteSpace(q)));

                    // Example: a Pendencia motive "A", a blank Reprovado motive and observation
                    // "Obs" give "A\n\nObs".
                    motivos += "\n\n" + Proposta.AnaliseSureg.Observacao;
                    Proposta.AnaliseSureg.Observacao = motivos;
                }
                // Persists the rewritten observation before Versionar inserts the history row.
                Db.SubmitChanges();
                
                var versionada = Versionar();

                // Technical analysis histories are linked only if no snapshot has been linked yet.
                if (Proposta.AnaliseTecnica != null && Proposta.AnaliseTecnica.IdHistoricoProposta == null)
                {
                    AnaliseTecnicaBLL.VincularHistoricos(Proposta.AnaliseTecnica, versionada);
                }
                    
                if (haveAnaliseSureg)
                {
                    AnaliseSuregBLL.VincularHistoricos(Proposta.AnaliseSureg, versionada);
                }
                    
                // The payment capacity gets the new snapshot id only while it has no history
                // entries of its own.
                if (Proposta.CapacidadeDePagamento != null && !Proposta.CapacidadeDePagamento.HistoricoCapacidadeDePagamentos.Any())
                {
                    Proposta.CapacidadeDePagamento.IdHistoricoProposta = versionada.Id;
                }
                    
                Db.SubmitChanges();
                scope.Complete();
            }
            if (haveAnaliseSureg)
            {
                IEnviadorDeSms enviadorDeSms = DependencyResolver.Current.GetService<IEnviadorDeSms>();
                TipoDeMensagemSms TipoSms = TipoDeMensagemSms.SuregDevolveAPropostaParaCorrecao;
                // Null observations become empty strings so the Trim and Length checks below
                // cannot throw. These assignments come after the last SubmitChanges in this
                // method.
                if (Proposta.AnaliseSureg.Observacao == null) { Proposta.AnaliseSureg.Observacao = ""; }
                if (Proposta.AnaliseSureg.ObservacaoParaOTecnico == null) { Proposta.AnaliseSureg.ObservacaoParaOTecnico = ""; }
                // The SMS type depends on which observations are filled: both or neither keep the
                // default, only the general one targets the agency, only the one for the
                // technician targets the technician.
                if (Proposta.AnaliseSureg.Observacao.Trim().Length > 0 && Proposta.AnaliseSureg.ObservacaoParaOTecnico.Length > 0) { TipoSms = TipoDeMensagemSms.SuregDevolveAPropostaParaCorrecao; }
                else if (Proposta.AnaliseSureg.Observacao.Trim().Length > 0 && Proposta.AnaliseSureg.ObservacaoParaOTecnico.Length == 0) { TipoSms = TipoDeMensagemSms.SuregDevolveAPropostaParaCorrecaoNaAgencia; }
                else if (Proposta.AnaliseSureg.Observacao.Trim().Length == 0 && Proposta.AnaliseSureg.ObservacaoParaOTecnico.Length > 0) { TipoSms = TipoDeMensagemSms.SuregDevolveAPropostaParaCorrecaoDoTecnico; }
                // If no IEnviadorDeSms is registered with the resolver, no SMS is sent.
                if (enviadorDeSms != null)
                {
                    enviadorDeSms.Enviar(TipoSms, Proposta.Id);
                }
            }
            // Keeps the method asynchronous even though all of its work is synchronous.
            await Task.CompletedTask;
        }

        private HistoricoProposta Versionar()
        {
            // Snapshots the proposal's current fields before the reset below clears or changes
            // them.
            var historicoProposta = new HistoricoProposta
            {
                DataEnviadoAnalisaTecnica = Proposta.DataEnviadoAnalisaTecnica,
                DescricaoTipoCultura = Proposta.TipoSubcultura?.Descricao ?? "",
                DescricaoTipoEmprestimo = Proposta.TipoEmprestimo.Descricao,
                IdProposta = Proposta.Id,
                JustificativaSerasa = Proposta.JustificativaSerasa,
                QuantidadeUnidadeMedida = Proposta.QuantidadeUnidadeMedida,
                TemOcorrenciaSerasa = Proposta.TemOcorrenciaSerasa,
                Valor = Proposta.Valor,
                Versao = Proposta.Versao,
                DataCriacao = Proposta.DataCriacao,
                Parecer = Proposta.Parecer,
                HistoricoPropostaAnexos = new System.Data.Linq.EntitySet<HistoricoPropostaAnexo>()
            };

            // Attachments are copied by id only.
            foreach (var anexo in Proposta.PropostaAnexos)
            {
                historicoProposta.HistoricoPropostaAnexos.Add(new HistoricoPropostaAnexo { IdAnexo = anexo.IdAnexo });
            }

            // Guarantees are copied only when there are any, each with its type description, grade
            // and grade justification.
            if (Proposta.Garantias.Any())
            {
                historicoProposta.HistoricoGarantias = Proposta.Garantias.Select(g => new HistoricoGarantia
                {
                    DescricaoTipoGarantia = g.TipoGarantia.Descricao,
                    Grau = g.Grau,
                    JustificativaGrau = g.JustificativaGrau
                }).ToEntitySet();
            }
            
            Db.HistoricoPropostas.InsertOnSubmit(historicoProposta);
            // Submitting here gives historicoProposta its Id, which the capacity link and the
            // caller's linking need.
            Db.SubmitChanges();

            // Only the payment-capacity history with the highest Versao is pointed at the new
            // snapshot.
            var cap = Proposta.HistoricoCapacidadeDePagamentos.OrderByDescending(q => q.Versao).FirstOrDefault();
            if (cap != null)
            {
                cap.IdHistoricoProposta = historicoProposta.Id;
                Db.SubmitChanges();
            }

            // These resets are persisted by the final SubmitChanges in Acao. For example, a
            // proposal at Versao 3 is snapshotted as 3 and continues as 4.
            Proposta.DataCriacao = DateTime.Now;

            // A proposal in neither analysis stage keeps its current status.
            if (Proposta.EstaEmAnaliseTecnica())
            {
                Proposta.SetStatus(StatusDaProposta.EdicaoDevolvidoPeloTecnico);
            }
            else if (Proposta.EstaEmAnaliseSureg())
            {
                Proposta.SetStatus(StatusDaProposta.EdicaoDevolvidoPelaSureg);
            }

            Proposta.Versao++;
            Proposta.DataEnviadoAnalisaTecnica = null;
            Proposta.DataEnviadoSureg = null;
            Proposta.Parecer = null;

            return historicoProposta;
        }

        protected override AcaoEnviarEmailDeNotificacao Notificacao()
        {
            // Only the proposal collaborator's user receives the email.
            return new AcaoEnviarEmailDeNotificacao(Proposta,
                $"Proposta nº {Proposta.Id} do associado {Proposta.Associado.Nome} foi devolvida para você",
                new[] { Proposta.Colaborador.Usuario });
        }
    }
}
