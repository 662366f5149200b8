/*
 * Forwards a proposal to the data-entry cell to await a registration update. It checks the
 * proposal and user with the same PodeEncaminharParaDigitacao validator used for forwarding to
 * data entry, which receives the context, configuration, payment-capacity verifier factory and
 * attachment listers. In one transaction it then records the coordinator send date, sets the
 * CelulaDigitacaoAguardandoAtualizacaoCadastro status, adds a history row and releases the
 * checkout. No notification is sent.
 */
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Validations;
using System;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using System.Transactions;

namespace ParceiroRural.Domain.Propostas
{
    //PR07 - Encaminhar para Atualização de Cadastro
    internal class EncaminhadorParaAtualizacaoDeCadastro : IEncaminhadorParaAtualizacaoDeCadastro
    {
        private readonly IParceiroRuralContext _context;
        private readonly IFabricaDeVerificadorDeCapacidadeDePagamento _fabricaDeVerificadorDeCapacidadeDePagamento;
        private readonly IConfiguracoes _configuracoes;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        private readonly IListadorDeAnexos _listadorDeAnexos;

        private Proposta _proposta;
        private Usuario _usuario;
        /// <summary>
        /// Shared timestamp taken at construction, so the send date, status date and history date
        /// of one call match.
        /// </summary>
        private readonly DateTime _dataAtual = DateTime.Now;

        public EncaminhadorParaAtualizacaoDeCadastro(IParceiroRuralContext context, IFabricaDeVerificadorDeCapacidadeDePagamento fabricaDeVerificadorDeCapacidadeDePagamento, IConfiguracoes configuracoes, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios, IListadorDeAnexos listadorDeAnexos)
        {
            _context = context;
            _fabricaDeVerificadorDeCapacidadeDePagamento = fabricaDeVerificadorDeCapacidadeDePagamento;
            _configuracoes = configuracoes;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
            _listadorDeAnexos = listadorDeAnexos;
        }

        public bool Encaminhar(int idProposta, int idUsuario, out string erro)
        {
            _proposta = _context.Propostas.Find(idProposta);
            _usuario = _context.Usuarios.Find(idUsuario);

            // On a refusal nothing has been changed and erro carries the validator's message.
            if (!Validar(out erro))
                return false;

            using (var scope = new TransactionScope())
            {
                AtualizarProposta();
                GerarHistorico();
                // Releasing the checkout inside the scope ties it to the same save and commit as
                // the status change.
                PropostaHelper.LiberarCheckout(_proposta);

                _context.SaveChanges();

                scope.Complete();
            }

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
            // Besides the status date, DataEnviadoCoordenador is the only proposal date this path
            // sets.
            _proposta.DataEnviadoCoordenador = _dataAtual;
            _proposta.Status = StatusDaProposta.CelulaDigitacaoAguardandoAtualizacaoCadastro;
            _proposta.DataDoUltimoStatus = _dataAtual;
        }

        private void GerarHistorico()
        {
            _context.Historicos.Add(new Historico
            {
                IdProposta = _proposta.Id,
                Data = _dataAtual,
                IdUsuario = _usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAtualizacaoDoCadastro
            });
        }
    }
}
