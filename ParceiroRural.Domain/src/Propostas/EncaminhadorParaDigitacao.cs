/*
 * Forwards a proposal to the data-entry cell in two stages once PodeEncaminharParaDigitacao
 * accepts it. First the proposal moves to CelulaDigitacaoAguardandoAtualizacaoCadastro and its
 * AnaliseSureg send date is stamped. Then IAtualizadorDeCadastro.Atualizar runs inside the same
 * transaction, after which Avaliador.Sureg evaluations are generated and the checkout released.
 * The inner updater's mail is switched off in the constructor and sent from here, after this
 * class's own message, once everything has committed.
 */
using ParceiroRural.Domain.AcoesDeAnalises;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using System;
using System.Transactions;
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Propostas
{
    //PR07 - Encaminhar para Digitação
    internal sealed class EncaminhadorParaDigitacao : IEncaminhadorParaDigitacao
    {
        private readonly IParceiroRuralContext _context;
        private readonly IFabricaDeVerificadorDeCapacidadeDePagamento _fabricaDeVerificadorDeCapacidadeDePagamento;
        private readonly IConfiguracoes _configuracoes;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        private readonly IListadorDeAnexos _listadorDeAnexos;
        private readonly IAtualizadorDeCadastro _atualizadorDeCadastro;
        private readonly IGeradorDeAvaliacoes _geradorDeAvaliacoes;
        private readonly INotificadorDeAtualizacaoDaProposta _notificadorDeAtualizacaoDaProposta;

        private Proposta _proposta;
        private Contas.Usuario _usuario;
        /// <summary>
        /// Taken at construction; the inner updater keeps its own timestamp, so the two sets of
        /// dates can differ.
        /// </summary>
        private readonly DateTime _dataAtual = DateTime.Now;

        public EncaminhadorParaDigitacao(IParceiroRuralContext context, IFabricaDeVerificadorDeCapacidadeDePagamento fabricaDeVerificadorDeCapacidadeDePagamento, IConfiguracoes configuracoes, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios, IListadorDeAnexos listadorDeAnexos, IAtualizadorDeCadastro atualizadorDeCadastro, IGeradorDeAvaliacoes geradorDeAvaliacoes, INotificadorDeAtualizacaoDaProposta notificadorDeAtualizacaoDaProposta)
        {
            _context = context;
            _fabricaDeVerificadorDeCapacidadeDePagamento = fabricaDeVerificadorDeCapacidadeDePagamento;
            _configuracoes = configuracoes;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
            _listadorDeAnexos = listadorDeAnexos;
            _atualizadorDeCadastro = atualizadorDeCadastro;
            _geradorDeAvaliacoes = geradorDeAvaliacoes;
            _notificadorDeAtualizacaoDaProposta = notificadorDeAtualizacaoDaProposta;
            // Switched off so the updater sends no mail from inside this class's still-open
            // transaction; EnviarEmails sends it after the commit instead.
            _atualizadorDeCadastro.EnviarEmailsAutomaticamente = false;
        }

        public bool Encaminhar(int idProposta, int idUsuario, out string erro)
        {
            _proposta = _context.Propostas.Find(idProposta);
            _usuario = _context.Usuarios.Find(idUsuario);

            if (!Validar(out erro))
                return false;

            using (var scope = new TransactionScope())
            {
                AtualizarProposta();

                // A refusal from the updater returns its message before SaveChanges and Complete,
                // so nothing from this call is committed.
                if (!AtualizarCadastro(out erro))
                    return false;

                GerarAvaliacoes();
                PropostaHelper.LiberarCheckout(_proposta);

                // The updater has already called SaveChanges inside this ambient transaction, so
                // its writes and these commit together at Complete or roll back together if the
                // scope is disposed without it.
                _context.SaveChanges();

                scope.Complete();
            }

            EnviarEmails();

            erro = null;
            return true;
        }

        private bool Validar(out string mensagem)
        {
            var validation = new PodeEncaminharParaDigitacao(_proposta, _usuario, _context, _configuracoes, _fabricaDeVerificadorDeCapacidadeDePagamento, _listadorDeAnexosNecessarios, _listadorDeAnexos);

            return validation.ValidateStopWhenError(out mensagem);
        }

        private void AtualizarProposta()
        {
            _proposta.Status = StatusDaProposta.CelulaDigitacaoAguardandoAtualizacaoCadastro;
            _proposta.DataDoUltimoStatus = _dataAtual;
            _proposta.AnaliseSureg.DataEnviadoCelulaDigitacao = _dataAtual;
        }

        private bool AtualizarCadastro(out string erro)
        {
            return _atualizadorDeCadastro.Atualizar(_proposta.Id, _usuario.Id, out erro);
        }

        private void GerarAvaliacoes()
        {
            _geradorDeAvaliacoes.Gerar(_proposta.Id, Avaliador.Sureg);
        }

        private void EnviarEmails()
        {
            try
            {
                _notificadorDeAtualizacaoDaProposta.EnviarEmail(
                    _proposta,
                    $"Proposta nº {_proposta.Id} do associado {_proposta.Associado.Nome} foi encaminhada para Célula de Digitação",
                    _proposta.Colaborador.Usuario, _proposta.TecnicoAgronomo?.Usuario);
            }
            catch
            {
                // ignored
            }

            // The updater's own notification goes out last; it reads the proposal loaded during
            // its Atualizar call, so it depends on that call having run on the same instance.
            _atualizadorDeCadastro.EnviarEmails();
        }
    }
}
