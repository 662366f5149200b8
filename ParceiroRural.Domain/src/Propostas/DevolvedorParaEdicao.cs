/*
 * Returns a proposal for correction and reports the outcome through a bool and an error string
 * instead of throwing. Devolver eagerly loads the proposal with the related records the later
 * steps read and validates it with PodeDevolverParaEdicao. Inside one TransactionScope it then
 * prepends the reasons of returned attachments to the Sureg observation, releases the checkout,
 * writes Historico entries, snapshots the proposal into a HistoricoDaProposta, moves the proposal
 * to a new version and status, and links the analyses and payment-capacity records to the
 * snapshot. After the commit it sends an SMS when the new status is EdicaoDevolvidoPelaSureg, then
 * an e-mail to the collaborator's user. The steps share state through instance fields and depend
 * on their order.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AcoesDeAnalises;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Mensageria.Enums;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using IronBug.Helpers;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas
{
    internal sealed class DevolvedorParaEdicao : IDevolvedorParaEdicao
    {
        private readonly IParceiroRuralContext _context;
        private readonly IListadorDeAnexos _listadorDeAnexos;

        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        private readonly IEnviadorDeSms _enviadorDeSms;
        private readonly INotificadorDeAtualizacaoDaProposta _notificadorDeAtualizacaoDaProposta;
        /// <summary>
        /// Initialized once per instance, so all Historico entries and dates written by one call
        /// carry the same moment; a reused instance keeps its construction time.
        /// </summary>
        private readonly DateTime _dataAtual = DateTime.Now;

        private Proposta _proposta;
        private AnaliseSureg _analise;
        private Usuario _usuario;
        private HistoricoDaProposta _historicoDaProposta;
        public DevolvedorParaEdicao(IParceiroRuralContext context, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios, IEnviadorDeSms enviadorDeSms, INotificadorDeAtualizacaoDaProposta notificadorDeAtualizacaoDaProposta)
        {
            _context = context;
            _listadorDeAnexos = listadorDeAnexos;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
            _enviadorDeSms = enviadorDeSms;
            _notificadorDeAtualizacaoDaProposta = notificadorDeAtualizacaoDaProposta;
        }

        /// <summary>
        /// Returns false with the validation message and makes no changes when the rules fail; on
        /// success erro is null.
        /// </summary>
        public bool Devolver(int idProposta, int idUsuario, out string erro)
        {

            // FirstOrDefault yields null for an unknown id, and the null-conditional below then
            // leaves _analise null too; Find likewise yields null for an unknown user. All of
            // these reach validation as null rather than throwing here.
            _proposta = _context.Propostas
                .Include(q => q.AnaliseTecnica.HistoricosDaDaAnaliseTecnica)
                .Include(q => q.Associado)
                .Include(q => q.Colaborador.Usuario)
                .Include(q => q.AnaliseSureg.AnalisesSuregAnexo)
                .Include(q => q.AnaliseSureg.HistoricoDaProposta)
                .Include(q => q.PropostaAnexos)
                .Include(q => q.CapacidadeDePagamento)
                .Include(q => q.HistoricosDaCapacidadeDePagamento)
                .FirstOrDefault(q => q.Id == idProposta);

            _analise = _proposta?.AnaliseSureg;
            _usuario = _context.Usuarios.Find(idUsuario);


            if (!Validar(out erro)) return false;

            // GerarHistorico checks the stage while Status is still unchanged. VincularHistorico
            // relies on both the snapshot Id and the new Status that VersionarProposta sets.
            using (var scope = new TransactionScope())
            {
                ComplementarParecer();
                LiberarCheckout();
                GerarHistorico();
                VersionarProposta();
                VincularHistorico();
                _context.SaveChanges();
                scope.Complete();
            }

            // Notifications run after the commit, so the data changes stand even if sending fails;
            // an exception from the SMS step still reaches the caller, unlike e-mail errors.
            EnviarSms();
            EnviarEmails();
            erro = null;
            return true;
        }

        /// <summary>
        /// ValidateStopWhenError reports only the first failing rule through mensagem.
        /// </summary>
        private bool Validar(out string mensagem)
        {
            return new PodeDevolverParaEdicao(_proposta, _usuario, _listadorDeAnexos, _listadorDeAnexosNecessarios)
                .ValidateStopWhenError(out mensagem);
        }

        private void ComplementarParecer()
        {

            // Without a Sureg analysis there is no observation to extend.
            if (_analise == null) return;

            var statusParaCorrecao = new[] { StatusDoAnexo.Reprovado, StatusDoAnexo.Devolvido };

            // Joins the Motivo of every attachment marked Reprovado or Devolvido, one per line.
            var motivo = string.Join("\n", _analise.AnalisesSuregAnexo
                .Where(a => statusParaCorrecao.Contains(a.Status))
                .Select(a => a.Motivo));

            // The reasons go above the existing text with a blank line between. For example,
            // motives "A" and "B" with Observacao "C" give "A\nB\n\nC"; with no such attachments
            // and a null Observacao, the result is just two line breaks.
            _analise.Observacao = $"{motivo}\n\n{_analise.Observacao}";

        }


        private void LiberarCheckout()
        {
            _proposta.LiberarCheckout();
        }

        private void GerarHistorico()
        {
            // In the Sureg stage up to two entries are added, one for each non-blank observation,
            // and the technician entry is hidden from the timeline. Because ComplementarParecer
            // ran first, an Observacao made only of the added line breaks counts as blank and adds
            // no entry.
            if (_proposta.EstaEmAnaliseSureg())
            {
                if (!string.IsNullOrWhiteSpace(_analise.Observacao))
                {
                    _context.Historicos.Add(new Historico
                    {
                        IdProposta = _proposta.Id,
                        Data = _dataAtual,
                        IdUsuario = _usuario.Id,
                        AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaOCriador
                    });
                }

                if (!string.IsNullOrWhiteSpace(_analise.ObservacaoParaOTecnico))
                {
                    _context.Historicos.Add(new Historico
                    {
                        IdProposta = _proposta.Id,
                        Data = _dataAtual,
                        IdUsuario = _usuario.Id,
                        AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAnaliseTecnica,
                        OcultarNoTimeline = true
                    });
                }
            }
            else if (_proposta.EstaEmAnaliseTecnica())
            {
                // In the technical stage a single entry to the creator is always written, whatever
                // the observations hold.
                _context.Historicos.Add(new Historico
                {
                    IdProposta = _proposta.Id,
                    Data = _dataAtual,
                    IdUsuario = _usuario.Id,
                    AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaOCriador
                });
            }

        }



        /// <summary>
        /// Snapshots the proposal's current values first; for example, Versao 2 is stored in the
        /// snapshot while the proposal moves to 3. The dates and opinion cleared below remain only
        /// in the snapshot.
        /// </summary>
        private void VersionarProposta()
        {
            _historicoDaProposta = new HistoricoDaProposta()
            {
                IdProposta = _proposta.Id,
                DataEnviadoAnalisaTecnica = _proposta.DataEnviadoAnalisaTecnica,
                DescricaoTipoCultura = _proposta.TipoDeCultura?.Descricao ?? _proposta.TipoDeSubcultura?.Descricao ?? string.Empty,
                DescricaoTipoEmprestimo = _proposta.TipoDeEmprestimo.Descricao,
                JustificativaSerasa = _proposta.JustificativaSerasa,
                QuantidadeUnidadeMedida = _proposta.QuantidadeUnidadeMedida,
                TemOcorrenciaSerasa = _proposta.TemOcorrenciaSerasa,
                Valor = _proposta.Valor,
                Versao = _proposta.Versao,
                DataCriacao = _proposta.DataCriacao,
                Parecer = _proposta.Parecer,

            };

            // Adds one history attachment for each current PropostaAnexo, keeping only its
            // IdAnexo, plus one history guarantee for each Garantia.
            GerarHistoricosDeAnexos();
            GerarHistoricosDeGarantias();


            _context.HistoricosDaProposta.Add(_historicoDaProposta);
            // Saved before the linking steps so the snapshot has its generated Id; this save still
            // belongs to the caller's transaction scope.
            _context.SaveChanges();



            // The Status set here later decides whether the Sureg analysis is linked and whether
            // an SMS is sent.
            if (_proposta.EstaEmAnaliseTecnica())
            {
                _proposta.Status = StatusDaProposta.EdicaoDevolvidoPeloTecnico;
            }
            else if (_proposta.EstaEmAnaliseSureg())
            {
                _proposta.Status = StatusDaProposta.EdicaoDevolvidoPelaSureg;
            }

            _proposta.Versao++;
            _proposta.DataCriacao = _dataAtual;
            _proposta.DataDoUltimoStatus = _dataAtual;
            _proposta.DataEnviadoAnalisaTecnica = null;
            _proposta.DataEnviadoSureg = null;
            _proposta.Parecer = null;
        }

        private void VincularHistorico()
        {
            VincularHistoricoDaCapag();
            VincularHistoricoDaAnaliseTecnica();
            VincularHistoricoComAnaliseSureg();
        }

        private void GerarHistoricosDeAnexos()
        {
            var historicosDaPropostaAnexo = _proposta.PropostaAnexos.Select(p => new HistoricoDaPropostaAnexo
            {
                IdAnexo = p.IdAnexo
            });

            _historicoDaProposta.HistoricosDaPropostaAnexo.AddRange(historicosDaPropostaAnexo);
        }

        private void GerarHistoricosDeGarantias()
        {
            var historicoDaGarantia = _proposta.Garantias.Select(g => new HistoricoDaGarantia()
            {
                DescricaoTipoGarantia = g.TipoDeGarantia.Descricao,
                Grau = g.Grau,
                JustificativaGrau = g.JustificativaGrau,
            });

            _historicoDaProposta.HistoricoDasGarantias.AddRange(historicoDaGarantia);
        }

        /// <summary>
        /// Makes two separate links: the payment-capacity record itself only while it has no
        /// history entries, and the proposal's newest payment-capacity history entry by Versao
        /// whenever one exists.
        /// </summary>
        private void VincularHistoricoDaCapag()
        {
            var capag = _proposta.CapacidadeDePagamento;

            if (capag != null && !capag.HistoricosDaCapacidadeDePagamento.Any())
            {
                capag.IdHistoricoProposta = _historicoDaProposta.Id;
            }

            var historicoDaCapag = _proposta.HistoricosDaCapacidadeDePagamento.OrderByDescending(q => q.Versao).FirstOrDefault();
            if (historicoDaCapag != null)
            {
                historicoDaCapag.IdHistoricoProposta = _historicoDaProposta.Id;
            }
        }

        private void VincularHistoricoDaAnaliseTecnica()
        {
            var analiseTecnica = _proposta.AnaliseTecnica;

            // An analysis already linked to a snapshot is skipped, along with its history entries.
            if (analiseTecnica == null || analiseTecnica.IdHistoricoProposta.HasValue)
            {
                return;
            }

            analiseTecnica.IdHistoricoProposta = _historicoDaProposta.Id;

            // Only entries that are still unlinked take the new Id, so earlier ones keep their
            // existing link.
            foreach (var historico in analiseTecnica.HistoricosDaDaAnaliseTecnica)
            {
                if (historico.IdHistoricoProposta.HasValue)
                    continue;

                historico.IdHistoricoProposta = _historicoDaProposta.Id;
            }
        }

        private void VincularHistoricoComAnaliseSureg()
        {
            // Only proposals whose Status is now EdicaoDevolvidoPelaSureg have their Sureg
            // analysis linked.
            if (_proposta.Status != StatusDaProposta.EdicaoDevolvidoPelaSureg)
                return;

            _analise.IdHistoricoProposta = _historicoDaProposta.Id;

            foreach (var historico in _analise.HistoricosDaAnaliseSureg)
            {
                if (historico.IdHistoricoProposta.HasValue)
                    continue;

                // Entries already tied to a proposal snapshot or to a technical analysis history
                // are left as they are.
                if (historico.IdHistoricoAnaliseTecnica.HasValue)
                    continue;

                historico.IdHistoricoProposta = _historicoDaProposta.Id;
            }
        }

        private void EnviarSms()
        {
            if (_proposta.Status != StatusDaProposta.EdicaoDevolvidoPelaSureg)
                return;

            var tipoDeMensagem = TipoDeMensagemSms.SuregDevolveAPropostaParaCorrecao;

            // Null observations become empty strings so the length checks below can run;
            // Observacao here already carries the reasons that ComplementarParecer prepended.
            if (_analise.Observacao == null)
            {
                _analise.Observacao = "";
            }

            if (_analise.ObservacaoParaOTecnico == null)
            {
                _analise.ObservacaoParaOTecnico = "";
            }
            // Observacao is trimmed but ObservacaoParaOTecnico is not, so a technician note made
            // of spaces counts as present. For example, Observacao "x" with an empty technician
            // note picks CorrecaoNaAgencia, a blank Observacao with a technician note picks
            // CorrecaoDoTecnico, and both blank keeps the default.
            if (_analise.Observacao.Trim().Length > 0 && _analise.ObservacaoParaOTecnico.Length > 0)
            {
                tipoDeMensagem = TipoDeMensagemSms.SuregDevolveAPropostaParaCorrecao;
            }
            else if (_analise.Observacao.Trim().Length > 0 && _analise.ObservacaoParaOTecnico.Length == 0)
            {
                tipoDeMensagem = TipoDeMensagemSms.SuregDevolveAPropostaParaCorrecaoNaAgencia;
            }
            else if (_analise.Observacao.Trim().Length == 0 && _analise.ObservacaoParaOTecnico.Length > 0)
            {
                tipoDeMensagem = TipoDeMensagemSms.SuregDevolveAPropostaParaCorrecaoDoTecnico;
            }


            _enviadorDeSms.Enviar(tipoDeMensagem, _proposta.Id);
        }

        private void EnviarEmails()
        {

            try
            {
                // The e-mail goes to the user of the proposal's Colaborador, which the Include in
                // Devolver loads together with the Associado named in the subject.
                _notificadorDeAtualizacaoDaProposta.EnviarEmail(_proposta,
                    $"Proposta nº {_proposta.Id} do associado {_proposta.Associado.Nome} foi devolvida para você",
                    _proposta.Colaborador.Usuario);
            }
            catch
            {
                //nao interromper o fluxo principal
            }
        }



    }
}
