/*
 * Moves a proposal to Sureg analysis. Encaminhar loads the proposal and user into fields that
 * every private step reads, so those steps depend on it having set them first. After validation,
 * inside one transaction scope, it versions any Sureg analysis, sets status and dates, resolves
 * earlier return reasons and fills missing property descriptions. It then saves and sends reseller
 * and retailer messages. After the scope it sends an SMS and an email and queues background jobs
 * for the member's document. It also compares attachment counts taken before and after, alerting
 * development by email when they differ.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Jobs;
using ParceiroRural.Domain.Bacens;
using ParceiroRural.Domain.AcoesDeAnalises;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using IronBug.DomainValidation;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.CapacidadesDePagamento;
using System.Transactions;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Mensageria.Enums;
using ParceiroRural.Domain.AnalisesTecnica;
using Hangfire;
using Serilog;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.ViewModels;

namespace ParceiroRural.Domain.Propostas
{
    sealed class EncaminhadorParaSureg : IEncaminhadorParaSureg
    {
        readonly IParceiroRuralContext _context;
        readonly IFabricaDeVerificadorDeCapacidadeDePagamento _fabricaDeVerificadorDeCapacidadeDePagamento;
        readonly IGerenciadorDeMensagensDaRevenda _gerenciadorDeMensagemDaRevenda;
        readonly IGerenciadorDeMensagensDaPrePropostaDoLojista _gerenciadorDeMensagensDaPrePropostaDoLojista;
        readonly IEnviadorDeSms _enviadorDeSms;
        readonly INotificadorDeAtualizacaoDaProposta _notificadorDeAtualizacaoDaProposta;
        readonly IListadorDeAnexos _listadorDeAnexos;
        readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        readonly IGeradorDeTextoDaAnalise _geradorDeTextoDaAnalise;
        readonly IEnviadorDeEmail _enviadorDeEmail;

        /// <summary>
        /// Set by Encaminhar and read by the private methods; an instance handling two calls keeps
        /// the last proposal and user loaded.
        /// </summary>
        Proposta _proposta;
        Usuario _usuario;
        /// <summary>
        /// Captured once when the instance is built, so every date written in a call shares one
        /// value, and a reused instance keeps writing that same construction time.
        /// </summary>
        readonly DateTime _dataAtual = DateTime.Now;

        public EncaminhadorParaSureg(IParceiroRuralContext context, IFabricaDeVerificadorDeCapacidadeDePagamento fabricaDeVerificadorDeCapacidadeDePagamento, IGerenciadorDeMensagensDaRevenda gerenciadorDeMensagemDaRevenda, IGerenciadorDeMensagensDaPrePropostaDoLojista gerenciadorDeMensagensDaPrePropostaDoLojista, IEnviadorDeSms enviadorDeSms, INotificadorDeAtualizacaoDaProposta notificadorDeAtualizacaoDaProposta, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios, IGeradorDeTextoDaAnalise geradorDeTextoDaAnalise, IEnviadorDeEmail enviadorDeEmail)
        {
            _context = context;
            _fabricaDeVerificadorDeCapacidadeDePagamento = fabricaDeVerificadorDeCapacidadeDePagamento;
            _gerenciadorDeMensagemDaRevenda = gerenciadorDeMensagemDaRevenda;
            _gerenciadorDeMensagensDaPrePropostaDoLojista = gerenciadorDeMensagensDaPrePropostaDoLojista;
            _enviadorDeSms = enviadorDeSms;
            _notificadorDeAtualizacaoDaProposta = notificadorDeAtualizacaoDaProposta;
            _listadorDeAnexos = listadorDeAnexos;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
            _geradorDeTextoDaAnalise = geradorDeTextoDaAnalise;
            _enviadorDeEmail = enviadorDeEmail;
        }

        public (bool, string) Encaminhar(int idProposta, int idUsuario)
        {
            // First throws when no row matches, unlike Find in EncaminhadorParaAnaliseTecnica, so
            // an unknown id ends in an exception rather than a validation message.
            _proposta = _context.Propostas.First(q => q.Id == idProposta);
            _usuario = _context.Usuarios.First(q => q.Id == idUsuario);

            // Counted before any change so the total can be compared with a fresh count at the
            // end.
            var quantidadeAnexosInicial = _proposta.Anexos().Count;
            Log.Logger.Information("Quantidade de anexos da proposta {IdProposta}: inicial {Count}", idProposta, quantidadeAnexosInicial);

            if (!Validar(out string mensagem))
            {
                return (false, mensagem);
            }

            using (var ts = new TransactionScope())
            {
                VersionarAnaliseSureg();
                AtualizarStatus();
                _proposta.DataDoUltimoStatus = _dataAtual;
                _proposta.DataDeInatividade = null;
                _proposta.LiberarCheckout();

                GerarHistorico();
                // Return reasons receive the same _dataAtual as the status date, so their
                // resolution matches the moment of forwarding.
                ResolverMotivosDeDevolucao();
                AtualizarDescricaoDasMatriculas();

                // This single save writes status, dates, history, resolved reasons and generated
                // descriptions together.
                _context.SaveChanges();

                EnviarMensagens(idProposta);

                ts.Complete();
            }

            // These steps run after the commit. SMS and email failures are swallowed, while an
            // exception from job queueing or the final reload reaches the caller after the data is
            // already saved.
            EnviarSmsParaCriador(idProposta);
            EnviarEmails(_proposta);
            AtualizarGruposEconomicos();

            // The proposal is queried again and its attachments recounted; a difference from the
            // initial count triggers the development email, but the method still returns success.
            _proposta = _context.Propostas.First(q => q.Id == idProposta);
            var quantidadeAnexosFinal = _proposta.Anexos().Count;
            Log.Logger.Information("Quantidade de anexos da proposta {IdProposta}: final {Count}", idProposta, quantidadeAnexosFinal);
            if (quantidadeAnexosInicial != quantidadeAnexosFinal)
            {
                _enviadorDeEmail.Desenvolvimento($"Quantidade de anexos diferente ao encaminhar para Sureg na proposta {idProposta}", "");
            }

            return (true, null);
        }

        void AtualizarGruposEconomicos()
        {
            // The economic-group job is queued first and the Bacen job is chained to it with
            // OnlyOnSucceededState, so the Bacen update runs only if the group update succeeds.
            // Hangfire evaluates the document argument when each job is created, so both jobs get
            // the value current at this call.
            BackgroundJob.ContinueJobWith<IJobAtualizarBacen>(
                BackgroundJob.Enqueue<IJobAtualizarGrupoEconomico>(job => job.AtualizarAsync(_proposta.Associado.Documento)),
                job => job.AtualizarAsync(_proposta.Associado.Documento),
                JobContinuationOptions.OnlyOnSucceededState
            );
        }

        bool Validar(out string mensagem)
        {
            var validador = new PodeEncaminharParaSureg(_proposta, _usuario, _fabricaDeVerificadorDeCapacidadeDePagamento, _listadorDeAnexos, _listadorDeAnexosNecessarios);

            var result = validador.ValidateStopWhenError();
            mensagem = result.Message;

            return result.IsValid;
        }

        void VersionarAnaliseSureg()
        {
            if (_proposta.PossuiAnaliseSureg())
            {
                _proposta.AnaliseSureg.Versionar(_context);
            }
        }

        /// <summary>
        /// Examples: Edicao with no Sureg analysis yet becomes AnaliseSureg, but Edicao with an
        /// existing analysis becomes AnaliseSuregDevolvidaPeloCriador. From technical analysis,
        /// AnaliseTecnica or AnaliseTecnicaDevolvidoPeloCriador become AnaliseSureg, and any other
        /// technical status becomes AnaliseSuregDevolvidoPeloTecnico. The editing branch dates the
        /// proposal's DataEnviadoSureg, the technical branch that of the technical analysis. In
        /// neither state, nothing here changes.
        /// </summary>
        void AtualizarStatus()
        {
            if (_proposta.EstaEmEdicao())
            {
                var statusDeEdicao = new[] { StatusDaProposta.Edicao, StatusDaProposta.EdicaoDevolvidoPeloTecnico };
                _proposta.Status = statusDeEdicao.Contains(_proposta.Status) && _proposta.AnaliseSureg == null ? StatusDaProposta.AnaliseSureg : StatusDaProposta.AnaliseSuregDevolvidaPeloCriador;
                _proposta.DataEnviadoSureg = _dataAtual;
            }
            else if (_proposta.EstaEmAnaliseTecnica())
            {
                var statusDaAnaliseTecnica = new[] { StatusDaProposta.AnaliseTecnica, StatusDaProposta.AnaliseTecnicaDevolvidoPeloCriador };
                _proposta.Status = statusDaAnaliseTecnica.Contains(_proposta.Status) ? StatusDaProposta.AnaliseSureg : StatusDaProposta.AnaliseSuregDevolvidoPeloTecnico;
                _proposta.AnaliseTecnica.DataEnviadoSureg = _dataAtual;
            }
        }

        void GerarHistorico()
        {
            _context.Historicos.Add(new Historico
            {
                IdProposta = _proposta.Id,
                Data = _dataAtual,
                IdUsuario = _usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAnaliseDaSureg
            });
        }

        /// <summary>
        /// Stamps every return reason of the current Sureg analysis with the forwarding date,
        /// overwriting any earlier resolution date. Nothing happens when there is no Sureg
        /// analysis.
        /// </summary>
        void ResolverMotivosDeDevolucao()
        {
            if (_proposta.AnaliseSureg == null)
            {
                return;
            }

            foreach (var item in _proposta.AnaliseSureg.MotivosDeDevolucaoDaAnaliseDaSureg)
            {
                item.DataDeResolucao = _dataAtual;
            }
        }

        /// <summary>
        /// Only matrículas with a blank description get one generated, and existing text is kept.
        /// The view model copies the matrícula's fields, so item.Matricula must be loaded for each
        /// such row.
        /// </summary>
        void AtualizarDescricaoDasMatriculas()
        {
            foreach (var item in _proposta.AnalisesTecnicaMatriculas)
            {
                if (string.IsNullOrWhiteSpace(item.DescricaoDoImovelBeneficiado))
                {
                    var analiseTecnicaMatriculaViewModel = new AnaliseTecnicaMatriculaViewModel
                    {
                        Id = item.Id,
                        IdAnaliseTecnica = item.IdAnaliseTecnica,
                        IdMatricula = item.IdMatricula,
                        AreaFinanciada = item.AreaFinanciada,
                        Matricula = new MatriculaViewModel
                        {
                            Id = item.Matricula.Id,
                            Numero = item.Matricula.Numero,
                            IdOficio = item.Matricula.IdOficio,
                            IdCidade = item.Matricula.IdCidade,
                            AreaTotal = item.Matricula.AreaTotal
                        }
                    };
                    item.DescricaoDoImovelBeneficiado = _geradorDeTextoDaAnalise.GerarDescricaoDoImovelBeneficiado(analiseTecnicaMatriculaViewModel);
                }
            }
        }

        void EnviarMensagens(int idProposta)
        {
            _gerenciadorDeMensagemDaRevenda.EnviarComProposta(idProposta);
            _gerenciadorDeMensagensDaPrePropostaDoLojista.EnviarComProposta(idProposta);
        }

        /// <summary>
        /// Any SMS failure is discarded, so it cannot affect the already committed result.
        /// </summary>
        void EnviarSmsParaCriador(int idProposta)
        {
            try
            {
                _enviadorDeSms.Enviar(TipoDeMensagemSms.CriadorAoEnviarAPropostaParaSureg, idProposta);
            }
            catch
            {
            }
        }

        void EnviarEmails(Proposta proposta)
        {
            try
            {
                // Unlike the technical-analysis email, only the proposal's collaborator receives
                // this one.
                _notificadorDeAtualizacaoDaProposta.EnviarEmail(proposta, $"Proposta nº {proposta.Id} do associado {proposta.Associado.Nome} foi encaminhada para célula analista/sede", new[] { proposta.Colaborador.Usuario });
            }
            catch
            {
            }
        }
    }
}
