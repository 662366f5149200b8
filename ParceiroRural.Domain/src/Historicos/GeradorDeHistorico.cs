/*
 * Builds the dated history timeline of one proposal as shown to one user, drawing on the reseller,
 * service unit, technical analysis, regional analysis and coordinator stages. Gerar loads the user
 * and the proposal into fields. Each stage method then appends entries through AdicionarHistorico
 * to a shared list. Gerar finally drops empty entries and sorts the rest newest first. Whether the
 * user is a technician or a collaborator decides which entries, HTML and attachment groups each
 * stage adds.
 */
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.ViewModels.Historicos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Historicos
{
    internal class GeradorDeHistorico : IGeradorDeHistorico
    {
        private readonly IParceiroRuralContext _context;
        private Usuario _usuario;
        private Proposta _proposta;
        /// <summary>
        /// Caches one view model per required attachment, so every group for the same
        /// AnexoNecessario uses the same key instance. Gerar does not clear it, so the cache lasts
        /// across calls on the same instance.
        /// </summary>
        private readonly Dictionary<AnexoNecessario, AnexoNecessarioDoHistoricoViewModel> _anexosNecessarios = new Dictionary<AnexoNecessario, AnexoNecessarioDoHistoricoViewModel>();
        /// <summary>
        /// Shared by all stage methods during one Gerar call and cleared at the start of the next.
        /// </summary>
        private readonly List<HistoricoViewModel> _historicos = new List<HistoricoViewModel>();

        /// <summary>
        /// Only regional analysis attachments with one of these two statuses are shown in the
        /// regional history groups.
        /// </summary>
        private readonly StatusDoAnexo[] _status = new[]
        {
            StatusDoAnexo.Devolvido,
            StatusDoAnexo.Reprovado
        };

        public GeradorDeHistorico(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The stage calls run in a fixed order. Because OrderByDescending is stable, entries with
        /// equal dates keep this append order.
        /// </summary>
        public List<HistoricoViewModel> Gerar(int idProposta, int idUsuario)
        {
            _historicos.Clear();

            _usuario = _context.Usuarios.Find(idUsuario);
            _proposta = _context.Propostas.Find(idProposta);

            GerarHistoricoDaRevenda();
            GerarHistoricoDaUnidadeDeAtendimento();
            GerarHistoricoDaAnaliseTecnica();
            GerarHistoricoDaAnaliseSureg();
            GerarHistoricoDaAnaliseDoCoordenador();

            // An entry is kept only if it has HTML, a note, or at least one non-empty attachment
            // group. For example, a coordinator entry with a blank note and no groups is dropped.
            return _historicos
                .Where(h => !string.IsNullOrWhiteSpace(h.Html)
                    || !string.IsNullOrWhiteSpace(h.Observacao)
                    || h.AgrupamentosDeAnexo.Any(a => a.Value.Any()))
                .OrderByDescending(h => h.Data)
                .ToList();
        }

        /// <summary>
        /// Turns attachments grouped by required attachment into view-model groups. Groups whose
        /// required attachment's LocalUso is not among locaisDeUso are dropped, and so are groups
        /// left with no items. A null grouping gives an empty dictionary.
        /// </summary>
        private Dictionary<AnexoNecessarioDoHistoricoViewModel, AnaliseDoAnexoDoHistoricoViewModel[]> GerarAgrupamentos<TAnexo>(
            IEnumerable<IGrouping<AnexoNecessario, TAnexo>> grupo,
            Func<TAnexo, AnaliseDoAnexoDoHistoricoViewModel> converterAnexo,
            params LocalDeUso[] locaisDeUso)
        {
            if (grupo == null)
            {
                return new Dictionary<AnexoNecessarioDoHistoricoViewModel, AnaliseDoAnexoDoHistoricoViewModel[]>();
            }

            // Looks up the cached view model, or creates and stores one, so repeated required
            // attachments map to one instance.
            AnexoNecessarioDoHistoricoViewModel ObterAnexoNecessario(AnexoNecessario anexoNecessario)
            {
                if (!_anexosNecessarios.TryGetValue(anexoNecessario, out var anexo))
                {
                    _anexosNecessarios.Add(anexoNecessario, anexo = new AnexoNecessarioDoHistoricoViewModel(anexoNecessario));
                }

                return anexo;
            }

            var ret = grupo.ToDictionary(
                g => ObterAnexoNecessario(g.Key),
                g => g.Select(converterAnexo).ToArray());

            ret.RemoveAll(p => !locaisDeUso.Contains(p.Key.LocalUso));
            ret.RemoveAll(p => !p.Value.Any());
            return ret;
        }

        /// <summary>
        /// A null agrupamentosDeAnexo becomes an empty dictionary, so the filter in Gerar can call
        /// Any on it without a null check. Past-version entries pass apresentar as false.
        /// </summary>
        private void AdicionarHistorico(string enviadorPor, DateTime data, string observacao, bool apresentar = true, string html = null, Dictionary<AnexoNecessarioDoHistoricoViewModel, AnaliseDoAnexoDoHistoricoViewModel[]> agrupamentosDeAnexo = null)
        {
            _historicos.Add(new HistoricoViewModel
            {
                EnviadoPor = enviadorPor,
                Data = data,
                Observacao = observacao,
                Apresentar = apresentar,
                Html = html,
                AgrupamentosDeAnexo = agrupamentosDeAnexo ?? new Dictionary<AnexoNecessarioDoHistoricoViewModel, AnaliseDoAnexoDoHistoricoViewModel[]>()
            });
        }

        private void GerarHistoricoDaRevenda()
        {
            // A proposal with no reseller adds no entry. Otherwise only the first reseller is
            // used.
            if (!_proposta.Revendas.Any())
            {
                return;
            }

            var revenda = _proposta.Revendas.First();
            var agrupamentos = GerarAgrupamentos(
                revenda.RevendasAnexo.GroupBy(q => q.Anexo.AnexoNecessario),
                q => new AnaliseDoAnexoDoHistoricoViewModel(q),
                LocalDeUso.Revenda);

            // Technicians still get the reseller note, but with no attachments.
            if (_usuario.EhTecnico())
            {
                agrupamentos.Clear();
            }

            AdicionarHistorico($"{revenda.Vendedor.EmpresaDeRevenda.Nome} (Revenda): {revenda.Vendedor.Usuario.Nome}", revenda.DataDeCriacao, revenda.Parecer, true, null, agrupamentos);
        }

        private void GerarHistoricoDaUnidadeDeAtendimento()
        {
            // Technicians see no service unit entries at all.
            if (_usuario.EhTecnico())
            {
                return;
            }

            // The current proposal entry takes its HTML from HtmlPorVersao. Each past version
            // below gets its own hidden entry.
            AdicionarHistorico($"Agência: {_proposta.Colaborador.Usuario.Nome}", _proposta.DataCriacao, _proposta.Parecer, true, HtmlPorVersao(_proposta));
            foreach (var historicoProposta in _proposta.HistoricosDaProposta)
            {
                // Picks the payment-capacity snapshot saved for that past version, skipping any
                // snapshot whose proposal version equals its regional version.
                var htmlCobertura = historicoProposta.Proposta.HistoricosDaCapacidadeDePagamento.FirstOrDefault(q => q.VersaoDaProposta == historicoProposta.Versao && q.VersaoDaProposta != q.VersaoDaSureg);
                AdicionarHistorico($"Agência: {_proposta.Colaborador.Usuario.Nome}", historicoProposta.DataCriacao, historicoProposta.Parecer, false, htmlCobertura?.Html);
            }
        }

        /// <summary>
        /// Returns the payment-capacity HTML that belongs to the proposal's current version, or
        /// null if there is no payment capacity.
        /// </summary>
        private string HtmlPorVersao(Proposta proposta)
        {
            if (proposta.CapacidadeDePagamento == null)
            {
                return null;
            }

            // The live capacity is used only if it has no regional analysis id, was saved for this
            // proposal version, and its proposal and regional versions differ. Example: proposal
            // version 3, capacity VersaoDaProposta 3, VersaoDaSureg 2, no IdAnaliseSureg gives the
            // live HTML. If VersaoDaProposta were 2, the history would be searched for version 3
            // instead.
            if (!proposta.CapacidadeDePagamento.IdAnaliseSureg.HasValue && proposta.Versao == proposta.CapacidadeDePagamento.VersaoDaProposta && proposta.CapacidadeDePagamento.VersaoDaProposta != proposta.CapacidadeDePagamento.VersaoDaSureg)
            {
                return proposta.CapacidadeDePagamento.Html;
            }

            return proposta.HistoricosDaCapacidadeDePagamento.FirstOrDefault(q => q.VersaoDaProposta == proposta.Versao && q.VersaoDaProposta != q.VersaoDaSureg)?.Html;
        }

        private void GerarHistoricoDaAnaliseTecnica()
        {
            if (!_proposta.PossuiAnaliseTecnica())
            {
                return;
            }

            var analiseTecnica = _proposta.AnaliseTecnica;
            var tecnico = _proposta.TecnicoAgronomo;

            // The current technical analysis is listed only once the proposal has left technical
            // analysis. Its past entries are always listed.
            if (!_proposta.EstaEmAnaliseTecnica())
            {
                AdicionarHistorico($"Análise da ASTEC: {tecnico.Usuario.Nome}", analiseTecnica.DataCriacao, analiseTecnica.Observacao);
            }

            foreach (var historico in analiseTecnica.HistoricosDaDaAnaliseTecnica)
            {
                AdicionarHistorico($"Análise da ASTEC: {tecnico.Usuario.Nome}", historico.DataCriacao, historico.Observacao);
            }
        }

        private void GerarHistoricoDaAnaliseSureg()
        {
            if (!_proposta.PossuiAnaliseSureg())
            {
                return;
            }

            var analiseSureg = _proposta.AnaliseSureg;
            var historicos = _proposta.AnaliseSureg.HistoricosDaAnaliseSureg;

            // The note to the technician carries returned or rejected attachments meant for
            // technical analysis. Technicians see the note without them.
            if (!string.IsNullOrEmpty(analiseSureg.ObservacaoParaOTecnico))
            {
                var anexosDoColaborador = GerarAgrupamentos(
                    analiseSureg?.AnalisesSuregAnexo.Where(q => _status.Contains(q.Status)).GroupBy(q => q.Anexo.AnexoNecessario),
                    q => new AnaliseDoAnexoDoHistoricoViewModel(q),
                    LocalDeUso.AnaliseTecnica);

                if (_usuario.EhTecnico())
                {
                    anexosDoColaborador.Clear();
                }

                AdicionarHistorico($"Célula Analista para o técnico: {analiseSureg.Colaborador.Usuario.Nome}", analiseSureg.DataCriacao, analiseSureg.ObservacaoParaOTecnico, true, null, anexosDoColaborador);
            }

            // Collaborators also get the analyst's note to the proposal creator, with returned or
            // rejected proposal and guarantee attachments.
            if (_usuario.EhColaborador())
            {
                var agrupamentos = GerarAgrupamentos(
                    analiseSureg?.AnalisesSuregAnexo.Where(q => _status.Contains(q.Status)).GroupBy(q => q.Anexo.AnexoNecessario),
                    q => new AnaliseDoAnexoDoHistoricoViewModel(q),
                    LocalDeUso.Proposta, LocalDeUso.Garantia);

                // Regional history is matched by VersaoDaSureg equal to the analysis version; the
                // loop below matches each past entry by its own version.
                var html = analiseSureg.Proposta.HistoricosDaCapacidadeDePagamento.FirstOrDefault(q => q.VersaoDaSureg == analiseSureg.Versao && q.VersaoDaProposta != q.VersaoDaSureg)?.Html
                    ?? analiseSureg.Proposta.CapacidadeDePagamento?.Html;

                // This entry is added only when some payment-capacity HTML, from history or the
                // live capacity, was found.
                if (html != null)
                {
                    AdicionarHistorico($"Célula Analista para o criador: {analiseSureg.Colaborador.Usuario.Nome}", analiseSureg.DataCriacao, analiseSureg.Observacao, true, html, agrupamentos);
                }
            }

            // Past notes to the technician are added as hidden entries for every user.
            foreach (var historico in historicos.Where(q => !string.IsNullOrWhiteSpace(q.ObservacaoParaOTecnico)))
            {
                AdicionarHistorico($"Célula Analista: {historico.NomeColaborador}", historico.DataCriacao, historico.ObservacaoParaOTecnico, false);
            }

            // For collaborators, each past regional analysis becomes a hidden entry with the HTML
            // matched to that analysis version.
            if (_usuario.EhColaborador())
            {
                foreach (var historico in historicos)
                {
                    var html = historico.AnaliseSureg.Proposta.HistoricosDaCapacidadeDePagamento.FirstOrDefault(q => q.VersaoDaSureg == historico.Versao && q.VersaoDaProposta != q.VersaoDaSureg)?.Html
                        ?? historico.AnaliseSureg.Proposta.CapacidadeDePagamento?.Html;
                    AdicionarHistorico($"Célula Analista: {historico.NomeColaborador}", historico.DataCriacao, historico.Observacao, false, html);
                }

                // A plain current entry without HTML or attachments. Gerar keeps it only if its
                // note is not blank.
                AdicionarHistorico($"Célula Analista: {analiseSureg.Colaborador.Usuario.Nome}", analiseSureg.DataCriacao, analiseSureg.Observacao, true);
            }
        }

        private void GerarHistoricoDaAnaliseDoCoordenador()
        {
            // No coordinator history while the proposal is in technical analysis, when there is no
            // coordinator analysis, or for technicians.
            if (_proposta.EstaEmAnaliseTecnica())
            {
                return;
            }

            if (_proposta.AnaliseSureg?.AnaliseCoordenador == null)
            {
                return;
            }

            if (_usuario.EhTecnico())
            {
                return;
            }

            var analise = _proposta.AnaliseSureg;
            // The current coordinator decision is shown. Past decisions follow as hidden entries.
            AdicionarHistorico($"Alçada Coordenador: {_proposta.AnaliseSureg.AnaliseCoordenador.Colaborador.Usuario.Nome}", _proposta.AnaliseSureg.AnaliseCoordenador.DataCriacao, _proposta.AnaliseSureg.AnaliseCoordenador.Observacao);
            foreach (var historico in analise.AnaliseCoordenador.HistoricosAnaliseCoordenador)
            {
                AdicionarHistorico($"Alçada Coordenador: {historico.Colaborador.Usuario.Nome}", historico.DataCriacao, historico.Observacao, false);
            }
        }
    }
}
