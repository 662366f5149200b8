/*
 * Moves a proposal into the technical-analysis stage on behalf of a user. Encaminhar loads the
 * proposal and user and runs the PodeEncaminharParaTecnicoAgronomo rules, returning their message
 * if they fail. Otherwise, inside one transaction scope, it versions any existing technical
 * analysis, picks the new status, stamps dates, releases the checkout and records a history entry.
 * It then saves and sends reseller and retailer messages. Emails go out only after the scope ends,
 * so a mail failure cannot undo the saved move.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AcoesDeAnalises;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.Revendas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas
{
    sealed class EncaminhadorParaAnaliseTecnica : IEncaminhadorParaAnaliseTecnica
    {
        readonly IParceiroRuralContext _context;
        readonly IFabricaDeVerificadorDeCapacidadeDePagamento _fabricaDeVerificadorDeCapacidadeDePagamento;
        readonly IGerenciadorDeMensagensDaRevenda _gerenciadorDeMensagemDaRevenda;
        readonly IGerenciadorDeMensagensDaPrePropostaDoLojista _gerenciadorDeMensagensDaPrePropostaDoLojista;
        readonly INotificadorDeAtualizacaoDaProposta _notificadorDeAtualizacaoDaProposta;
        readonly IListadorDeAnexos _listadorDeAnexos;
        readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;

        public EncaminhadorParaAnaliseTecnica(IParceiroRuralContext context, IFabricaDeVerificadorDeCapacidadeDePagamento fabricaDeVerificadorDeCapacidadeDePagamento, IGerenciadorDeMensagensDaRevenda gerenciadorDeMensagemDaRevenda, IGerenciadorDeMensagensDaPrePropostaDoLojista gerenciadorDeMensagensDaPrePropostaDoLojista, INotificadorDeAtualizacaoDaProposta notificadorDeAtualizacaoDaProposta, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
        {
            _context = context;
            _fabricaDeVerificadorDeCapacidadeDePagamento = fabricaDeVerificadorDeCapacidadeDePagamento;
            _gerenciadorDeMensagemDaRevenda = gerenciadorDeMensagemDaRevenda;
            _gerenciadorDeMensagensDaPrePropostaDoLojista = gerenciadorDeMensagensDaPrePropostaDoLojista;
            _notificadorDeAtualizacaoDaProposta = notificadorDeAtualizacaoDaProposta;
            _listadorDeAnexos = listadorDeAnexos;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
        }

        /// <summary>
        /// Returns false with erro set from the validator's message when the move is refused; on
        /// success erro is null. Find returns null for an unknown id, and that null is handed to
        /// the validator as is.
        /// </summary>
        public bool Encaminhar(int idProposta, int idUsuario, out string erro)
        {
            var proposta = _context.Propostas.Find(idProposta);
            var usuario = _context.Usuarios.Find(idUsuario);

            if (!Validar(proposta, usuario, out erro))
            {
                return false;
            }

            // Everything up to Complete commits together; if saving or message sending throws,
            // Complete is skipped and disposing the scope rolls the work back.
            using (var ts = new TransactionScope())
            {
                // Versioning runs before the status, dates and checkout are changed, so it sees
                // the proposal in its pre-move state.
                VersionarAnaliseTecnica(proposta);
                AtualizarStatus(proposta);
                proposta.DataDoUltimoStatus = DateTime.Now;
                proposta.DataEnviadoAnalisaTecnica = DateTime.Now;
                proposta.DataDeInatividade = null;
                proposta.LiberarCheckout();

                GerarHistorico(idProposta, idUsuario);

                // One SaveChanges persists the status, dates, checkout release and the new history
                // row together, before messages that refer to the proposal id are sent.
                _context.SaveChanges();

                EnviarMensagens(idProposta);

                ts.Complete();
            }

            // Runs outside the scope on the already committed proposal; its own failures are
            // swallowed, so the method still returns true.
            EnviarEmails(proposta);

            erro = null;
            return true;
        }

        bool Validar(Proposta proposta, Usuario usuario, out string mensagem)
        {
            var validador = new PodeEncaminharParaTecnicoAgronomo(proposta, usuario, _fabricaDeVerificadorDeCapacidadeDePagamento, _listadorDeAnexos, _listadorDeAnexosNecessarios);

            var result = validador.ValidateStopWhenError();

            // The caller receives this result message as erro when validation fails.
            mensagem = result.Message;

            return result.IsValid;
        }

        void VersionarAnaliseTecnica(Proposta proposta)
        {
            if (proposta.PossuiAnaliseTecnica())
            {
                proposta.AnaliseTecnica.Versionar(_context);
            }
        }

        /// <summary>
        /// Example: a proposal in Edicao becomes AnaliseTecnica, and any other editing status
        /// becomes AnaliseTecnicaDevolvidoPeloCriador. One in Sureg analysis becomes
        /// AnaliseTecnicaDevolvidoPelaSureg. A proposal in neither state keeps its current status,
        /// though the caller still stamps its dates.
        /// </summary>
        static void AtualizarStatus(Proposta proposta)
        {
            if (proposta.EstaEmEdicao())
            {
                proposta.Status = proposta.Status == StatusDaProposta.Edicao ? StatusDaProposta.AnaliseTecnica : StatusDaProposta.AnaliseTecnicaDevolvidoPeloCriador;
            }
            else if (proposta.EstaEmAnaliseSureg())
            {
                proposta.Status = StatusDaProposta.AnaliseTecnicaDevolvidoPelaSureg;
            }
        }

        /// <summary>
        /// Only adds the row to the context; it is written by the SaveChanges in Encaminhar.
        /// </summary>
        void GerarHistorico(int idProposta, int idUsuario)
        {
            _context.Historicos.Add(new Historico
            {
                IdProposta = idProposta,
                Data = DateTime.Now,
                IdUsuario = idUsuario,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAnaliseTecnica
            });
        }

        void EnviarMensagens(int idProposta)
        {
            _gerenciadorDeMensagemDaRevenda.EnviarComProposta(idProposta);
            _gerenciadorDeMensagensDaPrePropostaDoLojista.EnviarComProposta(idProposta);
        }

        void EnviarEmails(Proposta proposta)
        {
            try
            {
                // The técnico entry is null when the proposal has no TecnicoAgronomo, so the
                // recipient list can contain a null user.
                var emailsDosColaboradores = new List<Usuario>
                {
                    proposta.Colaborador.Usuario,
                    proposta.TecnicoAgronomo?.Usuario
                };

                // AddRange enumerates each query here, running it against the database while the
                // recipient list is built.
                emailsDosColaboradores.AddRange(ListarGerentesAdministrativosEFinanceiro(proposta.IdUnidadeAtendimento));
                emailsDosColaboradores.AddRange(ListarGerentesDeUnidadesDeAtendimento(proposta.IdUnidadeAtendimento));

                _notificadorDeAtualizacaoDaProposta.EnviarEmail(proposta, $"Proposta nº {proposta.Id} do associado {proposta.Associado.Nome} foi encaminhada para Análise Técnica", emailsDosColaboradores);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects users of collaborators linked to the attendance unit who hold the
        /// administrative-financial manager profile. ListarGerentesDeUnidadesDeAtendimento applies
        /// the same unit filter with the unit manager profile, so a user holding both profiles
        /// appears twice in the recipient list.
        /// </summary>
        IQueryable<Usuario> ListarGerentesAdministrativosEFinanceiro(int idUnidadeAtendimento)
        {
            return _context.Colaboradores
                .Where(c => c.Usuario.UsuariosUnidadeDeAtendimento.Any(u => u.IdUnidadeAtendimento == idUnidadeAtendimento)
                    && c.Perfis.Any(cp => cp.TipoUsuario == Contas.Enums.TipoDeUsuario.GerenteAdministrativoFinanceiro))
                .Select(c => c.Usuario);
        }

        IQueryable<Usuario> ListarGerentesDeUnidadesDeAtendimento(int idUnidadeAtendimento)
        {
            return _context.Colaboradores
                .Where(c => c.Usuario.UsuariosUnidadeDeAtendimento.Any(u => u.IdUnidadeAtendimento == idUnidadeAtendimento)
                    && c.Perfis.Any(cp => cp.TipoUsuario == Contas.Enums.TipoDeUsuario.GerenteUnidadeAtendimento))
                .Select(c => c.Usuario);
        }
    }
}
