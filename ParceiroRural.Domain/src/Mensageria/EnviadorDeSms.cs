/*
 * Sends templated SMS messages about a proposal or a simplified renewal to the associate, the
 * agronomist and the unit managers. A public entry point loads the proposal or renewal into
 * instance fields, the private Enviar looks up each audience's template for the message type, and
 * the per-audience methods fill placeholders from those fields, normalise phone numbers and pass
 * each to Transmitir, which queues a Hangfire job instead of sending directly. Every call
 * overwrites the shared fields, so calls on one instance must not overlap.
 */
using IronBug.Helpers;
using Newtonsoft.Json;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Mensageria.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using ParceiroRural.Domain.Jobs;
using Hangfire;

namespace ParceiroRural.Domain.Mensageria
{
    internal sealed class EnviadorDeSms : IEnviadorDeSms
    {
        private readonly IParceiroRuralContext _context;
        private readonly IConfiguracoes _configuracoes;

        /// <summary>
        /// Per-call state set by Enviar(tipo, idProposta) or EnviarRenovacaoSimplificada and read
        /// by TratarMensagem and the per-audience senders.
        /// </summary>
        private Proposta _proposta;
        private Associado _associado;
        private List<Colaborador> _gerentes;
        private TecnicoAgronomo _tecnico;
        private PrePropostaDoLojista _prePropostaDoLojista;
        /// <summary>
        /// Profiles that make a unit collaborator receive the manager message.
        /// </summary>
        private readonly TipoDeUsuario[] _tiposDeUsuario = new[] { TipoDeUsuario.GerenteUnidadeAtendimento, TipoDeUsuario.GerenteAdministrativoFinanceiro };
        /// <summary>
        /// Matches every non-digit, so Replace with an empty string leaves only digits.
        /// </summary>
        private readonly Regex _regexOnlyNumbers = new Regex("[^0-9]", RegexOptions.Compiled);

        public EnviadorDeSms(IParceiroRuralContext context, IConfiguracoes configuracoes)
        {
            _context = context;
            _configuracoes = configuracoes;
        }

        private void EnviarMensagemDoAssociado(string mensagem)
        {
            // The associate is skipped unless they opted in to SMS and have a non-blank mobile
            // number.
            if (!_associado.GostariaDeReceberInformacoesViaSms)
                return;

            mensagem = TratarMensagem(mensagem);

            if (string.IsNullOrWhiteSpace(_associado.Celular))
                return;

            TransmitirTratado(mensagem, _associado.Celular);
        }

        private void EnviarMensagemDoTecnico(string mensagem)
        {
            if (_tecnico == null)
                return;

            mensagem = TratarMensagem(mensagem);

            // The technician gets the message on every phone of their user, each then filtered by
            // TratarTelefones.
            var numeros = _tecnico.Usuario.Telefones.Select(q => q.Numero).ToArray();

            TransmitirTratado(mensagem, numeros);
        }

        private void EnviarMensagemDoGerente(string mensagemTemplate)
        {
            foreach (var gerente in _gerentes)
            {
                // The template is filled once per manager because {NomeDoGerente} differs, each
                // getting their own first name.
                var mensagem = TratarMensagem(mensagemTemplate);

                if (_gerentes != null)
                {
                    mensagem = mensagem.Replace("{NomeDoGerente}", gerente.Usuario.Nome.Split(' ')[0]);
                }

                var numeros = gerente.Usuario.Telefones.Select(q => q.Numero).ToArray();

                TransmitirTratado(mensagem, numeros);
            }
        }

        private string[] TratarTelefones(params string[] telefones)
        {
            var list = new List<string>();

            foreach (var telefone in telefones)
            {
                // Numbers get country code 55 and lose non-digits. Example: "(11) 8765-4321"
                // becomes "551187654321", whose 12 digits get a 9 at index 4, giving
                // "5511987654321"; "(11) 3456-7890" has 3 at index 4 and is dropped. Results under
                // 12 or over 13 digits are dropped too.
                var numero = _regexOnlyNumbers.Replace("55" + telefone, "");

                if (numero.Length < 12)
                    continue;

                if (numero[4] == '3' || numero[4] == '4') //Telefone Fixo (3 para fixo antigo 4 para novo)
                    continue;

                if (numero.Length == 12)
                    numero = numero.Insert(4, "9");

                if (numero.Length == 13)
                    list.Add(numero);
            }

            return list.ToArray();
        }

        private string TratarMensagem(string mensagem)
        {
            // _associado must be set, as its name is always used. Placeholders get first names
            // only, the text before the first space; the proposal, technician and store
            // placeholders are filled only when their source is set, and unfilled ones stay in the
            // text.
            mensagem = mensagem.Replace("{NomeDoAssociado}", _associado.Nome.Split(' ')[0]);

            if (_proposta != null)
                mensagem = mensagem.Replace("{CodigoDaProposta}", _proposta.Id.ToString());

            if (_tecnico != null)
                mensagem = mensagem.Replace("{NomeDoTecnico}", _tecnico.Usuario.Nome.Split(' ')[0]);

            var lojista = _prePropostaDoLojista?.Lojista;

            if (lojista != null)
            {
                var nomeLoja = lojista.Loja.Nome;

                var nomeLojista = lojista.Usuario.Nome;

                mensagem = mensagem.Replace("{NomeDaLoja}", nomeLoja);

                mensagem = mensagem.Replace("{NomeDaLojista}", nomeLojista);
            }

            // The text is passed to Truncate with a limit of 160 after all placeholders are
            // replaced, so the limit applies to the final text.
            mensagem = mensagem.Truncate(160, false);

            return mensagem;
        }

        private void Enviar(TipoDeMensagemSms tipo)
        {
            // Each audience gets a message only if a template row exists for this type with
            // non-blank text; a missing row just skips that audience.
            var mensagemDoAssociado = _context.MensagensParaAssociado.FirstOrDefault(q => q.Id == tipo);

            if (mensagemDoAssociado != null && !string.IsNullOrWhiteSpace(mensagemDoAssociado.Mensagem))
                EnviarMensagemDoAssociado(mensagemDoAssociado.Mensagem);

            var mensagemDoTecnico = _context.MensagensParaTecnico.FirstOrDefault(q => q.Id == tipo);

            if (mensagemDoTecnico != null && !string.IsNullOrWhiteSpace(mensagemDoTecnico.Mensagem))
                EnviarMensagemDoTecnico(mensagemDoTecnico.Mensagem);

            var mensagemDoGerente = _context.MensagensParaGerente.FirstOrDefault(q => q.Id == tipo);

            if (mensagemDoGerente != null && !string.IsNullOrWhiteSpace(mensagemDoGerente.Mensagem))
                EnviarMensagemDoGerente(mensagemDoGerente.Mensagem);
        }

        public void Enviar(TipoDeMensagemSms tipo, int idProposta)
        {
            // An unknown proposal id returns without sending anything.
            _proposta = _context.Propostas.Find(idProposta);

            if (_proposta == null)
                return;

            _associado = _proposta.Associado;

            _tecnico = _proposta.TecnicoAgronomo;

            _gerentes = RecuperarGerentes(_proposta.UnidadeDeAtendimento);

            // Only the first pre-proposal, if any, supplies the store placeholders.
            _prePropostaDoLojista = _proposta.PrePropostasDoLojista.FirstOrDefault();

            Enviar(tipo);
        }

        /// <summary>
        /// First throws if the renewal id does not exist. _proposta, _tecnico and
        /// _prePropostaDoLojista are cleared here.
        /// </summary>
        public void EnviarRenovacaoSimplificada(TipoDeMensagemSms tipo, int idRenovacaoSimplificada)
        {
            var renovacaoSimplificada = _context.RenovacoesSimplificadas.First(q => q.Id == idRenovacaoSimplificada);

            _proposta = null;

            _tecnico = null;

            _prePropostaDoLojista = null;

            _associado = renovacaoSimplificada.Associado;

            // Managers come from the associate's own service unit, since there is no proposal
            // here.
            _gerentes = RecuperarGerentes(renovacaoSimplificada.Associado.UnidadeDeAtendimento);

            Enviar(tipo);
        }

        private List<Colaborador> RecuperarGerentes(UnidadeDeAtendimento unidadeDeAtendimento)
        {
            // Keeps active users with at least one phone and a Colaborador whose profiles include
            // a type in _tiposDeUsuario.
            var gerentes = unidadeDeAtendimento
                .UsuariosUnidadeDeAtendimento
                .Select(q => q.Usuario)
                .Where(q => q.Ativo && q.Telefones.Any() && q.Colaborador != null)
                .Select(q => q.Colaborador)
                .Where(q => q.Perfis.Any(p => _tiposDeUsuario.Contains(p.TipoUsuario)))
                .ToList();

            return gerentes;
        }

        private void TransmitirTratado(string mensagem, params string[] numeros)
        {
            // Numbers that fail normalisation are dropped, so an empty result sends nothing.
            numeros = TratarTelefones(numeros);

            foreach (var numero in numeros)
                Transmitir(numero, mensagem);
        }

        /// <summary>
        /// Takes the number as given, without normalisation. When SmsHabilitado is off the message
        /// is dropped without notice; otherwise it is queued as a Hangfire background job, so this
        /// returns before any send is attempted.
        /// </summary>
        public void Transmitir(string numero, string mensagem)
        {
            if (!_configuracoes.SmsHabilitado)
                return;

            BackgroundJob.Enqueue<IJobEnviadorDeSms>(job => job.Enviar(numero, mensagem));
        }
    }
}
