/*
 * Saves and versions a proposal's SUREG analysis and its dependent records, and builds read-only
 * views of its attachments. The public Salvar runs four steps in order on one shared data context:
 * the analysis save, the payment-capacity save, the attachment due-date update and the
 * return-reason sync. Child collections (production systems, due installments, signers, movements,
 * attachment motives, return reasons) are handled the same way: the posted items are taken off the
 * entity, saved or inserted, and stored rows whose ids were not posted are deleted. Versionar
 * copies the analysis into history and resets it for a new round, and VincularHistoricos links the
 * history rows it leaves behind.
 */
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web.Mvc;
using IronBug.Mappers;
using ParceiroRural.Domain;
using DraleVel.Domain.Pessoas;
using DraleVel.Enumeradores;
using DraleVel.Models;
using TelroZa.Components;
using TelroZa.Context;
using TelroZa.Domain.AnalisesSureg;
using TelroZa.Domain.CapacidadesDePagameto;
using PrivatraUtil3;
using PrivatraUtil3.Datas;
using PrivatraUtil3.Linq;

namespace TelroZa.BLL
{
    /// <summary>
    /// Stateless; each method either receives its data context or creates one with
    /// BancoDados.GetDataContext, and several only queue changes that the caller must submit.
    /// </summary>
    public static class AnaliseSuregBLL
    {
        /// <summary>
        /// Writes the analysis, then its production systems, installments, signers, the first
        /// resale's messages and the attachments, with partial commits between these steps.
        /// </summary>
        private static void Salvar(AnaliseSureg analiseSureg, System.Collections.Generic.IEnumerable<AnaliseSuregAnexo> analiseSuregAnexos, ParceiroRuralDataContext db = null)
        {
            // A context created here is separate from any context the caller holds, so entities
            // loaded elsewhere are not tracked by it.
            if (db == null) db = BancoDados.GetDataContext();

            Proposta proposta = PropostaBLL.Selecionar(analiseSureg.IdProposta, db);
            // Quando é uma analise nova, tem que inicializar a versão e data da criação por causa que caso que a proposta seja devolvida para correção, a analise deve ser copiada para o historico e deve comeca uma nova
            if (proposta.AnaliseSureg == null)
            {
                // First save of this round: the version starts at 1 and the creation time is now.
                analiseSureg.Versao = 1;
                analiseSureg.DataCriacao = System.DateTime.Now;
            }
            else
            {
                // On later saves the stored version and creation date are kept, so saving
                // repeatedly never advances the version; only Versionar increments it.
                analiseSureg.Versao = proposta.AnaliseSureg.Versao;
                analiseSureg.DataCriacao = proposta.AnaliseSureg.DataCriacao;
            }
            // ToList takes a snapshot and Where runs lazily over that copy, so clearing the
            // collection on the next line does not empty this sequence. Items with
            // IdSistemaDeProducao 0 were never stored and are dropped.
            IEnumerable<AnaliseSuregSistemaDeProducao> sistemasComIdAnaliseSureg =
                analiseSureg.AnaliseSuregSistemaDeProducaos.ToList()
                    // serve pare remover os que nunca foram salvos pelo BD ou seja os que são marcados como true sem ter o id do Sistema de Producao
                    .Where(q => q.IdSistemaDeProducao > 0);
            // serve para marcar para o entityFrameWork remover todos do AnaliseSuregId apenas do IdAnaliseSureg
            analiseSureg.AnaliseSuregSistemaDeProducaos.Clear();

            // Every stored system row of this analysis is deleted and committed before the posted
            // ones are reinserted. Example: stored 3 and 7, posted 3, 5 and an unsaved 0, so
            // afterwards 3 and 5 are stored.
            db.AnaliseSuregSistemaDeProducaos.DeleteAllOnSubmit(db.AnaliseSuregSistemaDeProducaos.Where(q => q.IdAnaliseSureg == proposta.Id));
            db.SubmitChanges();

            // salvando os vencimentos e assinantes
            List<ParcelaDeVencimento> parcelasVencimentosNoBanco = analiseSureg.ParcelaDeVencimentos.ToList();
            // The posted installments are kept in a list and detached before the analysis itself
            // is saved; the list is reconciled against the database below.
            analiseSureg.ParcelaDeVencimentos.Clear();

            // Signers are detached and reconciled the same way as the installments.
            List<Assinante> assinantesNoBanco = analiseSureg.Assinantes.ToList();
            analiseSureg.Assinantes.Clear();

            // salvando a analise
            analiseSureg.Save(db);
            // Each kept system is inserted as a new row linked to this analysis's proposal id.
            foreach (AnaliseSuregSistemaDeProducao analiseSistema in sistemasComIdAnaliseSureg)
            {
                analiseSistema.SetIdAnaliseSureg(analiseSureg.IdProposta);
                db.AnaliseSuregSistemaDeProducaos.InsertOnSubmit(analiseSistema);
            }
            // nunca usar o submitchanges aqui se não oo entity framework acaba removendo os sistemas e os regs tbm e nao insere ele novamente

            db.SubmitOverwrite();

            // remove apenas os que não vieram na requisição POST
            var idsParaRemover =
                db.ParcelaDeVencimentos.Where(q => q.IdAnaliseSureg == analiseSureg.IdProposta)
                    .Select(q => q.Id)
                    .ToArray()
                    .Except(parcelasVencimentosNoBanco.Select(q => q.Id))
                    .ToArray();
            // atualizando os registros já existentes
            foreach (ParcelaDeVencimento parcelaDeVencimento in parcelasVencimentosNoBanco)
            {
                // The removal ids were computed before these saves, so a posted installment can
                // never land in the delete set.
                parcelaDeVencimento.SetIdAnaliseSureg(analiseSureg.IdProposta);
                parcelaDeVencimento.Save(db);
            }

            // Deletes only the stored rows that were not posted. Example: stored 10, 11 and 12,
            // posted 10, 12 and a new one, so only 11 is deleted.
            foreach (ParcelaDeVencimento aRemover in db.ParcelaDeVencimentos.Where(q => idsParaRemover.Contains(q.Id)))
            {
                db.ParcelaDeVencimentos.DeleteOnSubmit(aRemover);
            }

            // nunca usar o submitchanges aqui se não oo entity framework acaba removendo os sistemas e os regs tbm e nao insere ele novamente
            db.SubmitOverwrite();

            // deletando os assinantes faltantes
            var idsDosAssinantesParaRemover =
                db.Assinantes.Where(q => q.IdAnaliseSureg == analiseSureg.IdProposta)
                    .Select(q => q.Id)
                    .ToArray()
                    .Except(assinantesNoBanco.Select(q => q.Id))
                    .ToArray();

            // atualizando os registros já existentes e configurando para salvar nas novas
            foreach (var assinante in assinantesNoBanco)
            {
                // Signers use the same id-difference pattern: posted ones are linked and saved,
                // stored ones missing from the post are deleted below.
                assinante.SetIdAnaliseSureg(analiseSureg.IdProposta);
                assinante.Save(db);
            }

            // removendo os assinantes
            foreach (var assinante in db.Assinantes.Where(q => idsDosAssinantesParaRemover.Contains(q.Id)))
            {
                // These deletions are only queued; they are committed by the next SubmitChanges or
                // by the final SubmitOverwrite.
                db.Assinantes.DeleteOnSubmit(assinante);
            }

            // deletando as mensagens de análise SUREG quando elas existirem

            var revenda = proposta.Revendas?.FirstOrDefault();

            // The null-conditional makes revenda null when Revendas is null or empty, so the
            // messages are deleted only when a first resale exists and has some.
            if (revenda != null && revenda.Mensagems.Any())
            {
                db.Mensagems.DeleteAllOnSubmit(revenda.Mensagems);
                db.SubmitChanges();
            }

            // salvando os anexos

            foreach (var analiseSuregAnexo in analiseSuregAnexos)
            {
                // The attachment row is found by IdAnexo alone, and the first match is updated.
                AnaliseSuregAnexo analiseSuregAnexoBanco = db.AnaliseSuregAnexos.FirstOrDefault(a => a.IdAnexo == analiseSuregAnexo.IdAnexo);

                // An attachment not yet stored is inserted as posted. Motive links are reconciled
                // only for rows that already exist.
                if (analiseSuregAnexoBanco == null)
                {
                    analiseSuregAnexo.IdAnaliseSureg = analiseSureg.IdProposta;
                    db.AnaliseSuregAnexos.InsertOnSubmit(analiseSuregAnexo);
                }
                else
                {
                    // An existing row takes the posted motive and status. Its justification is not
                    // copied here; AdicionarJustificativas sets it.
                    analiseSuregAnexoBanco.IdAnaliseSureg = analiseSureg.IdProposta;
                    analiseSuregAnexoBanco.Motivo = analiseSuregAnexo.Motivo;
                    analiseSuregAnexoBanco.Status = analiseSuregAnexo.Status;

                    // Motive-link changes are only queued and are committed by the SubmitOverwrite
                    // that follows the loop.
                    SalvarMotivosDeAnexo(db, analiseSuregAnexoBanco, analiseSuregAnexo);
                }
            }

            db.SubmitOverwrite();
        }

        /// <summary>
        /// Reconciles an attachment's motive links by IdMotivoAnexo. Example: stored {1,2} and
        /// posted {2,3} give an insert of 3 and a delete of 2.
        /// </summary>
        private static void SalvarMotivosDeAnexo(ParceiroRuralDataContext db, AnaliseSuregAnexo analiseSuregAnexoBanco, AnaliseSuregAnexo analiseSuregAnexo)
        {
            int[] idsMotivosNoBanco = analiseSuregAnexoBanco.AnaliseSuregAnexoMotivoAnexos
                .Select(q => q.IdMotivoAnexo)
                .ToArray();

            int[] idsMotivos = analiseSuregAnexo.AnaliseSuregAnexoMotivoAnexos
                .Select(q => q.IdMotivoAnexo)
                .ToArray();


            int[] idsMotivosParaAdicionar = idsMotivos.Except(idsMotivosNoBanco).ToArray();
            int[] idsMotivosParaRemover = idsMotivosNoBanco.Except(idsMotivos).ToArray();

            foreach (int idMotivos in idsMotivosParaAdicionar)
            {
                db.AnaliseSuregAnexoMotivoAnexos.InsertOnSubmit(new AnaliseSuregAnexoMotivoAnexo
                {
                    IdMotivoAnexo = idMotivos,
                    IdAnaliseSuregAnexo = analiseSuregAnexoBanco.Id
                });
            }

            foreach (int id in idsMotivosParaRemover)
            {
                // Each row to remove is looked up by motive and attachment id, and a missing row
                // is skipped. Nothing is submitted here.
                AnaliseSuregAnexoMotivoAnexo analiseAnexoMotivo = db.AnaliseSuregAnexoMotivoAnexos.FirstOrDefault(q => q.IdMotivoAnexo == id && q.IdAnaliseSuregAnexo == analiseSuregAnexoBanco.Id);

                if (analiseAnexoMotivo != null)
                {
                    db.AnaliseSuregAnexoMotivoAnexos.DeleteOnSubmit(analiseAnexoMotivo);
                }
            }
        }

        /// <summary>
        /// Entry point that saves the analysis together with its payment capacity, attachment due
        /// dates and return reasons.
        /// </summary>
        public static void Salvar(AnaliseSureg analiseSureg,
            List<AnaliseSuregAnexo> analisesSureg, List<Anexo> anexos,
            CapacidadeDePagamento capacidadeDePagamento,
            List<MotivoDeDevolucaoDaAnaliseSureg> motivosDeDevolucaoDaAnaliseSureg)
        {
            // All steps share this one context, so each step sees the entities the earlier steps
            // loaded or changed.
            var db = BancoDados.GetDataContext();

            // Suppress runs the block outside any ambient transaction, so each submit made by the
            // helpers commits on its own.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The analysis is saved first because SalvarCapacidadeDePagamento loads it with
                // First, which throws when no analysis row exists.
                Salvar(analiseSureg, analisesSureg, db);

                SalvarCapacidadeDePagamento(capacidadeDePagamento, db);

                AnexoBLL.AtualizarVencimento(anexos, db);

                // Return reasons are synced last and commit with their own SubmitChanges.
                SalvarMotivosDeDevolucaoDaAnaliseSureg(motivosDeDevolucaoDaAnaliseSureg, analiseSureg, db);

                scope.Complete();
            }
        }

        /// <summary>
        /// Diffs the stored return reasons of the analysis against the posted ones by
        /// IdMotivoDeDevolucao. Example: stored {4,6} and posted {6,8} give a delete of 4 and an
        /// insert of 8.
        /// </summary>
        private static void SalvarMotivosDeDevolucaoDaAnaliseSureg(List<MotivoDeDevolucaoDaAnaliseSureg> motivosDeDevolucaoDaAnaliseSureg,
            AnaliseSureg analiseSureg, ParceiroRuralDataContext db)
        {
            // The query stays unexecuted and is run again when the deletions are enumerated.
            var motivosNaProposta = db.MotivoDeDevolucaoDaAnaliseSuregs.Where(q => q.IdAnaliseSureg == analiseSureg.IdProposta);
            int[] idsDosMotivosNoBanco = motivosNaProposta.Select(q => q.IdMotivoDeDevolucao).ToArray();
            int[] idsMotivos = motivosDeDevolucaoDaAnaliseSureg.Select(q => q.IdMotivoDeDevolucao).ToArray();

            int[] idsARemover = idsDosMotivosNoBanco.Except(idsMotivos).ToArray();
            int[] idsAAdicionar = idsMotivos.Except(idsDosMotivosNoBanco).ToArray();

            foreach (var aRemover in motivosNaProposta.Where(q => idsARemover.Contains(q.IdMotivoDeDevolucao)))
            {
                db.MotivoDeDevolucaoDaAnaliseSuregs.DeleteOnSubmit(aRemover);
            }

            // When the posted list repeats a new id, each repeated item passes this filter and is
            // inserted.
            foreach (var aAdicionar in motivosDeDevolucaoDaAnaliseSureg.Where(q => idsAAdicionar.Contains(q.IdMotivoDeDevolucao)))
            {
                aAdicionar.IdAnaliseSureg = analiseSureg.IdProposta;
                db.MotivoDeDevolucaoDaAnaliseSuregs.InsertOnSubmit(aAdicionar);
            }

            db.SubmitChanges();
        }

        // o layout vai submeter apenas o campo capacidade pagto, não é possível alterar o estado
        private static void SalvarCapacidadeDePagamento(CapacidadeDePagamento capacidadeDePagamento, ParceiroRuralDataContext db)
        {
            // With no capacity posted, nothing is changed.
            if (capacidadeDePagamento == null) return;

            List<Movimentacao> movimentacoesNoBanco = capacidadeDePagamento.Movimentacaos.ToList();
            // The movements are detached before the lookup, so on the early return below the
            // posted movements are not saved.
            capacidadeDePagamento.Movimentacaos.Clear();

            CapacidadeDePagamento capacidadeDePagamentoBanco = db.CapacidadeDePagamentos.FirstOrDefault(q => q.IdProposta == capacidadeDePagamento.IdProposta);
            if (capacidadeDePagamentoBanco == null) return;

            AnaliseSureg analiseSureg = db.AnaliseSuregs.First(q => q.IdProposta == capacidadeDePagamento.IdProposta);
            Proposta proposta = analiseSureg.Proposta;
            

            // The capacity version is the sum of the proposal and analysis versions. Example:
            // proposal 2 and analysis 3 give 5.
            int versaoAtual = proposta.Versao + analiseSureg.Versao;

            // upa uma nova versão apenas se a versão da capacidade estiver diferente que a versão da proposta
            bool precisaDeUmNovaVersao = capacidadeDePagamentoBanco.Versao != versaoAtual;

            // With the stored version at 4 and versaoAtual at 5, the stored values are first
            // archived as a history row.
            if (precisaDeUmNovaVersao)
            {
                // gerando o historico
                HistoricoCapacidadeDePagamento historicoCapacidadeDePagamento = CapacidadeDePagamentoHelper.GerarHistorico(capacidadeDePagamentoBanco);
                db.HistoricoCapacidadeDePagamentos.InsertOnSubmit(historicoCapacidadeDePagamento);
                // The history is committed before the mapping, so it holds the stored values
                // rather than the posted ones.
                db.SubmitChanges();
            }

            // valores calculados pelo JS nao sao postados por que o unique do JS codifica os valores antes de submeter, e voltando os valores para o banco quando na edição, quando o controller devolve a rota e nao a capacidade de pagamento outro calculo do JS ocorre e altera o sinal dos valores
            capacidadeDePagamento.Map().To(capacidadeDePagamentoBanco);

            // The version fields are set after the mapping, so posted values cannot overwrite
            // them.
            if (precisaDeUmNovaVersao)
            {
                // vinculando o historico recém criado com a nova capacidade de pagamento
                capacidadeDePagamentoBanco.IdAnaliseSureg = analiseSureg.IdProposta;
                // Storing both parts lets a later save rebuild versaoAtual and compare it with
                // Versao.
                capacidadeDePagamentoBanco.VersaoDaProposta = proposta.Versao;
                capacidadeDePagamentoBanco.VersaoDaSureg = analiseSureg.Versao;
                capacidadeDePagamentoBanco.Versao = versaoAtual;
            }

            // The verifier is resolved from the container, and the factory picks it from the
            // already updated entity, so Possui reflects the posted values.
            FabricaDeVerificadorDeCapacidadeDePagamento fabricaDeVerificadorDeCapacidadeDePagamento = ParceiroRural.Domain.AppInjection.Resolve<FabricaDeVerificadorDeCapacidadeDePagamento>();
            VerificadorDeCapacidadeDePagamentoBase verificadorDeCapacidadeDePagamentoBase = fabricaDeVerificadorDeCapacidadeDePagamento.Criar(capacidadeDePagamentoBanco);

            bool possuiCapacidade = verificadorDeCapacidadeDePagamentoBase.Verificar();
            capacidadeDePagamentoBanco.Possui = possuiCapacidade;

            CapacidadeDePagamentoHelper.PreencherHtml(capacidadeDePagamentoBanco, verificadorDeCapacidadeDePagamentoBase);

            // The movements are keyed by the proposal id, which doubles as the capacity id. The
            // removal set is computed before the posted movements are saved.
            int[] idsMovimentacao = db.Movimentacaos.Where(q => q.IdCapacidadeDePagamento == capacidadeDePagamento.IdProposta).Select(q => q.Id).ToArray();
            int[] idsNovos = movimentacoesNoBanco.Select(q => q.Id).ToArray();
            var idsParaRemover = idsMovimentacao.Except(idsNovos).ToArray();

            foreach (Movimentacao movimentacao in movimentacoesNoBanco)
            {
                movimentacao.SetIdCapacidadeDePagamento(capacidadeDePagamento.IdProposta);
                movimentacao.Save(db);
            }

            foreach (Movimentacao aRemover in db.Movimentacaos.Where(q => idsParaRemover.Contains(q.Id)))
            {
                db.Movimentacaos.DeleteOnSubmit(aRemover);
            }

            // The analysis date is refreshed on every save that gets this far, whether or not the
            // version changed.
            capacidadeDePagamentoBanco.DataDeAnaliseNaSureg = System.DateTime.Now;

            db.SubmitOverwrite();
        }

        /// <summary>
        /// Copies the current round into a new history row, deletes attachment analyses whose
        /// attachment has left the proposal, and resets the analysis for the next round.
        /// </summary>
        internal static HistoricoAnaliseSureg Versionar(AnaliseSureg analiseSureg, ParceiroRuralDataContext db)
        {
            HistoricoAnaliseSureg historicoAnaliseSureg = new HistoricoAnaliseSureg
            {
                IdAnaliseSureg = analiseSureg.IdProposta,
                DataCriacao = analiseSureg.DataCriacao,
                IdHistoricoProposta = analiseSureg.IdHistoricoProposta,
                IdHistoricoAnaliseTecnica = analiseSureg.IdHistoricoAnaliseTecnica,
                Versao = analiseSureg.Versao,
                Observacao = analiseSureg.Observacao ?? string.Empty,
                ObservacaoParaOTecnico = analiseSureg.ObservacaoParaOTecnico ?? string.Empty,
                NomeColaborador = analiseSureg.Colaborador.Usuario.Nome ?? string.Empty,
                DataEnviadoParaRegularizacaoDeAnexo = analiseSureg.DataEnviadoParaRegularizacaoDeAnexo,
                DataDevolvidoDaRegularizacaoDeAnexo = analiseSureg.DataDevolvidoDaRegularizacaoDeAnexo
            };
            // Null texts become empty strings in the attachment snapshot; status and attachment id
            // are copied unchanged.
            historicoAnaliseSureg.HistoricoAnaliseSuregAnexos.AddRange(analiseSureg.AnaliseSuregAnexos.Select(a => new HistoricoAnaliseSuregAnexo
            {
                IdAnexo = a.IdAnexo,
                Motivo = a.Motivo ?? string.Empty,
                Justificativa = a.Justificativa ?? string.Empty,
                Status = a.Status
            }));

            // Attachment analyses whose IdAnexo is no longer among the proposal's attachments are
            // removed. Their motive links are queued for deletion first, together with the rows.
            IEnumerable<int> idsAnexosSureg = analiseSureg.Proposta.Anexos().Select(c => c.Id);

            List<AnaliseSuregAnexo> anexosSuregQueNaoPertecemMais = analiseSureg.AnaliseSuregAnexos.Where(a => !idsAnexosSureg.Contains(a.IdAnexo)).ToList();
            if (anexosSuregQueNaoPertecemMais.Any())
            {
                if (anexosSuregQueNaoPertecemMais.Any(q => q.AnaliseSuregAnexoMotivoAnexos.Any()))
                {
                    db.AnaliseSuregAnexoMotivoAnexos.DeleteAllOnSubmit(anexosSuregQueNaoPertecemMais.SelectMany(q => q.AnaliseSuregAnexoMotivoAnexos));
                }

                db.AnaliseSuregAnexos.DeleteAllOnSubmit(anexosSuregQueNaoPertecemMais);
            }

            db.HistoricoAnaliseSuregs.InsertOnSubmit(historicoAnaliseSureg);

            // Takes the newest payment-capacity history by Versao, reloading the analysis through
            // the context.
            HistoricoCapacidadeDePagamento historicoCapacidadeDePagamento = db.AnaliseSuregs.FirstOrDefault(q => q.IdProposta == analiseSureg.IdProposta)?
                .HistoricoCapacidadeDePagamentos.OrderByDescending(q => q.Versao).FirstOrDefault();

            if (historicoCapacidadeDePagamento != null)
            {
                // The first submit stores the new history row so its Id is available; the second
                // commits the link to it. Without a capacity history, nothing is submitted in this
                // method.
                db.SubmitChanges();
                historicoCapacidadeDePagamento.IdHistoricoAnaliseSureg = historicoAnaliseSureg.Id;
                db.SubmitChanges();
            }

            // The reset is not submitted here; it takes effect when the caller submits the
            // context. Example: version 2 becomes 3, with a new creation time and no history links
            // or observations.
            analiseSureg.Versao++;
            analiseSureg.DataCriacao = System.DateTime.Now;
            analiseSureg.IdHistoricoProposta = null;
            analiseSureg.IdHistoricoAnaliseTecnica = null;
            analiseSureg.Observacao = null;
            analiseSureg.ObservacaoParaOTecnico = null;

            return historicoAnaliseSureg;
        }

        /// <summary>
        /// Points the analysis at the proposal history, and also every history row that has neither
        /// link yet. Nothing is submitted here.
        /// </summary>
        internal static void VincularHistoricos(AnaliseSureg analiseSureg, HistoricoProposta historicoProposta)
        {
            analiseSureg.IdHistoricoProposta = historicoProposta.Id;

            analiseSureg.HistoricoAnaliseSuregs
                .Where(h => !h.IdHistoricoProposta.HasValue && !h.IdHistoricoAnaliseTecnica.HasValue)
                .ToList()
                .ForEach(h => { h.IdHistoricoProposta = historicoProposta.Id; });
        }

        /// <summary>
        /// Same as the overload above, but links the technical-analysis history instead.
        /// </summary>
        internal static void VincularHistoricos(AnaliseSureg analiseSureg, HistoricoAnaliseTecnica historicoAnaliseTecnica)
        {
            analiseSureg.IdHistoricoAnaliseTecnica = historicoAnaliseTecnica.Id;

            analiseSureg.HistoricoAnaliseSuregs
                .Where(h => !h.IdHistoricoProposta.HasValue && !h.IdHistoricoAnaliseTecnica.HasValue)
                .ToList()
                .ForEach(h => { h.IdHistoricoAnaliseTecnica = historicoAnaliseTecnica.Id; });
        }

        /// <summary>
        /// Returns an empty list when the proposal has no analysis.
        /// </summary>
        public static List<AnaliseSuregAnexo> ListarAnexosReprovadosEDevolvidos(int id, Usuario usuario, out Proposta proposta)
        {
            ParceiroRuralDataContext db = BancoDados.GetDataContext();
            proposta = PropostaBLL.DeveExistirProposta(id, db);

            if (!proposta.PossuiAnaliseSureg()) return new List<AnaliseSuregAnexo>();

            List<LocalUsoAnexo> locaisDeUsoPeriitidos = new List<LocalUsoAnexo>();

            // The proposal's own collaborator sees proposal and guarantee attachments, and a
            // technician sees technical-analysis ones. Any other user gets an empty list because
            // no usage place is allowed.
            if (usuario.Id == proposta.IdColaborador)
            {
                locaisDeUsoPeriitidos.Add(LocalUsoAnexo.Proposta);
                locaisDeUsoPeriitidos.Add(LocalUsoAnexo.Garantia);
            }
            else if (usuario.ETecnico())
            {
                locaisDeUsoPeriitidos.Add(LocalUsoAnexo.AnaliseTecnica);
            }

            // Only attachments marked Reprovado or Devolvido whose required-attachment usage place
            // is allowed are returned.
            return proposta.AnaliseSureg.AnaliseSuregAnexos.Where(a => locaisDeUsoPeriitidos.Select(l => (int)l).Contains(a.Anexo.AnexoNecessario.LocalUso) && (a.Status == (int)StatusAnexo.Reprovado || a.Status == (int)StatusAnexo.Devolvido)).ToList();
        }

        /// <summary>
        /// Justifications are keyed by IdAnexo; entries with no matching attachment analysis are
        /// ignored.
        /// </summary>
        internal static void AdicionarJustificativas(Proposta proposta, Dictionary<int, string> justificativasPorAnexo, ParceiroRuralDataContext db)
        {
            if (proposta.AnaliseSureg == null) return;

            List<AnaliseSuregAnexo> analisesSuregAnexos = proposta.AnaliseSureg.AnaliseSuregAnexos.Where(a => justificativasPorAnexo.ContainsKey(a.IdAnexo)).ToList();
            // Without any match, nothing is submitted.
            if (!analisesSuregAnexos.Any()) return;

            analisesSuregAnexos.ForEach(a => { a.Justificativa = justificativasPorAnexo[a.IdAnexo]; });
            db.SubmitChanges();
        }

        /// <summary>
        /// Records today's date, with no time part, as the insurance contract date. A proposal
        /// without an analysis is left unchanged.
        /// </summary>
        public static void SeguroContratado(int id)
        {
            var db = BancoDados.GetDataContext();
            var proposta = PropostaBLL.DeveExistirProposta(id, db);

            if (proposta.AnaliseSureg == null) return;

            var analiseSureg = proposta.AnaliseSureg;
            analiseSureg.DataDeContratacaoDoSeguro = System.DateTime.Today;

            analiseSureg.Save(db);
        }

        /// <summary>
        /// Groups the proposal's attachments by usage place and, inside each place, by required
        /// attachment.
        /// </summary>
        public static List<LocalDeUsoAgrupado> AgruparAnexosPorLocalDeUso(Proposta proposta)
        {
            List<Anexo> anexos = proposta.Anexos().ToList();

            // The three fixed groups always come first in the result, in the order guarantee,
            // combined, then proposal. Each other usage place gets a group of its own.
            LocalDeUsoAgrupado local1 = new LocalDeUsoAgrupado
            {
                LocalDeUso = 1,
                Nome = LocalUsoAnexo.Garantia.Description()
            };
            LocalDeUsoAgrupado local999 = new LocalDeUsoAgrupado
            {
                LocalDeUso = 999,
                Nome = "Proposta/Garantia"
            };
            LocalDeUsoAgrupado local3 = new LocalDeUsoAgrupado
            {
                LocalDeUso = 2,
                Nome = LocalUsoAnexo.Proposta.Description()
            };

            List<LocalDeUsoAgrupado> locaisAgrupadosNormais = new List<LocalDeUsoAgrupado>();

            foreach (Anexo anexo in anexos)
            {
                LocalDeUsoAgrupado local;

                // Caso os anexos sejam de GARANTIA e MATRICULA na mesma proposta
                bool isGarantia = anexo.AnexosDaMatricula.Any(q => q.Matricula.Garantias.Any(g => g.IdProposta == proposta.Id));
                bool isMatricula = anexo.AnexosDaMatricula.Any(q => q.Matricula.AnaliseTecnicaMatriculas.Any(g => g.IdAnaliseTecnica == proposta.Id));
                if (isGarantia && isMatricula)
                {
                    AdicionarAnexoAgrupado(local999, anexo);
                }
                // caso é de matricula apenas
                else if (isMatricula)
                {
                    AdicionarAnexoAgrupado(local3, anexo);
                }
                // caso é de garantia apenas
                else if (isGarantia)
                {
                    AdicionarAnexoAgrupado(local1, anexo);
                }
                // é um anexo da proposta normal lógica antiga
                else
                {
                    // A plain attachment whose usage place matches a fixed group goes there, and
                    // continue skips the generic grouping below.
                    switch (anexo.AnexoNecessario.LocalUso)
                    {
                        case (int)LocalUsoAnexo.Garantia: AdicionarAnexoAgrupado(local1, anexo); continue;
                        case (int)LocalUsoAnexo.Proposta: AdicionarAnexoAgrupado(local3, anexo); continue;
                    }

                    local = locaisAgrupadosNormais.FirstOrDefault(q => q.LocalDeUso == anexo.AnexoNecessario.LocalUso);

                    if (local == null)
                    {
                        local = new LocalDeUsoAgrupado
                        {
                            Nome = ((LocalUsoAnexo)anexo.AnexoNecessario.LocalUso).Description(),
                            LocalDeUso = anexo.AnexoNecessario.LocalUso
                        };
                    }

                    AdicionarAnexoAgrupado(local, anexo);

                    // This Add also runs when the group was found, so the list can hold the same
                    // group more than once; the Union below keeps each group once under the type's
                    // equality.
                    locaisAgrupadosNormais.Add(local);
                }
            }

            // Groups with no attachments are dropped, and the remaining groups are sorted by
            // LocalDeUso after the fixed ones.
            var locais =
                new LocalDeUsoAgrupado[] { local1, local999, local3 }
                    .Union(locaisAgrupadosNormais.OrderBy(q => q.LocalDeUso))
                    .Where(q => q.AnexosAgrupados.Any(a => a.Anexos.Any())).ToList();

            foreach (LocalDeUsoAgrupado local in locais)
            {
                // Within each place, the required attachments follow their Ordem.
                local.AnexosAgrupados = local.AnexosAgrupados.OrderBy(q => q.AnexoNecessario.Ordem).ToList();
            }

            return locais;
        }

        /// <summary>
        /// Finds the entry for the attachment's required attachment in the place, creating it on
        /// first use. Example: two attachments of required attachment 5 share one entry that holds
        /// both.
        /// </summary>
        private static void AdicionarAnexoAgrupado(LocalDeUsoAgrupado local, Anexo anexo)
        {
            AnexoNecessarioAgrupado anexoNecessarioAgrupado = local.AnexosAgrupados.FirstOrDefault(q => q.AnexoNecessario.Id == anexo.IdAnexoNecessario);

            if (anexoNecessarioAgrupado == null)
            {
                anexoNecessarioAgrupado = new AnexoNecessarioAgrupado
                {
                    AnexoNecessario = anexo.AnexoNecessario
                };
                local.AnexosAgrupados.Add(anexoNecessarioAgrupado);
            }

            anexoNecessarioAgrupado.Anexos.Add(anexo);
        }
    }
}
