/*
 * Business rules for credit proposals: creating and editing them, stamping and merging attachments
 * into a kit, and moving a proposal through its analysis, digitação, kit and checkout stages. Save
 * runs the validation first, then copies the edited fields onto the stored row, then writes
 * pre-approval, payment capacity, guarantors and the links to resale, simplified renewal or
 * shopkeeper pre-proposals. Stage methods check the user's role and the proposal's state with
 * chained guards before changing status, and then send e-mail or SMS. Several steps share one
 * ParceiroRuralDataContext, so changes queued by one helper are committed by a later submit on
 * that same context.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Mvc;
using iTextSharp.text.pdf;
using ParceiroRural.Domain;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.DeclaracoesDeDadosDoCusteio;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Mensageria.Enums;
using ParceiroRural.Domain.Propostas.Enums;
using TelroZa.BLL.Validacoes.ValidacoesDeAnalises;
using TelroZa.Components;
using TelroZa.Domain.CapacidadesDePagameto;
using TelroZa.Helpers;
using DraleVel.Domain;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Digitacao;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using DraleVel.Domain.Propostas;
using DraleVel.Enumeradores;
using TelroZa.Context;
using TelroZa.Relatorios;
using PrivatraUtil3;
using PrivatraUtil3.Linq;

namespace TelroZa.BLL
{
    /// <summary>
    /// Stateless rules for proposals; every method opens its own data context or uses the one
    /// passed in.
    /// </summary>
    public static class PropostaBLL
    {
        /// <summary>
        /// Creating a proposal needs a user who is a colaborador and who may create proposals; each
        /// guard in the chain throws on failure.
        /// </summary>
        public static void ValidarCriacaoProposta(Usuario usuario)
        {
            usuario
                .DeveSerColaborador()
                .DeveSerCriadorProposta();
        }
        
        /// <summary>
        /// Checks a proposal that is about to be saved, fills in its defaults, and returns the
        /// stored row in propostaBanco, or null when the proposal is new.
        /// </summary>
        private static void ValidarCriacaoProposta(Usuario usuario, Proposta proposta, ParceiroRuralDataContext db, out Proposta propostaBanco)
        {
            ValidarCriacaoProposta(usuario);

            // The attendance unit always comes from the associado, so any unit the client sent is
            // overwritten.
            var associado = AssociadoBLL.Selecionar(proposta.IdAssociado, db);
            proposta.IdUnidadeAtendimento = associado.IdUnidadeAtendimento;

            // A new proposal starts at version 1 in Edicao status and belongs to the current user.
            // No stored row exists yet, so propostaBanco is null.
            if (proposta.ENova())
            {
                proposta.DataCriacao = DateTime.Now;
                proposta.Versao = 1;
                proposta.SetStatus(StatusDaProposta.Edicao);
                proposta.IdColaborador = usuario.Id;
                propostaBanco = null;
            }
            else
            {
                // An existing proposal can only be saved by its creator and only while it is in
                // edit. The guards run on the stored row, not on the posted one.
                propostaBanco = Selecionar(proposta.Id, db);
                propostaBanco.ECriadorDaProposta(usuario.Colaborador, true);
                propostaBanco.DeveEstarEmEdicao();

                // Once the proposal has an analysis code, all the value checks below are skipped.
                // Salvar then also skips copying the edited fields.
                if (propostaBanco.CodigoNoAnalise != null)
                    return;
            }

            #region Validações

            // All returns true on an empty collection, so a user with no attendance units at all
            // is also rejected here.
            if (usuario.UsuarioUnidadeAtendimentos.All(u => u.IdUnidadeAtendimento != associado.IdUnidadeAtendimento))
                throw new ExpectedException("Você não pode criar proposta para associados da agência " + associado.UnidadeAtendimento.Nome);

            // The check compares against exact zero.
            if (proposta.Valor == decimal.Zero)
                throw new ExpectedException("A proposta deve ter um valor maior que zero!");

            // A quantity is required only when a subculture is chosen.
            if (proposta.QuantidadeUnidadeMedida == decimal.Zero && proposta.IdTipoSubcultura != null)
                throw new ExpectedException("A proposta deve ter uma quantidade de medida maior que zero!");

            if (proposta.IdTipoSubcultura != null)
            {
                // The ceiling is the subculture's unit value times the quantity, rounded to cents.
                // For example, 1,234.50 × 3 = 3,703.50, so a proposal value of 3,800 is rejected.
                var valorMaximo = Math.Round((TipoSubculturaBLL.Selecionar(proposta.IdTipoSubcultura.Value, db).Valor * proposta.QuantidadeUnidadeMedida), 2);
                if (proposta.Valor > valorMaximo)
                    throw new ExpectedException(string.Format("Valor proposto ultrapassa o máximo permitido {0:c}", valorMaximo));
            }

            // A Serasa occurrence requires a justification. The justification text is checked only
            // when the flag is set.
            if (proposta.TemOcorrenciaSerasa && PrivatraUtil3.StringHelper.IsNullOrEmpty(proposta.JustificativaSerasa))
                throw new ExpectedException("É obrigatório a justificativa se o associado possuir ocorrências no Serasa!");

            #endregion
        }

        /// <summary>
        /// Public save entry point. It opens a context, saves the proposal, and then either
        /// notifies the creator (new proposal) or attaches files and justifications (existing
        /// proposal).
        /// </summary>
        public static async Task Salvar(
            Proposta proposta, 
            List<Anexo> anexos, 
            Usuario usuario, 
            Dictionary<int, string> justificativasPorAnexo, 
            CapacidadeDePagamento capacidadeDePagamento, 
            PreAprovado preAprovado, 
            int idRevenda, 
            int idRenovacaoSimplificada, 
            int idPrePropostaDoLojista)
        {
            var db = BancoDados.GetDataContext();
            Proposta propostaBanco;

            // The inner Salvar returns true only for a new proposal. In that case the creator gets
            // the first-save SMS and the method returns without adding attachments or
            // justifications.
            if (Salvar(proposta, usuario, capacidadeDePagamento, preAprovado, idRevenda, idRenovacaoSimplificada, idPrePropostaDoLojista, db, out propostaBanco))
            {
                DependencyResolver.Current.GetService<IEnviadorDeSms>().Enviar(TipoDeMensagemSms.CriadorAoSalvarAPropostaPelaPrimeiraVez, proposta.Id);
                return;
            }

            // Attachments and justifications are attached to the stored row, which is the tracked
            // entity. The final SubmitChanges commits the justifications queued on the same
            // context.
            await AdicionarAnexos(propostaBanco, anexos, db);
            AnaliseSuregBLL.AdicionarJustificativas(propostaBanco, justificativasPorAnexo, db);

            db.SubmitChanges();
        }

        /// <summary>
        /// Validates and persists the proposal and its related records on the given context.
        /// Returns true when a new row was inserted.
        /// </summary>
        private static bool Salvar(
            Proposta proposta, 
            Usuario usuario, 
            CapacidadeDePagamento capacidadeDePagamento, 
            PreAprovado preAprovado, 
            int idRevenda, 
            int idRenovacaoSimplificada, 
            int idPrePropostaDoLojista, 
            ParceiroRuralDataContext db, 
            out Proposta propostaBanco)
        {
            // Validation must run first: it sets IdUnidadeAtendimento and the defaults, and it
            // loads propostaBanco.
            ValidarCriacaoProposta(usuario, proposta, db, out propostaBanco);

            // The guarantors are set aside and the collection is cleared, so the proposal is saved
            // without them. The copy is used later only to update Patrimonio and BacenTotal on
            // guarantors that are already stored.
            var avalistas = proposta.Avalistas.ToList();
            proposta.Avalistas.Clear();

            if (propostaBanco == null)
            {
                // A new proposal gets the insumos flag from the stored associado and loan type
                // before the insert.
                proposta.UtilizouInsumosMelririo = AssociadoUtilizouInsumosMelririo(
                    AssociadoBLL.Selecionar(proposta.IdAssociado, db),
                    TipoEmprestimoBLL.Selecionar(proposta.IdTipoEmprestimo, db));

                db.Save(proposta);
            }
            else if (propostaBanco.CodigoNoAnalise == null)
            {
                // Associado and agronomist can still be changed only until a technical analysis
                // exists.
                if (!propostaBanco.PossuiAnaliseTecnica())
                {
                    propostaBanco.IdAssociado = proposta.IdAssociado;
                    propostaBanco.IdTecnicoAgronomo = proposta.IdTecnicoAgronomo;
                }

                propostaBanco.IdTipoEmprestimo = proposta.IdTipoEmprestimo;
                propostaBanco.Valor = proposta.Valor;
                propostaBanco.Parecer = proposta.Parecer;
                propostaBanco.IdTipoSubcultura = proposta.IdTipoSubcultura;
                propostaBanco.QuantidadeUnidadeMedida = proposta.QuantidadeUnidadeMedida;
                propostaBanco.TemOcorrenciaSerasa = proposta.TemOcorrenciaSerasa;
                // The Serasa justification is kept only while the occurrence flag is set and is
                // cleared otherwise.
                propostaBanco.JustificativaSerasa = proposta.TemOcorrenciaSerasa ? proposta.JustificativaSerasa : null;
                // The flag is recomputed from the stored row's navigation properties, not from the
                // posted proposal.
                propostaBanco.UtilizouInsumosMelririo = AssociadoUtilizouInsumosMelririo(
                    propostaBanco.Associado,
                    propostaBanco.TipoEmprestimo);
                propostaBanco.PularFaseDoTecnico = proposta.PularFaseDoTecnico;
                propostaBanco.PorcentagemDaAstec = proposta.PorcentagemDaAstec;
                propostaBanco.Juros = proposta.Juros;
                propostaBanco.Periodo = proposta.Periodo;
                propostaBanco.SeguroTranquilidadeFinanceira = proposta.SeguroTranquilidadeFinanceira;
                propostaBanco.VerifcouPreAprovado = proposta.VerifcouPreAprovado;
                propostaBanco.TemProtec = proposta.TemProtec;
                propostaBanco.TemSeguroOuProagro = proposta.TemSeguroOuProagro;
                propostaBanco.NumeroDeParcelasDaOperacao = proposta.NumeroDeParcelasDaOperacao;

                // The four soil and crop fields are copied only while IdTipoDeSolo is still empty.
                // After that, later saves leave all four unchanged.
                if (propostaBanco.IdTipoDeSolo == null)
                {
                    propostaBanco.IdTipoDeSolo = proposta.IdTipoDeSolo;
                    propostaBanco.IdTipoDeAdDoSolo = proposta.IdTipoDeAdDoSolo;
                    propostaBanco.IdTipoDeCultivar = proposta.IdTipoDeCultivar;
                    propostaBanco.IdTipoDeManejo = proposta.IdTipoDeManejo;
                }

                db.SubmitKeepChanges();
            }

            // Null-conditional calls: a missing pre-approval or capacity skips SetIdProposta. The
            // Salvar helpers still run and handle null themselves. proposta.Id is used here, so on
            // edits the posted proposal must carry the stored id.
            preAprovado?.SetIdProposta(proposta.Id);
            SalvarPreAprovado(preAprovado, db);

            capacidadeDePagamento?.SetIdProposta(proposta.Id);
            SalvarCapacidadeDePagamento(capacidadeDePagamento, proposta.Id, db);

            // The capacity deletion queued by SalvarCapacidadeDePagamento when capacity is null is
            // committed by the submit inside this call, because both use the same context.
            SalvarCapacidadeDePagamentoDosAvalistas(avalistas, db);
            
            // Each link runs only for an id greater than zero. First throws
            // InvalidOperationException when no row has that id.
            if (idRevenda > 0)
            {
                var revenda = db.Revendas.First(q => q.Id == idRevenda);
                revenda.IdProposta = proposta.Id;
                db.SubmitKeepChanges();
            }

            if (idPrePropostaDoLojista > 0)
            {
                var prePropostaDoLojista = db.PrePropostaDoLojistas.First(q => q.Id == idPrePropostaDoLojista);
                prePropostaDoLojista.IdProposta = proposta.Id;
                // Unlike the two sibling links, this one commits with SubmitChanges.
                db.SubmitChanges();
            }

            if (idRenovacaoSimplificada > 0)
            {
                var renovacaoSimplificada = db.RenovacaoSimplificadas.First(q => q.Id == idRenovacaoSimplificada);
                renovacaoSimplificada.IdProposta = proposta.Id;
                db.SubmitKeepChanges();
            }
            
            // The result tells the public Salvar which post-save path to take.
            return propostaBanco == null;
        }

        /// <summary>
        /// Null means there is no pre-approval to store.
        /// </summary>
        private static void SalvarPreAprovado(PreAprovado preAprovado, ParceiroRuralDataContext db)
        {
            if (preAprovado == null)
                return;

            db.Save(preAprovado);
        }

        /// <summary>
        /// Copies only Patrimonio and BacenTotal onto guarantors already in the database. Ids with
        /// no stored row are ignored. If no context is passed, a new one is opened and committed
        /// here.
        /// </summary>
        public static void SalvarCapacidadeDePagamentoDosAvalistas(List<Avalista> avalistas, ParceiroRuralDataContext db = null)
        {
            db = db ?? BancoDados.GetDataContext();

            foreach (var avalista in avalistas)
            {
                var banco = db.Avalistas.FirstOrDefault(q => q.Id == avalista.Id);
                if (banco != null)
                {
                    banco.Patrimonio = avalista.Patrimonio;
                    banco.BacenTotal = avalista.BacenTotal;
                }
            }

            db.SubmitKeepChanges();
        }

        /// <summary>
        /// Replaces the proposal's payment-capacity record, keeps a history copy when the version
        /// changed, recomputes Possui and Html, and syncs its movements.
        /// </summary>
        private static void SalvarCapacidadeDePagamento(CapacidadeDePagamento capacidadeDePagamento, int idProposta, ParceiroRuralDataContext db)
        {
            // A null capacity means it was removed: any stored record for the proposal is queued
            // for deletion. The delete is committed by a later submit on the same context.
            if (capacidadeDePagamento == null)
            {
                var banco = db.CapacidadeDePagamentos.FirstOrDefault(q => q.IdProposta == idProposta);
                if (banco != null)
                    db.CapacidadeDePagamentos.DeleteOnSubmit(banco);
                return;
            }

            var proposta = db.Propostas.Find(idProposta);
            // Movements are set aside and cleared so the capacity is saved without them; they are
            // synced by id further down. Html is emptied here because it is regenerated from the
            // verifier after the save.
            var movimentacoes = capacidadeDePagamento.Movimentacaos.ToList();
            capacidadeDePagamento.Movimentacaos.Clear();
            capacidadeDePagamento.Html = "";

            // The combined version is the proposal version plus the SUREG analysis version, or
            // plus 0 without one. Example: proposal 3 and SUREG 2 gives 5.
            var versaoProposta = proposta.Versao + (proposta.AnaliseSureg?.Versao ?? 0);
            // With no stored capacity, or none with history yet, the record starts at version 1.
            // Otherwise, if the stored version differs from the combined version, the stored
            // record is archived as history before it is overwritten.
            if (proposta.CapacidadeDePagamento == null || !proposta.CapacidadeDePagamento.HistoricoCapacidadeDePagamentos.Any())
            {
                capacidadeDePagamento.Versao = 1;
                capacidadeDePagamento.VersaoDaProposta = 1;
            }
            else if (versaoProposta != proposta.CapacidadeDePagamento.Versao)
            {
                db.Save(TelroZa.Domain.CapacidadesDePagameto.CapacidadeDePagamentoHelper.GerarHistorico(proposta.CapacidadeDePagamento));
            }

            db.Save(capacidadeDePagamento);

            var fabrica = AppInjection.Resolve<FabricaDeVerificadorDeCapacidadeDePagamento>();
            // The capacity is re-read from the context by proposal id, so the verifier and the
            // HTML work on the tracked row.
            var banco2 = db.CapacidadeDePagamentos.First(q => q.IdProposta == capacidadeDePagamento.IdProposta);
            var verificador = fabrica.Criar(banco2);
            var possui = verificador.Verificar();

            banco2.Possui = possui;
            TelroZa.Domain.CapacidadesDePagameto.CapacidadeDePagamentoHelper.PreencherHtml(banco2, verificador);

            // The version fields are realigned only when they differ. Continuing the example:
            // Versao 1 becomes 5, VersaoDaProposta becomes 3 and VersaoDaSureg becomes 2.
            if (versaoProposta != banco2.Versao)
            {
                banco2.VersaoDaProposta = proposta.Versao;
                banco2.VersaoDaSureg = proposta.AnaliseSureg?.Versao ?? 0;
                banco2.Versao = versaoProposta;
            }

            // Movements are stored with IdCapacidadeDePagamento equal to the proposal id;
            // SetIdCapacidadeDePagamento below also uses IdProposta.
            var idsExistentes = db.Movimentacaos.Where(q => q.IdCapacidadeDePagamento == capacidadeDePagamento.IdProposta).Select(q => q.Id).ToArray();
            // Stored ids missing from the incoming list are deleted. Example: stored 10, 11, 12
            // and incoming 11 plus a new item give 10 and 12 removed.
            var idsParaRemover = idsExistentes.Except(movimentacoes.Select(q => q.Id)).ToArray();

            // Only items with Id 0 are inserted. Incoming items that already have an id are
            // neither inserted nor updated here.
            foreach (var movimentacao in movimentacoes.Where(q => q.Id == 0))
            {
                movimentacao.SetIdCapacidadeDePagamento(capacidadeDePagamento.IdProposta);
                db.Save(movimentacao);
            }

            var movimentacoesParaExcluir = db.Movimentacaos
                .Where(q => idsParaRemover.Contains(q.Id));

            foreach (var movimentacao in movimentacoesParaExcluir)
                db.Movimentacaos.DeleteOnSubmit(movimentacao);

            db.SubmitKeepChanges();
        }

        /// <summary>
        /// True only when the associado's document used insumos and the loan type needs payment
        /// authorisation for insumos.
        /// </summary>
        private static bool AssociadoUtilizouInsumosMelririo(Associado associado, TipoEmprestimo tipoEmprestimo)
        {
            return AssociadoBLL.UtilizouInsumosMelririo(associado.Documento) && tipoEmprestimo.NecessitaAutorizacaoPagamentoInsumos;
        }

        /// <summary>
        /// Links new attachments to the proposal and uploads their files. An empty list changes
        /// nothing, so existing attachments are not pruned either.
        /// </summary>
        private static async Task AdicionarAnexos(Proposta proposta, List<Anexo> anexos, ParceiroRuralDataContext db)
        {
            if (!anexos.Any())
                return;

            // The required-attachment ids of the incoming files, with null ids skipped, decide
            // which existing proposal attachments are removed first.
            PropostaAnexoBLL.ExcluirPropostaAnexosInvalidos(proposta, db, anexos.Where(q => q.IdAnexoNecessario != null).Select(a => a.IdAnexoNecessario.Value).ToArray());
            foreach (var anexo in anexos)
            {
                // Each attachment is tied to the proposal's associado before it is linked.
                anexo.IdAssociado = proposta.IdAssociado;
                proposta.PropostaAnexos.Add(new PropostaAnexo { Anexo = anexo });
            }

            // The rows are committed before the file upload starts.
            db.SubmitKeepChanges();

            await ArquivoDeReferenciaHelper.UploadAsync(anexos.Select(q => q.Arquivo));
        }

        /// <summary>
        /// Marks the registration as updated by the digitação cell and moves the proposal on to
        /// operation registration. The user must be the cell's responsible and must hold the
        /// checkout.
        /// </summary>
        public static async Task<string> CadastroAtualizado(int id, Usuario usuario)
        {
            usuario.DeveSerColaborador().DeveSerResponsavelCelulaDigitacao();

            var db = BancoDados.GetDataContext();
            // Guard chain: the proposal must exist, be in digitação analysis and be checked out,
            // by this user.
            var proposta = ((Proposta)DeveExistirProposta(id, db).DeveEstarEmAnaliseCelulaDigitacao()).DeveEstarEmCheckout().DeveSerColaboradorEfetuouCheckout(usuario.Colaborador);

            // Suppress keeps the work inside this block out of any ambient transaction. Complete
            // marks the scope as done.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The first time, an analysis record is created for the current user so there is
                // something to attach files and dates to.
                if (proposta.AnaliseCelulaDigitacao == null)
                {
                    proposta.AnaliseCelulaDigitacao = new AnaliseCelulaDigitacao { IdColaborador = usuario.Id };
                    AnaliseCelulaDigitacaoBLL.Salvar(proposta.AnaliseCelulaDigitacao, db);
                }

                // The required-attachment check runs before the checkout is released and before
                // the dates are written.
                await new ValidacaoDeAnexosNecessarios(
                    proposta.AnaliseCelulaDigitacao.AnaliseCelulaDigitacaoAnexos.Select(a => a.Anexo).ToList(),
                    AnaliseCelulaDigitacaoBLL.AnexosNecessarios()).ExecutarAsync();

                proposta.LiberarCheckout();
                proposta.AnaliseCelulaDigitacao.IdColaboradorAtualizouCadastro = usuario.Id;
                proposta.AnaliseCelulaDigitacao.DataCadastroAtualizado = DateTime.Now;
                db.SubmitChanges();
                scope.Complete();
            }
            // Runs after the scope, on the same context: it reloads the proposal, sets the
            // waiting-for-operation status, releases the checkout again and sends e-mail.
            EncaminarParaCelulaDigitacaoCadastrarOperacao(id, db);
		    
            return "A proposta esta aguardando cadastro da operação";
        }

        /// <summary>
        /// Releases the kit: stamps who released it and when, moves the status, frees the checkout
        /// and notifies.
        /// </summary>
        public static async Task LiberarKit(int idProposta, Usuario usuario)
        {
            var db = BancoDados.GetDataContext();

            var proposta = await ValidarPropostaParaLiberarKit(db, idProposta, usuario);
            proposta.Kit.DataKitLiberado = DateTime.Now;
            proposta.Kit.IdColaboradorLiberou = usuario.Id;

            // AguardandoLiberacaoDoKit moves to KitLiberado. Any other status is set to
            // AguardandoLiberacaoDoKit.
            proposta.SetStatus(proposta.Status == (int)StatusDaProposta.AguardandoLiberacaoDoKit ? StatusDaProposta.KitLiberado : StatusDaProposta.AguardandoLiberacaoDoKit);
            proposta.LiberarCheckout();
            db.SubmitChanges();

            // E-mail failures are swallowed, so the status change stays committed. The SMS call
            // after it is not wrapped.
            try
            {
                DependencyResolver.Current.GetService<IEnviadorDeEmail>().LiberacaoDoKit(idProposta);
            }
            catch { }
            DependencyResolver.Current.GetService<IEnviadorDeSms>().Enviar(TipoDeMensagemSms.SuregAoLiberarOKit, proposta.Id);
        }

        /// <summary>
        /// Checks the formalisation role, the kit-waiting state and the required kit attachments,
        /// then returns the loaded proposal.
        /// </summary>
        private static async Task<Proposta> ValidarPropostaParaLiberarKit(ParceiroRuralDataContext db, int idProposta, Usuario usuario)
        {
            usuario.DeveSerColaborador().DeveSerResponsavelCelulaFormalizacao();
            var proposta = DeveExistirProposta(idProposta, db);
            proposta.EstaAguardandoLiberacaoDoKit(true);
            var anexos = proposta.Kit.KitAnexos.Select(a => a.Anexo).ToList();

            await new ValidacaoDeAnexosNecessarios(anexos, KitBLL.AnexosNecessarios(proposta)).ExecutarAsync();
		
            // At least one kit attachment must be a PDF, because only PDFs are merged into the
            // kit.
            if (!anexos.Any(a => a.EPdf()))
                throw new ExpectedException("É obrigatório o envio de ao menos um anexo PDF para gerar o kit.");
            return proposta;
        }

        /// <summary>
        /// Frees a checked-out proposal. Administrators skip the profile checks and the
        /// checked-out-by-this-user check.
        /// </summary>
        public static void Checkin(int id, Usuario usuario)
        {
            usuario.DeveSerColaborador();

            var db = BancoDados.GetDataContext();
            var proposta = DeveExistirProposta(id, db).DeveEstarEmCheckout();

            if (!usuario.Colaborador.Administrador)
            {
                ConfrontaStatusDaPropostaComPerfilDoColaborador(usuario, proposta);
                if (proposta.EstaEmAnaliseSureg())
                    usuario.Colaborador.DeveSerAnalistaSureg();

                proposta.DeveSerColaboradorEfetuouCheckout(usuario.Colaborador);
            }

            // Clearing the date, the navigation property and the id together returns the proposal
            // to checked-in.
            proposta.DataCheckout = null;
            proposta.ColaboradorCheckout = null;
            proposta.IdColaboradorCheckout = null;

            db.SubmitChanges();
        }

        /// <summary>
        /// Loads the proposal on a new context and delegates the checkout to the internal overload.
        /// </summary>
        public static void Checkout(int id, Usuario usuario)
        {
            var db = BancoDados.GetDataContext();
            var proposta = DeveExistirProposta(id, db);
            Checkout(proposta, usuario, db);
        }

        /// <summary>
        /// Locks a checked-in proposal to the user after checking that the user's profile matches
        /// the proposal's stage. The commit uses SubmitOverwrite.
        /// </summary>
        internal static void Checkout(Proposta proposta, Usuario usuario, ParceiroRuralDataContext db)
        {
            usuario.DeveSerColaborador();
            proposta.DeveEstarEmCheckin();
            ConfrontaStatusDaPropostaComPerfilDoColaborador(usuario, proposta);

            proposta.DataCheckout = DateTime.Now;
            proposta.IdColaboradorCheckout = usuario.Id;

            db.SubmitOverwrite();
        }

        /// <summary>
        /// Users of the administrative and financial managers in the proposal's unit, leaving out
        /// those whose Email equals string.Empty.
        /// </summary>
        internal static IEnumerable<Usuario> ListarEmailsGaf(ParceiroRuralDataContext db, Proposta proposta)
        {
            return ColaboradorBLL.ListarGerentesAdministrativosEFinanceiro(db, proposta.IdUnidadeAtendimento)
                .Select(c => c.Usuario)
                .Where(c => c.Email != string.Empty);
        }

        /// <summary>
        /// Users of the attendance-unit managers in the proposal's unit, with the same e-mail
        /// filter.
        /// </summary>
        internal static IEnumerable<Usuario> ListarEmailsGua(ParceiroRuralDataContext db, Proposta proposta)
        {
            return ColaboradorBLL.ListarGerentesDeUnidadesDeAtendimento(db, proposta.IdUnidadeAtendimento)
                .Select(c => c.Usuario)
                .Where(c => c.Email != string.Empty);
        }

        /// <summary>
        /// Returns null when no proposal has the id. Without a context, a new one is opened.
        /// </summary>
        public static Proposta Selecionar(int id, ParceiroRuralDataContext db = null)
        {
            db = db ?? BancoDados.GetDataContext();
            return db.Propostas.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>
        /// Sets the waiting-for-operation-registration status and its date, frees the checkout,
        /// commits, then e-mails the digitação cell.
        /// </summary>
        private static void EncaminarParaCelulaDigitacaoCadastrarOperacao(int id, ParceiroRuralDataContext db)
        {
            var proposta = DeveExistirProposta(id, db);
            proposta.SetStatus(StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao);
            proposta.DataEnviadoCelulaDigitacaoOperacaoCadastrada = DateTime.Now;
            proposta.LiberarCheckout();
            db.SubmitChanges();

            DependencyResolver.Current.GetService<IEnviadorDeEmail>().EncaminarParaCelulaDigitacaoCadastrarOperacao(id);
        }

        /// <summary>
        /// Picks the role check from the proposal's stage: SUREG analysis, digitação analysis or
        /// kit waiting. Other stages need no role here.
        /// </summary>
        private static void ConfrontaStatusDaPropostaComPerfilDoColaborador(Usuario usuario, Proposta proposta)
        {
            if (proposta.EstaEmAnaliseSureg())
            {
                usuario.Colaborador.DeveSerAnalistaSureg();
            }
            else if (proposta.EstaEmAnaliseCelulaDigitacao())
            {
                usuario.Colaborador.DeveSerResponsavelCelulaDigitacao();
            }
            else if (proposta.EstaAguardandoLiberacaoDoKit(false))
            {
                usuario.Colaborador.DeveSerResponsavelCelulaFormalizacao();
            }
        }

        /// <summary>
        /// Builds the toolbar buttons allowed for this user and proposal, in display order. Each
        /// Menu names a controller action with the proposal id.
        /// </summary>
        public static List<Menu> ItensMenu(Proposta proposta, Usuario usuario)
        {
            var botoes = new List<Menu>();

            // Users who are not colaboradores only see the return-to-edit and forward-to-SUREG
            // buttons, because those two checks take the user and not usuario.Colaborador.
            var podeEditar = usuario.EColaborador();
            if (podeEditar)
            {
                // Return-to-head-office is offered only while editing a proposal that came from a
                // shopkeeper pre-proposal.
                if (proposta.EstaEmEdicao() && proposta.PrePropostaDoLojistas.Any())
                {
                    botoes.Add(new Menu()
                    {
                        AjaxMethod = true,
                        RecarregarPagina = true,
                        MensagemConfirmacao = "Deseja realmente devolver esta proposta?",
                        Action = string.Format("DevolverParaMatriz/{0}", proposta.Id),
                        Controller = "PrePropostaDoLojista",
                        Descricao = "Devolver para matriz",
                        NomeArquivo = "~/Content/Imagens/Icons/32/matriz.png",
                        StyleCss = "button button-action",
                        Title = "Devolver para matriz"
                    });
                }

                if (proposta.PodeImprimir(usuario.Colaborador))
                {
                    botoes.Add(new Menu
                    {
                        Action = string.Format("ImprimirSolicitacao/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Imprimir a proposta",
                        NomeArquivo = "~/Content/Imagens/Icons/32/imprimir.png",
                        StyleCss = "button button-action",
                        Title = "Imprimir"
                    });
                }

                if (proposta.PodeEncaminharParaAnaliseTecnica(usuario.Colaborador))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja encaminhar esta proposta para análise da ASTEC?\nOBS: Salve sua proposta primeiro, caso tenha editado alguma informação.",
                        Action = string.Format("_EncaminhaAreaTecnica/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Encaminhar a proposta para análise da ASTEC",
                        NomeArquivo = "~/Content/Imagens/Icons/32/enc_tecnico.png",
                        StyleCss = "button button-action",
                        Title = "Encaminhar a proposta para análise da ASTEC"
                    });
                }
            }

            if (proposta.PodeDevolverParaEdicao(usuario))
            {
                botoes.Add(new Menu()
                {
                    AjaxMethod = true,
                    MensagemConfirmacao = "Deseja devolver esta proposta para Gerente/Criador?\nOBS: Salve sua análise primeiro, caso tenha editado alguma informação.",
                    Action = string.Format("_DevolverEdicao/{0}", proposta.Id),
                    Controller = "Proposta",
                    Descricao = "Devolver a proposta para Gerente/Criador",
                    NomeArquivo = "~/Content/Imagens/Icons/32/dev_edicao.png",
                    StyleCss = "button button-action",
                    Title = "Devolver a proposta para Gerente/Criador"
                });
            }

            if (proposta.PodeEncaminharParaSureg(usuario))
            {
                botoes.Add(new Menu()
                {
                    AjaxMethod = true,
                    MensagemConfirmacao = "Deseja encaminhar a proposta para análise da Célula Analista?\nOBS: Salve sua análise primeiro, caso tenha editado alguma informação.",
                    Action = string.Format("_EncaminhaSureg/{0}", proposta.Id),
                    Controller = "Proposta",
                    Descricao = "Encaminhar a proposta para análise da Célula Analista",
                    NomeArquivo = "~/Content/Imagens/Icons/32/enc_sureg.png",
                    StyleCss = "button button-action",
                    Title = "Encaminhar a proposta para análise da Célula Analista"
                });
            }

            if (podeEditar)
            {
                if (proposta.PodeExcluir(usuario.Colaborador))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja excluir esta proposta?",
                        Action = string.Format("_Delete/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Excluir a proposta do sistema",
                        NomeArquivo = "~/Content/Imagens/Icons/32/trash.png",
                        StyleCss = "button button-action",
                        Title = "Excluir"
                    });
                }

                if (proposta.PodeEncaminharParaAlcadaCoordendor(usuario.Colaborador))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja encaminhar esta proposta para a alçada coordenador?",
                        Action = string.Format("_EncaminharAlcadaCoordenador/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Encaminhar a proposta para a alçada coordenador",
                        NomeArquivo = "~/Content/Imagens/Icons/32/enc_coordenador.png",
                        StyleCss = "button button-action",
                        Title = "Encaminhar a proposta para a alçada coordenador"
                    });
                }

                // Approval rights give three buttons: registration update, approve, and print
                // opinion. The print button is left out for pre-approved proposals.
                if (proposta.PodeAprovar(usuario.Colaborador))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja encaminhar a proposta para atualização de cadastro?",
                        Action = string.Format("_EncaminharAtualizacaoDeCadastro/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Encaminhar a proposta para atualização de cadastro",
                        NomeArquivo = "~/Content/Imagens/Icons/32/avalista.png",
                        StyleCss = "button button-action",
                        Title = "Encaminhar a proposta para atualização de cadastro"
                    });

                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja aprovar a proposta e encaminhá-la para cadastramento da operação?",
                        Action = string.Format("_Aprovar/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Aprovar a proposta e encaminhá-la para cadastramento da operação",
                        NomeArquivo = "~/Content/Imagens/Icons/32/enc_digitacao.png",
                        StyleCss = "button button-action",
                        Title = "Aprovar"
                    });

                    if (!proposta.EPreAprovado())
                    {
                        botoes.Add(new Menu()
                        {
                            Action = string.Format("ParecerImpresso/{0}", proposta.Id),
                            Controller = "Proposta",
                            Descricao = "Imprimir parecer",
                            NomeArquivo = "~/Content/Imagens/Icons/32/imprimir.png",
                            StyleCss = "button button-action",
                            Title = "Imprimir parecer"
                        });
                    }
                }

                if (proposta.PodeEncaminharParaAguardandoRegularizacao(usuario.Colaborador))
                {
                    botoes.Add(new Menu()
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja encaminhar esta proposta para aguardando regularização?",
                        Action = string.Format("AjaxAguardandoRegularizacao/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Encaminhar a proposta para aguardando regularização",
                        NomeArquivo = "~/Content/Imagens/Icons/32/enc_regularizacao.png",
                        StyleCss = "button button-action",
                        Title = "Encaminhar a proposta para aguardando regularização"
                    });
                }

                if (proposta.PodeDevolverParaAnaliseSureg(usuario.Colaborador))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja devolver esta proposta para a análise da Célula Analista?",
                        Action = string.Format("_DevolverSureg/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Devolver a proposta para a análise da Célula Analista",
                        NomeArquivo = "~/Content/Imagens/Icons/32/dev_sureg.png",
                        StyleCss = "button button-action",
                        Title = "Devolver a proposta para a análise da Célula Analista"
                    });
                }

                if (usuario.Colaborador.PodeConcluirAtualizacaoDeCadastro(proposta))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja marcar o cadastro atualizado e encaminhar a proposta cadastramento da operação?",
                        Action = string.Format("_CadastroAtualizado/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Marcar cadastro atualizado e encaminhar a proposta cadastramento da operação",
                        NomeArquivo = "~/Content/Imagens/Icons/32/enc_integracao.png",
                        StyleCss = "button button-action",
                        Title = "Cadastro Atualizado"
                    });
                }

                if (usuario.Colaborador.PodeConcluirCadastroDaOperacao(proposta))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja marcar a operação cadastrada e encaminhar a proposta para a aprovação de crédito?",
                        Action = string.Format("_OperacaoCadastrada/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Marcar operação cadastrada e encaminhar a proposta para a aprovação de crédito",
                        NomeArquivo = "~/Content/Imagens/Icons/32/enc_aprovacao_cred.png",
                        StyleCss = "button button-action",
                        Title = "Operação Cadastrada"
                    });
                }

                // Credit approval is also offered to anyone who may finish operation registration.
                if (usuario.Colaborador.PodeConcluirAprovacaoDeCredito(proposta) || usuario.Colaborador.PodeConcluirCadastroDaOperacao(proposta))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja aprovar o crédito e encaminhar a proposta para a Célula de Formalização?",
                        Action = string.Format("_CreditoAprovado/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Aprovar o crédito e encaminhar a proposta para a Célula de Formalização",
                        NomeArquivo = "~/Content/Imagens/Icons/32/enc_kit.png",
                        StyleCss = "button button-action",
                        Title = "Crédito Aprovado"
                    });
                }

                if (proposta.PodeCancelar(usuario.Colaborador))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja cancelar esta proposta?",
                        Action = string.Format("_Cancelar/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Cancelar a proposta",
                        NomeArquivo = "~/Content/Imagens/minus.png",
                        StyleCss = "button button-action",
                        Title = "Cancelar"
                    });
                }

                if (proposta.PodeLiberarKit(usuario.Colaborador))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja bloquear e liberar o kit?",
                        Action = string.Format("_LiberarKit/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Bloquear e liberar Kit",
                        NomeArquivo = "~/Content/Imagens/Icons/32/allow_kit.png",
                        StyleCss = "button button-action",
                        Title = "Bloquear e liberar Kit"
                    });
                }

                if (proposta.PodeConcluirKitAdicional(usuario.Colaborador, true))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja concluir o kit?",
                        Action = string.Format("_ConcluirKit/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Concluir Kit",
                        NomeArquivo = "~/Content/Imagens/Icons/32/allow_kit.png",
                        StyleCss = "button button-action",
                        Title = "Concluir Kit"
                    });
                }

                if (proposta.PodeFinalizarKit(usuario.Colaborador))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja finalizar o kit?",
                        Action = string.Format("_FinalizarKit/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Finalizar Kit",
                        NomeArquivo = "~/Content/Imagens/Icons/32/block_kit.png",
                        StyleCss = "button button-action",
                        Title = "Finalizar Kit"
                    });
                }

                // Checkout and checkin are offered by the proposal's own rules for this
                // colaborador.
                if (proposta.PodeEfetuarCheckout(usuario.Colaborador))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        RecarregarPagina = true,
                        MensagemConfirmacao = "Deseja bloquear esta proposta para que apenas você faça a análise?",
                        Action = string.Format("_Checkout/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Bloquear a proposta para que apenas você faça a análise",
                        NomeArquivo = "~/Content/Imagens/Icons/32/lock.png",
                        StyleCss = "button button-action",
                        Title = "Checkout da proposta"
                    });
                }

                if (proposta.PodeEfetuarCheckin(usuario.Colaborador))
                {
                    botoes.Add(new Menu
                    {
                        AjaxMethod = true,
                        MensagemConfirmacao = "Deseja liberar a proposta para que outros analistas façam a análise?\nOBS: Isso irá cancelar toda sua análise.",
                        Action = string.Format("_Checkin/{0}", proposta.Id),
                        Controller = "Proposta",
                        Descricao = "Liberar a proposta para que outros analistas façam a análise",
                        NomeArquivo = "~/Content/Imagens/Icons/32/unlock.png",
                        StyleCss = "button button-action",
                        Title = "Checkin da proposta"
                    });
                }
            }

            return botoes;
        }

        /// <summary>
        /// Thin wrapper that casts the result of the context's DeveExistir. Without a context, a
        /// new one is opened.
        /// </summary>
        [Obsolete("Use ParceiroRuralDataContext.Propostas.DeveExistir")]
        public static Proposta DeveExistirProposta(int id, ParceiroRuralDataContext db = null)
        {
            db = db ?? BancoDados.GetDataContext();
            return (Proposta)db.Propostas.DeveExistir(id);
        }

        /// <summary>
        /// Stamps the proposal code into the in-memory bytes of those PDF attachments whose
        /// required type asks for it. Nothing is saved here, so the caller must persist the changed
        /// binaries.
        /// </summary>
        public static async Task AdicionarCodigoDaPropostaNosAnexos(int idProposta, List<Anexo> anexos)
        {
            anexos = anexos.Where(a => a.EPdf()).ToList();
            if (!anexos.Any())
                return;

            var db = BancoDados.GetDataContext();
            // Keeps only the required-attachment ids that appear on the PDFs and have
            // AdicionarCodigoPropostaQuandoPdf set.
            var idsAnexoNecessarios = db.AnexoNecessarios
                .Where(a => anexos.Select(an => an.IdAnexoNecessario).Contains(a.Id) && a.AdicionarCodigoPropostaQuandoPdf)
                .Select(a => a.Id)
                .ToList();

            // Attachments with no required type are dropped here.
            anexos = anexos.Where(a => a.IdAnexoNecessario != null && idsAnexoNecessarios.Contains(a.IdAnexoNecessario.Value))
                .ToList();

            foreach (var anexo in anexos)
            {
                // Each file is handled on its own. A failure to load or stamp one file is
                // swallowed and leaves that file unchanged.
                try
                {
                    await anexo.Arquivo.CarregarAsync();
                    var binario = anexo.Arquivo.Binario.ToArray();

                    PdfHelper.AdicionarCodigoDaProposta(ref binario, idProposta);

                    anexo.Arquivo.Binario = binario;
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds the kit PDF: collects attachments, keeps valid PDFs meant for the kit, stamps the
        /// proposal code, appends the generated declarations, merges everything and records the
        /// print.
        /// </summary>
        public static async Task<byte[]> GerarKit(int idProposta, Usuario usuario)
        {
            var db = BancoDados.GetDataContext();

            usuario.DeveSerColaborador();

            // The proposal is loaded through its own context; db here is only used to write
            // load-failure logs.
            var proposta = DeveExistirProposta(idProposta);
            // The kit can be generated only when it is released, concluded or finalised, in the
            // digital dossier phase, or in the BNDES pre-formalistic flow.
            if (!proposta.EstaComKitLiberado(false) && !proposta.EstaComKitConcluido(false) && !proposta.EstaComKitFinalizado(false) && !proposta.EstaNaFaseDeDossieDigital() && !proposta.FluxoPreFormalisticaBndes())
                throw new ExpectedException("O kit dessa proposta não está liberado!");

            var anexos = proposta.Kit.KitAnexos.Select(a => a.Anexo);
            // A reopened kit uses only its own attachments. Otherwise the proposal's attachments
            // and any digitação analysis attachments are merged in, with Union dropping items
            // equal under Anexo's equality.
            if (!proposta.Kit.Reaberto())
            {
                anexos = anexos.Union(proposta.Anexos());

                if (proposta.AnaliseCelulaDigitacao != null && proposta.AnaliseCelulaDigitacao.AnaliseCelulaDigitacaoAnexos.Any())
                    anexos = anexos.Union(proposta.AnaliseCelulaDigitacao.AnaliseCelulaDigitacaoAnexos.Select(a => a.Anexo));
            }
            anexos = TratarAnexosSubstitutos(anexos.ToList());

            var paginasDosKits = new List<byte[]>();
            foreach (var anexo in anexos)
            {
                // Attachments not meant for the kit, non-PDFs and those without a file are skipped
                // without notice.
                if (!anexo.AnexoNecessario.DeveSerAnexadoAoKit || !anexo.EPdf())
                    continue;

                if (anexo.Arquivo == null)
                    continue;

                await anexo.Arquivo.CarregarAsync();
                // A file whose bytes could not be loaded is logged and committed at once, and the
                // kit is built without it.
                if (anexo.Arquivo.Binario == null)
                {
                    db.Logs.InsertOnSubmit(new Log
                    {
                        Acao = $"Não foi possível carregar o anexo {anexo.NomeArquivo} com código {anexo.Id}",
                        Data = DateTime.Now
                    });
                    db.SubmitChanges();
                    continue;
                }

                // Stamping works on a copy, so the loaded binary is left as it was.
                var copia = anexo.Arquivo.Binario.ToArray();
                try
                {
                    // Attachments that fail PDF validation are left out of the kit without notice.
                    PdfHelper.ValidarPdf(copia);
                }
                catch
                {
                    continue;
                }

                // If stamping fails, the copy is added without the code.
                if (anexo.AnexoNecessario.AdicionarCodigoPropostaQuandoPdf)
                {
                    try
                    {
                        PdfHelper.AdicionarCodigoDaProposta(ref copia, proposta.Id);
                    }
                    catch { }
                }

                paginasDosKits.Add(copia);
            }


            // The declarations report is added only to a kit that is not reopened, and it is
            // always stamped; a failure there is not caught.
            if (!proposta.Kit.Reaberto())
            {
                //Relatorio declarações para ser concatenadas ao kit
                var relatorioPropostaDeclaracoes = new RelatorioPropostaDeclaracoes(idProposta).GetBytes();
                PdfHelper.AdicionarCodigoDaProposta(ref relatorioPropostaDeclaracoes, proposta.Id);
                paginasDosKits.Add(relatorioPropostaDeclaracoes);
            }

            // The three generated documents are appended on every run, in this order, after the
            // attachments.
            var declaracaoDeAmbiental = DependencyResolver.Current.GetService<IGeradorDeDeclaracaoDeResponsabilidadeAmbiental>().Gerar(proposta.Id);
            paginasDosKits.Add(declaracaoDeAmbiental);

            var declaracaoDeCusteio = DependencyResolver.Current.GetService<IGeradorDeDeclaracaoDeDadosDoCusteio>().Gerar(proposta.Id);
            paginasDosKits.Add(declaracaoDeCusteio);

            var cedulaDoProdutorRural = DependencyResolver.Current.GetService<IGeradorDeRelatorioDaCedulaDoProdutorRural>().Gerar(proposta.Id);
            paginasDosKits.Add(cedulaDoProdutorRural);

            // Null or empty results are dropped before merging. If nothing is left, an error is
            // raised.
            paginasDosKits = paginasDosKits.Where(q => q != null && q.Any()).ToList();
            if (!paginasDosKits.Any())
                throw new ExpectedException("Não existem arquivos para serem gerados!");

            // Pages are merged in list order.
            var bytes = PdfHelper.Combinar(paginasDosKits.ToArray());

            // The kit is marked as printed only after the merge has succeeded.
            KitBLL.Impresso(proposta.Id, usuario);

            return bytes;
        }

        /// <summary>
        /// Drops any attachment whose required type has a substitute that also appears in the list,
        /// then removes duplicates. Example: if an attachment's type names substitute 7 and another
        /// attachment has IdAnexoNecessario 7, the first one is dropped.
        /// </summary>
        private static List<Anexo> TratarAnexosSubstitutos(List<Anexo> anexos)
        {
            var novaLista = new List<Anexo>();
            foreach (var anexo in anexos)
            {
                var idAnexoNecessarioSubstituto = anexo.AnexoNecessario.IdAnexoNecessarioSubstituto;
                if (idAnexoNecessarioSubstituto != null)
                {
                    var idsAnexoNecessarios = anexos.Select(a => a.IdAnexoNecessario).ToList();
                    if (idsAnexoNecessarios.Any(id => id == idAnexoNecessarioSubstituto))
                        continue;
                }

                novaLista.Add(anexo);
            }

            // Distinct uses the equality that Anexo defines.
            return novaLista.ToList().Distinct().ToList();
        }

        /// <summary>
        /// Returns the proposal only for a SUREG analyst who holds its checkout while it is in
        /// SUREG analysis; each guard throws otherwise.
        /// </summary>
        public static Proposta ValidarSePodeAcessarAnaliseSureg(int id, Usuario usuario)
        {
            usuario.DeveSerColaborador().DeveSerAnalistaSureg();
            var db = BancoDados.GetDataContext();
            return DeveExistirProposta(id, db).DeveEstarEmAnaliseSureg().DeveSerColaboradorEfetuouCheckout(usuario.Colaborador);
        }

        /// <summary>
        /// Same pattern for the coordinator tier: the user must be a coordinator, and the proposal
        /// must be in that tier and checked out by the user.
        /// </summary>
        public static Proposta ValidarSePodeAcessarAlcadaCoordernador(int id, Usuario usuario)
        {
            usuario
                .DeveSerColaborador()
                .DeveSerCoordenador();
            var db = BancoDados.GetDataContext();
            return DeveExistirProposta(id, db).DeveEstarEmAnaliseAlcadaCoordenador().DeveSerColaboradorEfetuouCheckout(usuario.Colaborador);
        }

        /// <summary>
        /// The attachment usage places that belong to a proposal.
        /// </summary>
        public static LocalUsoAnexo[] LocaisDeUso()
        {
           return new[] { LocalUsoAnexo.Proposta, LocalUsoAnexo.Garantia };
        }

        /// <summary>
        /// Required-attachment types for the proposal and guarantee usage places.
        /// </summary>
        public static List<AnexoNecessario> AnexosNecessarios()
        {
            return AnexoNecessarioBLL.ListarPorLocalUso(LocaisDeUso());
        }

        /// <summary>
        /// Deferred query on a new context. It matches the associado name or the loan-type
        /// description with LIKE, using busca.MakeLike(), or finds the id whose text contains
        /// busca.
        /// </summary>
        public static IQueryable<Proposta> Buscar(string busca)
        {
            var db = BancoDados.GetDataContext();
            return db.Propostas
                .Where(q => SqlMethods.Like(q.Associado.Nome, busca.MakeLike()) || q.Id.ToString().Contains(busca) || SqlMethods.Like(q.TipoEmprestimo.Descricao, busca.MakeLike()));
        }
    }
}
