/*
 * Saves a proposal from an edit request. It loads the existing record or creates a new one, then
 * copies the request's fields through a fixed chain of update steps inside an ambient transaction.
 * After that it validates, saves, links related records, adds history, marks messages and saves
 * again before committing. Per-call state lives in the instance fields set by CarregarDados, and
 * every private step reads those fields, so the steps only work after CarregarDados has run inside
 * Salvar. After the commit, new proposals trigger an SMS, and the registration-date update is
 * awaited.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using ParceiroRural.Domain.Associados;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Mensageria.Enums;
using ParceiroRural.Domain.MundoAtual;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Propostas;

namespace ParceiroRural.Domain.Propostas
{
    internal sealed class SalvadorDeProposta : ISalvadorDeProposta
    {
        private PropostaEditadaRequest _request;
        private Proposta _proposta;
        private Usuario _usuario;
        private bool _ehNova;
        /// <summary>
        /// Captured once when the instance is built, so DataCriacao and the history entry written
        /// in the same save share one timestamp.
        /// </summary>
        private readonly DateTime _data = DateTime.Now;
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeCedulaDoProdutorRural _salvadorDeCpr;
        private readonly ISalvadorDeCapacidadeDePagamento _salvadorDeCapag;
        private readonly IGerenciadorDeMensagensDaRevenda _gerenciadorDeMensagemDaRevenda;
        private readonly IGerenciadorDeMensagensDaPrePropostaDoLojista _gerenciadorDeMensagensDaPrePropostaDoLojista;
        private readonly IGerenciadorDeAssociados _gerenciadorDeAssociados;
        private readonly IEnviadorDeSms _enviadorDeSms;
        private readonly IAtualizadorDeDataDeAtualizacaoDoCadastro _atualizadorDeDataDeAtualizacaoDoCadastro;

        public SalvadorDeProposta(IParceiroRuralContext context, ISalvadorDeCedulaDoProdutorRural salvadorDeCpr, ISalvadorDeCapacidadeDePagamento salvadorDeCapag, IGerenciadorDeMensagensDaRevenda gerenciadorDeMensagemDaRevenda, IGerenciadorDeMensagensDaPrePropostaDoLojista gerenciadorDeMensagensDaPrePropostaDoLojista, IGerenciadorDeAssociados gerenciadorDeAssociados, IEnviadorDeSms enviadorDeSms, IAtualizadorDeDataDeAtualizacaoDoCadastro atualizadorDeDataDeAtualizacaoDoCadastro)
        {
            _context = context;
            _salvadorDeCpr = salvadorDeCpr;
            _salvadorDeCapag = salvadorDeCapag;
            _gerenciadorDeMensagemDaRevenda = gerenciadorDeMensagemDaRevenda;
            _gerenciadorDeMensagensDaPrePropostaDoLojista = gerenciadorDeMensagensDaPrePropostaDoLojista;
            _gerenciadorDeAssociados = gerenciadorDeAssociados;
            _enviadorDeSms = enviadorDeSms;
            _atualizadorDeDataDeAtualizacaoDoCadastro = atualizadorDeDataDeAtualizacaoDoCadastro;
        }

        /// <summary>
        /// Returns (true, null) on success or (false, message) when validation fails; on success
        /// the saved Id is written back into the caller's request.
        /// </summary>
        public async Task<(bool, string)> Salvar(PropostaEditadaRequest request, int idUsuario)
        {
            CarregarDados(request, idUsuario);

            // Enabled flow lets the ambient transaction follow async continuations; leaving the
            // using block without Complete rolls back anything saved inside it.
            using (var escopo = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                // Order matters: AtualizarProposta sets TipoDeEmprestimo, which the technician,
                // installment, insumo and Protec steps read, and AtualizarAssociado sets the
                // associate that the unit, risk and insumo steps read.
                AtualizarProposta();
                AtualizarAssociado();
                AtualizarTecnicoAgronomo();
                AtualizarUnidadeDeAtendimento();
                AtualizarQuantidadeUnidadeMedida();
                AtualizarNumeroDeParcelasDaOperacao();
                AtualizarRisco();
                AtualizarUtilizacaoDeInsumos();
                AtualizarPreAprovado();
                AtualizarProtec();
                // AtualizarDatasDePlantioEColheita reads CedulaDoProdutorRural, so it runs after
                // the request's CPR data has been passed to the CPR saver.
                AtualizarCpr();
                AtualizarCapag();
                AtualizarDatasDePlantioEColheita();

                // Validation sees the fully updated proposal; on failure no SaveChanges has run
                // yet and the scope is disposed uncommitted.
                if (!Validar(out var erro))
                {
                    return (false, erro);
                }

                // Saved before the linking steps so that, for a new proposal, _proposta.Id holds
                // the stored Id rather than 0 when they copy it.
                _context.SaveChanges();
                CalcularCapacidadeDePagamento();
                VincularComRenovacaoSimplificada();
                VincularComRevenda();
                VincularComPrePropostaDoLojista();
                GerarHistorico();
                BaixarMensagens();
                // The second save persists the links, history and capacity result, and Complete
                // commits both saves together.
                _context.SaveChanges();
                escopo.Complete();
            }

            // Runs after the commit, so a notification or date update never happens for a
            // rolled-back save.
            EnviarNotificacaoDeNovaProposta();
            await _atualizadorDeDataDeAtualizacaoDoCadastro.AtualizarAsync(_proposta.Id);

            request.Id = _proposta.Id;

            return (true, null);
        }

        /// <summary>
        /// Resolves the loan type entity by Id; the culture, subculture and technician setters read
        /// proposta.TipoDeEmprestimo, so this must run before them.
        /// </summary>
        public void DefinirTipoDeEmprestimo(Proposta proposta, TipoDeEmprestimoDaPropostaEditadaViewModel tipoDeEmprestimo)
        {
            proposta.IdTipoEmprestimo = tipoDeEmprestimo.Id;
            proposta.TipoDeEmprestimo = _context.TiposDeEmprestimo.Find(proposta.IdTipoEmprestimo);
        }

        /// <summary>
        /// The subculture is kept only when the loan type asks for a culture; otherwise both Id and
        /// navigation are cleared.
        /// </summary>
        public void DefinirTipoDeSubcultura(Proposta proposta, TipoDeSubculturaViewModel tipoDeSubcultura)
        {
            if (proposta.TipoDeEmprestimo.SolicitarCultura)
            {
                proposta.IdTipoSubcultura = tipoDeSubcultura.Id;
                proposta.TipoDeSubcultura = _context.TiposDeSubcultura.Find(proposta.IdTipoSubcultura);
            }
            else
            {
                proposta.IdTipoSubcultura = null;
                proposta.TipoDeSubcultura = null;
            }
        }

        /// <summary>
        /// Same rule as the subculture setter, applied to the culture fields used on the FluxoNovo
        /// path.
        /// </summary>
        public void DefinirTipoDeCultura(Proposta proposta, TipoDeCulturaViewModel tipoDeCultura)
        {
            if (proposta.TipoDeEmprestimo.SolicitarCultura)
            {
                proposta.IdTipoDeCultura = tipoDeCultura.Id;
                proposta.TipoDeCultura = _context.TiposDeCultura.Find(proposta.IdTipoDeCultura);
            }
            else
            {
                proposta.IdTipoDeCultura = null;
                proposta.TipoDeCultura = null;
            }
        }

        /// <summary>
        /// A technician is stored only when the loan type requires technical analysis and the
        /// request supplies one; a null technician clears any previous assignment.
        /// </summary>
        public void DefinirTecnicoAgronomo(Proposta proposta, TecnicoAgronomoDaPropostaEditadaViewModel tecnico)
        {
            if (proposta.TipoDeEmprestimo.SolicitarAnaliseTecnica && tecnico != null)
            {
                proposta.IdTecnicoAgronomo = tecnico.IdUsuario;
                proposta.TecnicoAgronomo = _context.TecnicosAgronomos.Find(tecnico.IdUsuario);
            }
            else
            {
                proposta.IdTecnicoAgronomo = null;
                proposta.TecnicoAgronomo = null;
            }
        }

        /// <summary>
        /// Find returns null for an unknown Id, so a request with Id 0, or with an Id that does not
        /// exist, gets a fresh Proposta with Id 0, marked new and added to the context.
        /// </summary>
        private void CarregarDados(PropostaEditadaRequest request, int idUsuario)
        {
            _request = request;
            _proposta = _context.Propostas.Find(request.Id) ?? new Proposta();
            _usuario = _context.Usuarios.Find(idUsuario);
            _ehNova = _proposta.Id == 0;

            if (_ehNova)
            {
                _context.Propostas.Add(_proposta);
            }
        }

        private bool Validar(out string erro)
        {
            // Checks the permission rule for this user and proposal; erro receives the message
            // from the first failing rule.
            var podeSalvar = new PodeSalvarProposta(_usuario, _proposta);
            return ValidationHelper.ValidateStopWhenError(podeSalvar, out erro);
        }

        private void AtualizarProposta()
        {
            // Only new proposals get creation date, version 1, Edicao status and the saving user
            // as collaborator; existing ones keep their values.
            if (_ehNova)
            {
                _proposta.DataCriacao = _data;
                _proposta.Versao = 1;
                _proposta.Status = StatusDaProposta.Edicao;
                _proposta.IdColaborador = _usuario.Id;
            }

            DefinirTipoDeEmprestimo(_proposta, _request.TipoDeEmprestimo);

            // FluxoNovo decides which one of culture or subculture is updated; the other is left
            // as it was.
            if (_proposta.FluxoNovo)
            {
                DefinirTipoDeCultura(_proposta, _request.TipoDeCultura);
            }
            else
            {
                DefinirTipoDeSubcultura(_proposta, _request.TipoDeSubcultura);
            }

            // Creates DadosDaProposta only when missing, so existing data is kept.
            _proposta.DadosDaProposta = _proposta.DadosDaProposta ?? new DadosDaProposta();
            _proposta.SeguroTranquilidadeFinanceira = _request.SeguroTranquilidadeFinanceira;
            _proposta.Valor = _request.Valor;
            _proposta.Juros = _request.Juros;
            _proposta.Periodo = _request.Periodo;
            _proposta.Parecer = _request.Parecer;
            _proposta.TemOcorrenciaSerasa = _request.TemOcorrenciaSerasa;
            // The Serasa justification is kept only while an occurrence is flagged; clearing the
            // flag also clears the text.
            _proposta.JustificativaSerasa = _proposta.TemOcorrenciaSerasa ? _request.JustificativaSerasa : null;
        }

        private void AtualizarAssociado()
        {
            // Once the proposal has passed analysis the associate can no longer change, but the
            // signature type is still written onto the current associate entity.
            if (!PropostaHelper.PassouPorAnalise(_proposta))
            {
                _proposta.IdAssociado = _request.Associado.Id;
                _proposta.Associado = _context.Associados.Find(_proposta.IdAssociado);
            }

            _proposta.Associado.TipoDeAssinatura = _request.Associado.TipoDeAssinatura;
        }

        private void AtualizarTecnicoAgronomo()
        {
            // The technician is locked after analysis, like the associate.
            if (!PropostaHelper.PassouPorAnalise(_proposta))
            {
                DefinirTecnicoAgronomo(_proposta, _request.TecnicoAgronomo);
            }

            _proposta.PularFaseDoTecnico = _request.PularFaseDoTecnico;
            _proposta.PorcentagemDaAstec = _request.PorcentagemDaAstec;

            // Skipping the technician phase needs a technician. For example, no technician with
            // PularFaseDoTecnico true and 10 percent ends as false and null, because the next
            // check then clears the percentage.
            if (_proposta.TecnicoAgronomo == null)
            {
                _proposta.PularFaseDoTecnico = false;
            }

            // The Astec percentage is kept only while the technician phase is skipped.
            if (!_proposta.PularFaseDoTecnico)
            {
                _proposta.PorcentagemDaAstec = null;
            }
        }

        private void AtualizarUnidadeDeAtendimento()
        {
            // The service unit always follows the associate's unit rather than anything in the
            // request.
            _proposta.IdUnidadeAtendimento = _proposta.Associado.IdUnidadeAtendimento;
            _proposta.UnidadeDeAtendimento = _proposta.Associado.UnidadeDeAtendimento;
        }

        private void AtualizarQuantidadeUnidadeMedida()
        {
            // On the FluxoNovo path TipoDeSubcultura is not updated, so this test sees whatever
            // subculture the proposal already holds.
            _proposta.QuantidadeUnidadeMedida = _proposta.TipoDeSubcultura != null ? _request.QuantidadeUnidadeMedida : 0;
        }

        private void AtualizarNumeroDeParcelasDaOperacao()
        {
            // The requested installment count survives for investment loans or after analysis; in
            // every other case it is set to null.
            var ehInvestimento = _proposta.TipoDeEmprestimo.TipoDeRecurso == TipoDeRecurso.Investimento;
            _proposta.NumeroDeParcelasDaOperacao = _request.NumeroDeParcelasDaOperacao;
            
            if (!ehInvestimento && !PropostaHelper.PassouPorAnalise(_proposta))
            {
                _proposta.NumeroDeParcelasDaOperacao = null;
            }
        }

        private void AtualizarRisco()
        {
            // Risk comes from the first current-world record with the same checking account; with
            // no match the previous risk stays.
            var associado = _context.AssociadosDoMundoAtual.FirstOrDefault(a => a.ContaCorrente == _proposta.Associado.ContaCorrente);

            if (associado != null)
            {
                _proposta.Risco = associado.Risco;
            }
        }
        
        private void AtualizarUtilizacaoDeInsumos()
        {
            // True only when the associate's document shows insumo use and the loan type requires
            // payment authorization for insumos.
            _proposta.UtilizouInsumosMelririo = _gerenciadorDeAssociados.VerificarSeUtilizouInsumosMelririo(_proposta.Associado.Documento) && _proposta.TipoDeEmprestimo.NecessitaAutorizacaoPagamentoInsumos;
        }

        private void AtualizarPreAprovado()
        {
            // Marked as checked even when the request has no pre-approval; the early return then
            // leaves any existing PreAprovado untouched.
            _proposta.VerifcouPreAprovado = true;

            if (!_request.TemPreAprovado)
            {
                return;
            }

            var preAprovado = _proposta.PreAprovado ?? (_proposta.PreAprovado = new PreAprovado());
            var preAprovadoRequest = _request.PreAprovado;
            
            // The smaller of the two limits decides approval. For example, limits of 50000 and
            // 30000 against a Valor of 40000 give 30000 < 40000, so Aprovado is false.
            var limiteCusteioOuInvestimento = Math.Min(preAprovadoRequest.ValorDisponivelNoLimitador, preAprovadoRequest.ValorDisponivelParaOCusteioOuInvestimento);
            
            preAprovado.Aprovado = limiteCusteioOuInvestimento >= _proposta.Valor;
            preAprovado.ValorDisponivelNoLimitador = preAprovadoRequest.ValorDisponivelNoLimitador;
            preAprovado.ValorDisponivelParaOCusteioOuInvestimento = preAprovadoRequest.ValorDisponivelParaOCusteioOuInvestimento;
        }

        private void AtualizarProtec()
        {
            _proposta.TemProtec = _request.TemProtec;
            _proposta.TemSeguroOuProagro = _request.TemSeguroOuProagro;
            _proposta.IdTipoDeSolo = _request.IdTipoDeSolo;
            _proposta.IdTipoDeAdDoSolo = _request.IdTipoDeAdDoSolo;
            _proposta.IdTipoDeCultivar = _request.IdTipoDeCultivar;
            _proposta.IdTipoDeManejo = _request.IdTipoDeManejo;

            // Investment loans cannot carry Protec or insurance, whatever the request says.
            if (_proposta.TipoDeEmprestimo.TipoDeRecurso == TipoDeRecurso.Investimento)
            {
                _proposta.TemProtec = false;
                _proposta.TemSeguroOuProagro = false;
            }

            // A null or false insurance flag clears all four soil, cultivar and management Ids, so
            // investment loans always end with them null.
            if (!_proposta.TemSeguroOuProagro.GetValueOrDefault())
            {
                _proposta.IdTipoDeSolo = null;
                _proposta.IdTipoDeAdDoSolo = null;
                _proposta.IdTipoDeCultivar = null;
                _proposta.IdTipoDeManejo = null;
            }
        }

        private void AtualizarCpr()
        {
            _salvadorDeCpr.DefinirCampos(_proposta, _request.CedulaDoProdutorRural);
        }

        private void AtualizarCapag()
        {
            _salvadorDeCapag.DefinirCampos(_proposta, _request.CapacidadeDePagamento, _request.Avalistas);
        }

        /// <summary>
        /// Dates are overwritten only when the CPR saver says they are required; otherwise earlier
        /// values remain.
        /// </summary>
        private void AtualizarDatasDePlantioEColheita()
        {
            var cpr = _proposta.CedulaDoProdutorRural;

            if (_salvadorDeCpr.DeveInformarDataDePlantio(cpr))
            {
                _proposta.DataInicialDePlantio = _request.DataInicialDePlantio;
                _proposta.DataFinalDePlantio = _request.DataFinalDePlantio;
            }

            if (_salvadorDeCpr.DeveInformarDataDeColheita(cpr))
            {
                _proposta.DataInicialDeColheita = _request.DataInicialDeColheita;
                _proposta.DataFinalDeColheita = _request.DataFinalDeColheita;
            }
        }

        private void VincularComRenovacaoSimplificada()
        {
            // An Id of 0 or below means no link; otherwise the renovation record gets this
            // proposal's Id.
            if (_request.IdRenovacaoSimplificada > 0)
            {
                var renovacaoSimplificada = _context.RenovacoesSimplificadas.Find(_request.IdRenovacaoSimplificada);
                renovacaoSimplificada.IdProposta = _proposta.Id;
            }
        }

        private void VincularComRevenda()
        {
            // Same linking rule for the resale record.
            if (_request.IdRevenda > 0)
            {
                var revenda = _context.Revendas.Find(_request.IdRevenda);
                revenda.IdProposta = _proposta.Id;
            }
        }

        private void VincularComPrePropostaDoLojista()
        {
            // Same linking rule for the retailer's pre-proposal.
            if (_request.IdPrePropostaDoLojista > 0)
            {
                var preProposta = _context.PrePropostasDoLojista.Find(_request.IdPrePropostaDoLojista);
                preProposta.IdProposta = _proposta.Id;
            }
        }

        private void CalcularCapacidadeDePagamento()
        {
            // Runs after the first save, so the capacity calculation works on the stored proposal.
            _salvadorDeCapag.CalcularCapacidadeDePagamento(_proposta);
        }

        private void GerarHistorico()
        {
            // Only a newly created proposal gets the PropostaAberta history entry; edits add none.
            if (!_ehNova)
            {
                return;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = _proposta.Id,
                Data = _data,
                IdUsuario = _usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaAberta
            });
        }

        private void BaixarMensagens()
        {
            // Passes the proposal Id to both message managers' Baixar inside the transaction, so a
            // rollback undoes their saved changes too.
            _gerenciadorDeMensagemDaRevenda.Baixar(_proposta.Id);
            _gerenciadorDeMensagensDaPrePropostaDoLojista.Baixar(_proposta.Id);
        }

        /// <summary>
        /// Only new proposals notify the creator, and any exception is swallowed so an SMS failure
        /// cannot fail a save that is already committed.
        /// </summary>
        private void EnviarNotificacaoDeNovaProposta()
        {
            if (!_ehNova)
            {
                return;
            }

            try
            {
                _enviadorDeSms.Enviar(TipoDeMensagemSms.CriadorAoSalvarAPropostaPelaPrimeiraVez, _proposta.Id);
            }
            catch
            {
                // ignored
            }
        }
    }
}
