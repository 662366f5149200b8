/*
 * Builds a proposal's timeline of dated actions from the context. The sources are the proposal
 * itself, its technical and regional analyses, its kits, its typing-cell analysis and its physical
 * dossiers. Apresentar first loads each source into flat Template lists, putting current rows
 * before history rows. It then picks the version-1 and highest-version proposals, and only after
 * that runs the Preparar and Preencher steps, which read those fields and append to _timelines.
 * The result is sorted newest first, unless the stored proposal action history has more entries
 * than the built list, in which case that history is returned instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronBug.Helpers;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Kits;

namespace ParceiroRural.Domain.Propostas
{
    sealed class ApresentadorDeTimeline : IApresentadorDeTimeline
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Matched not only against proposal ids but also against analysis, kit and dossier id
        /// columns in the queries below.
        /// </summary>
        private int _idProposta;
        /// <summary>
        /// Reassigned to a fresh list at the start of each call to Apresentar, before filling.
        /// </summary>
        private List<ItemDoTimelineViewModel> _timelines;

        /// <summary>
        /// Current proposal rows come first, then history rows; later steps rely on that order when
        /// picking among rows of the same version.
        /// </summary>
        private List<Template> _propostas;
        private List<Template> _analisesTecnicas;
        /// <summary>
        /// First throws when no version-1 row exists, so a proposal without one cannot be
        /// presented.
        /// </summary>
        private Template _primeiraProposta;
        private Template _ultimaProposta;
        private List<Template> _analisesSureg;
        private List<Template> _kits;
       
        public ApresentadorDeTimeline(IParceiroRuralContext context)
        {
            _context = context;
            _timelines = new List<ItemDoTimelineViewModel>();
        }

        public IEnumerable<ItemDoTimelineViewModel> Apresentar(int idProposta)
        {
            _idProposta = idProposta;
            _timelines = new List<ItemDoTimelineViewModel>();

            // The four loads must run before the first and last proposals are chosen and before
            // any Preparar step, because those steps read only the loaded lists.
            PrepararTemplateDePropostas();
            PrepararTemplateDeAnalisesTecnicas();
            PrepararTemplateDeAnalisesSureg();
            PrepararTemplateDeKits();

            _primeiraProposta = _propostas.First(p => p.Versao == 1);
            // The current proposal row is queried first, ordered by version, and history rows are
            // appended after it. The highest version is taken, preferring the current row on a tie.
            _ultimaProposta = _propostas.OrderByDescending(p => p.Versao).First();

            PrepararProposta();
            PrepararAnalisesTecnicas();
            PrepararAnalisesSureg();
            PrepararAnalisesCoordenador();
            PrepararCelulaDigitacao();
            PrepararIntegracao();
            PrepararKit();
            PreencherDossieFisico();
            PreencherRecursos();

            // Newest entries first; entries with equal dates keep the order in which the steps
            // added them.
            _timelines = _timelines.Distinct().OrderByDescending(t => t.Data).ToList();
            
            // The query is not materialized here: Count() runs it once, and the fallback branch
            // runs it again through ToList.
            var historico = _context.Historicos
                .Where(q => q.IdProposta == _idProposta && q.Tipo == TipoDeHistorico.AcaoDaProposta)
                .OrderByDescending(q => q.Data);

            // Example: 9 built entries against 12 stored actions returns the 12 actions, labelled
            // by DisplayName; with 12 against 12, the built timeline is returned.
            if (_timelines.Count < historico.Count())
            {
                return historico
                    .ToList()
                    .Select(q => new ItemDoTimelineViewModel(q.AcaoDaProposta.DisplayName(), q.Data));
            }
            
            return _timelines;
        }

        private void PrepararTemplateDePropostas()
        {
            // Only these current rows carry cancellation, rejection, coordinator and integration
            // dates.
            _propostas =
                _context.Propostas
                    .Where(q => q.Id == _idProposta)
                    .OrderBy(q => q.Versao)
                    .Select(q => new Template
                    {
                        DataCriacao = q.DataCriacao,
                        DataEnviadoAnalisaTecnica = q.DataEnviadoAnalisaTecnica,
                        DataEnviadoSureg = q.DataEnviadoSureg,
                        DataEnviadoIntegracao = q.DataEnviadoCriador,
                        DataRecebimentoIntegracao = q.DataEnviadoCelulaDigitacaoOperacaoCadastrada,
                        DataCancelada = q.DataCancelado,
                        DataReprovada = q.DataReprovado,
                        Versao = q.Versao,
                        DataEnviadoCoordenador = q.DataEnviadoCoordenador
                    })
                    .ToList();

            // History rows set only creation date, technical-analysis send date and version, so
            // their other Template dates stay null.
            _propostas.AddRange(_context.HistoricosDaProposta
                .Where(p => p.IdProposta == _idProposta)
                .Select(p => new Template
                {
                    DataCriacao = p.DataCriacao,
                    DataEnviadoAnalisaTecnica = p.DataEnviadoAnalisaTecnica,
                    Versao = p.Versao
                }));
        }

        private void PrepararTemplateDeAnalisesTecnicas()
        {
            // Current analysis rows first, then history rows matched through IdAnaliseTecnica
            // compared with the proposal id.
            _analisesTecnicas = _context.AnalisesTecnicas
                .Where(a => a.IdProposta == _idProposta)
                .Select(a => new Template { Versao = a.Versao, DataCriacao = a.DataCriacao, DataEnviadoSureg = a.DataEnviadoSureg })
                .ToList();
            _analisesTecnicas.AddRange(_context.HistoricoDasAnalisesTecnicas
                .Where(a => a.IdAnaliseTecnica == _idProposta)
                .Select(a => new Template { Versao = a.Versao, DataCriacao = a.DataCriacao, DataEnviadoSureg = a.DataEnviadoSureg }));
        }

        private void PrepararTemplateDeAnalisesSureg()
        {
            _analisesSureg = _context.AnalisesSureg
                .Where(a => a.IdProposta == _idProposta)
                .Select(a => new Template { Versao = a.Versao, DataCriacao = a.DataCriacao, DataEnviadoCelulaDigitacao = a.DataEnviadoCelulaDigitacao })
                .ToList();
            // Regional history rows carry no typing-cell date, so PrepararCelulaDigitacao reads
            // the highest version, preferring current rows.
            _analisesSureg.AddRange(_context.HistoricosAnaliseSureg
                .Where(a => a.IdAnaliseSureg == _idProposta)
                .Select(a => new Template { Versao = a.Versao, DataCriacao = a.DataCriacao }));
        }

        private void PrepararTemplateDeKits()
        {
            _kits = _context.Kits
                .Where(k => k.IdProposta == _idProposta)
                .Select(k => new Template
                {
                    Versao = k.Versao,
                    DataCriacao = k.Data,
                    DataImpresso = k.DataImpresso,
                    DataKitConcluido = k.DataKitConcluido,
                    DataKitFinalizado = k.DataKitFinalizado,
                    DataKitLiberado = k.DataKitLiberado,
                    DataRecursoLiberado = k.DataRecursoLiberado
                }).ToList();
            // History kit rows leave DataRecursoLiberado null, so PreencherRecursos reports
            // releases only from current kit rows.
            _kits.AddRange(_context.HistoricosKit
                .Where(k => k.IdKit == _idProposta)
                .Select(k => new Template
                {
                    Versao = k.Versao,
                    DataCriacao = k.Data,
                    DataImpresso = k.DataImpresso,
                    DataKitConcluido = k.DataKitConcluido,
                    DataKitFinalizado = k.DataKitFinalizado,
                    DataKitLiberado = k.DataKitLiberado
                }));
        }

        private void PrepararProposta()
        {
            _timelines.Add("Proposta aberta", _primeiraProposta.DataCriacao);

            // Each row above version 1, from either list, yields one creator entry dated at that
            // row's creation.
            foreach (var proposta in _propostas.Where(p => p.Versao > 1))
            {
                _timelines.Add("Envio para o criador", proposta.DataCriacao);
            }
            
            // Cancel, reject, coordinator and integration dates exist only on current rows, so
            // these entries appear only when the highest version is a current row.
            if (_ultimaProposta.DataCancelada != null)
            {
                _timelines.Add("Proposta cancelada", _ultimaProposta.DataCancelada.Value);
            }

            if (_ultimaProposta.DataReprovada != null)
            {
                _timelines.Add("Proposta reprovada", _ultimaProposta.DataReprovada.Value);
            }
        }

        private void PrepararAnalisesTecnicas()
        {
            // Without a first-version send date no ASTEC entry is added at all, even for later
            // analysis versions.
            if (_primeiraProposta.DataEnviadoAnalisaTecnica == null)
            {
                return;
            }

            // Version 1 is dated by the proposal's send date; later versions by each analysis
            // row's creation date.
            _timelines.Add("Envio para a análise da ASTEC", _primeiraProposta.DataEnviadoAnalisaTecnica.Value);

            foreach (var analise in _analisesTecnicas.Where(a => a.Versao > 1))
            {
                _timelines.Add("Envio para a análise da ASTEC", analise.DataCriacao);
            }
        }

        private void PrepararAnalisesSureg()
        {
            // Current rows precede history rows, so a current version-1 analysis is preferred;
            // versions 0 or below are never added.
            var analisePrimeiroItem = _analisesSureg.FirstOrDefault(q => q.Versao == 1);
            if (analisePrimeiroItem != null)
            {
                _timelines.Add("Envio para a análise sede", analisePrimeiroItem.DataCriacao);
            }

            foreach (var analise in _analisesSureg.Where(a => a.Versao > 1))
            {
                _timelines.Add("Envio para a análise sede", analise.DataCriacao);
            }
        }

        private void PrepararAnalisesCoordenador()
        {
            if (_ultimaProposta.DataEnviadoCoordenador != null)
            {
                _timelines.Add("Envio para o coordenador", _ultimaProposta.DataEnviadoCoordenador.Value);
            }
        }

        private void PrepararCelulaDigitacao()
        {
            // Uses the highest version, preferring the current row over history rows on a tie.
            var analiseSureg = _analisesSureg.OrderByDescending(a => a.Versao).FirstOrDefault();
            // Returns when there is no regional analysis or the chosen row has no typing-cell
            // date, which holds for every history row.
            if (analiseSureg?.DataEnviadoCelulaDigitacao == null)
            {
                return; 
            }
            
            _timelines.Add("Envio para atualização do cadastro", analiseSureg.DataEnviadoCelulaDigitacao.Value);
        }

        private void PrepararIntegracao()
        {
           if (_ultimaProposta.DataRecebimentoIntegracao != null)
            {
                _timelines.Add("Retorno para a célula de digitação", _ultimaProposta.DataRecebimentoIntegracao.Value);
            }
        }

        private void PrepararKit()
        {
            // SingleOrDefault throws if the proposal has more than one typing-cell analysis.
            var celula = _context.AnalisesCelulaDigitacao.SingleOrDefault(a => a.IdProposta == _idProposta);
            // Each stage is added only when the previous one has a date, so kits are listed only
            // after credit approval.
            if (celula?.DataCadastroAtualizado == null)
            {
                return;
            }

            _timelines.Add("Envio para o cadastramento da operação", celula.DataCadastroAtualizado.Value);

            if (celula.DataOperacaoCadastrada == null)
            {
                return;
            }

            _timelines.Add("Envio para aprovação de crédito na rede colaborativa", celula.DataOperacaoCadastrada.Value);

            if (celula.DataDaAprovacaoDeCredito == null)
            {
                return;
            }

            _timelines.Add("Envio para liberação do kit", celula.DataDaAprovacaoDeCredito.Value);


            foreach (var kit in _kits)
            {
                // Kits above version 1 get the " adicional" suffix plus an extra release entry at
                // their creation date; for example, a version-2 kit with DataImpresso set also
                // adds "Envio para conclusão do kit adicional".
                var sufixoAdicional = kit.Versao > 1;
                var complemento = sufixoAdicional ? " adicional" : "";

                if (sufixoAdicional)
                {
                    _timelines.Add("Envio para liberação do kit adicional", kit.DataCriacao);
                }

                if (kit.DataKitLiberado != null)
                {
                    _timelines.Add("Envio para impressão do kit" + complemento, kit.DataKitLiberado.Value);
                }

                if (kit.DataImpresso != null)
                {
                    _timelines.Add("Envio para conclusão do kit" + complemento, kit.DataImpresso.Value);
                }

                if (kit.DataKitConcluido != null)
                {
                    _timelines.Add("Envio para finalização do kit" + complemento, kit.DataKitConcluido.Value);
                }

                if (kit.DataKitFinalizado != null)
                {
                    _timelines.Add("Kit finalizado" + complemento, kit.DataKitFinalizado.Value);
                }
            }
        }

        private void PreencherDossieFisico()
        {
            // Dossiers are matched by IdKit against the proposal id and read as the query is
            // enumerated.
            foreach (var dossie in _context.DossiesFisicos.Where(d => d.IdKit == _idProposta))
            {
                if (dossie.DataEnvioInformado != null)
                {
                    _timelines.Add("Envio do dossiê informado", dossie.DataEnvioInformado.Value);
                }

                if (dossie.DataRecebimentoInformado != null)
                {
                    _timelines.Add("Recebimento do dossiê informado", dossie.DataRecebimentoInformado.Value);
                }

                if (dossie.DataFinalizacaoConferencia != null)
                {
                    // Both labels use the finalization date; DossieFisicoHelper.Devolvido chooses
                    // between them.
                    _timelines.Add(
                    DossieFisicoHelper.Devolvido(dossie) ? "Dossiê devolvido para correções" : "Dossiê conferido",
                    dossie.DataFinalizacaoConferencia.Value);
                }
                    
            }
        }

        private void PreencherRecursos()
        {
            // One "Recurso liberado" entry per kit row that has a release date.
            foreach (var kit in _kits.Where(k => k.DataRecursoLiberado != null))
            {
               _timelines.Add("Recurso liberado", kit.DataRecursoLiberado.Value);
            }
        }
    }
}
