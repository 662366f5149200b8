/*
 * Releases a proposal's kit. Liberar loads the proposal and user and records the starting status,
 * then runs validation, data update and messaging in that order, sharing state through instance
 * fields. The update creates the kit on first release and sets the proposal or hybrid status for
 * the chosen flow. It adds history entries and saves once. Messages go out after the save: an
 * agency evaluation, an SMS, and a best-effort email.
 */
using ParceiroRural.Domain.AnalisesCelulaFormalizacao.Models;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Mensageria.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using Serilog;
using System;
using System.Linq;

namespace ParceiroRural.Domain.AnalisesCelulaFormalizacao
{
    internal sealed class LiberadorDeKit : ILiberadorDeKit
    {
        private readonly IParceiroRuralContext _context;
        private readonly IEnviadorDeEmail _enviadorDeEmail;
        private readonly IEnviadorDeSms _enviadorDeSms;
        private readonly IGeradorDeAvaliacoes _geradorDeAvaliacoes;
        /// <summary>
        /// Set once in the constructor, so every date written by a Liberar call on this instance
        /// holds the construction time.
        /// </summary>
        private readonly DateTime _data;
        /// <summary>
        /// Filled by Liberar and read by the private steps, so calls on one instance must not
        /// overlap.
        /// </summary>
        private Proposta _proposta;
        private Usuario _usuario;
        private DadosParaLibrerarKit _dados;
        private StatusDaProposta _statusAtual;

        public LiberadorDeKit(
            IParceiroRuralContext context,
            IEnviadorDeEmail enviadorDeEmail,
            IEnviadorDeSms enviadorDeSms,
            IGeradorDeAvaliacoes geradorDeAvaliacoes)
        {
            _context = context;
            _enviadorDeEmail = enviadorDeEmail;
            _enviadorDeSms = enviadorDeSms;
            _geradorDeAvaliacoes = geradorDeAvaliacoes;
            _data = DateTime.Now;
        }

        public void Liberar(DadosParaLibrerarKit dados)
        {
            _dados = dados;
            _proposta = _context.Propostas.Find(dados.IdProposta);
            _usuario = _context.Usuarios.Find(dados.IdUsuario);
            // Captured before any step changes Status. KitFisico uses this saved value to choose
            // between a first and an additional release.
            _statusAtual = _proposta.Status;

            // Runs before any change, so a request with neither flow selected throws before
            // anything is modified or saved.
            Validar();
            AtualizarDados();
            EnviarMensagens();
        }

        private void Validar()
        {
            if (!_dados.KitAssinaturaEletronica && !_dados.KitFisico)
                throw new Exception("É necessário selecionar um fluxo para o kit percorrer");

            UsuarioHelper.DeveSerResponsavelPelaCelulaFormalizacao(UsuarioHelper.DeveSerColaborador(_usuario));
        }

        private void AtualizarDados()
        {
            // A kit with version 1 is created only on the first release; later releases reuse the
            // existing kit.
            if (_proposta.Kit == null)
            {
                _proposta.Kit = new Kit
                {
                    IdProposta = _proposta.Id,
                    IdColaborador = _usuario.Id,
                    Data = _data,
                    Versao = 1
                };
            }

            // Both flags set make a hybrid kit: KitFisico sets the proposal status, and the
            // signature state goes to Kit.StatusHibrido. Validar rejects both false, so the second
            // branch means electronic only and the third means physical only.
            if (_dados.KitAssinaturaEletronica && _dados.KitFisico)
            {
                KitFisico();
                KitAssinaturaEletronica(false);
            }
            else if (_dados.KitAssinaturaEletronica || !_dados.KitFisico)
            {
                KitAssinaturaEletronica(true);
            }
            else if (!_dados.KitAssinaturaEletronica || _dados.KitFisico)
            {
                KitFisico();
            }

            _proposta.Kit.DataKitLiberado = _data;
            _proposta.Kit.IdColaboradorLiberou = _usuario.Id;
            // The print date is reset on every release, including re-releases of an existing kit.
            _proposta.Kit.DataImpresso = null;

            PropostaHelper.LiberarCheckout(_proposta);
            // History entries added by the kit steps are saved together with the status and kit
            // changes.
            _context.SaveChanges();
        }

        /// <summary>
        /// True sets the proposal status. False sets only Kit.StatusHibrido, keeping the status
        /// KitFisico chose. Either way a history entry is added.
        /// </summary>
        private void KitAssinaturaEletronica(bool colocarStatusNaProposta = true)
        {
            if (colocarStatusNaProposta)
                _proposta.Status = StatusDaProposta.AguardandoAssinaturaEletronica;
            else
                _proposta.Kit.StatusHibrido = StatusDaProposta.AguardandoAssinaturaEletronica;

            _context.Historicos.Add(new Historico
            {
                IdProposta = _proposta.Id,
                Data = _data,
                IdUsuario = _dados.IdUsuario,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAguardandoAssinaturaEletronica
            });
        }

        private void KitFisico()
        {
            var statusDeLiberacao = new[]
            {
                StatusDaProposta.AguardandoLiberacaoDoKit,
                StatusDaProposta.AguardandoLiberacaoDoKitAposPreFormalisticaBndes
            };

            // A proposal that started as AguardandoLiberacaoDoKit becomes KitLiberado. One that
            // started in any status outside the two listed becomes KitAdicionalLiberado.
            _proposta.Status = statusDeLiberacao.Contains(_statusAtual)
                ? StatusDaProposta.KitLiberado
                : StatusDaProposta.KitAdicionalLiberado;

            _context.Historicos.Add(new Historico
            {
                IdProposta = _proposta.Id,
                Data = _data,
                IdUsuario = _dados.IdUsuario,
                AcaoDaProposta = AcaoDaProposta.KitLiberadoParaImpressao
            });
        }

        /// <summary>
        /// Runs after SaveChanges, so a failed message leaves the release saved. Evaluation and SMS
        /// errors reach the caller; only an email error is caught and logged.
        /// </summary>
        private void EnviarMensagens()
        {
            _geradorDeAvaliacoes.Gerar(_proposta.Id, Avaliador.Agencia);
            _enviadorDeSms.Enviar(TipoDeMensagemSms.SuregAoLiberarOKit, _proposta.Id);

            try
            {
                _enviadorDeEmail.LiberacaoDoKit(_proposta);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Erro ao enviar email de liberação do kit");
            }
        }
    }
}
