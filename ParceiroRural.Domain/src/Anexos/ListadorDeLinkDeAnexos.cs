/*
 * Builds the download menu for one proposal's attachments and related documents. Listar loads the
 * proposal and the session user and gathers every attachment reachable from the proposal into
 * _anexos. Each Adicionar step then appends Menu entries to _itens, which is returned sorted by
 * Ordem. The steps share state through the fields, so RecuperarAnexosDaProposta must run before
 * the two attachment steps read _anexos.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Kits;
using System;
using System.Collections.Generic;
using System.Linq;

using Menu = ParceiroRural.Domain.Permissoes.Menu;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Anexos
{
    /// <summary>
    /// Lista os links para download de anexo
    /// </summary>
    sealed class ListadorDeLinkDeAnexos : IListadorDeLinkDeAnexos
    {
        private readonly IParceiroRuralContext _context;
        private readonly IUserSessionService _sessionService;

        /// <summary>
        /// Collects the entries added by every Adicionar method, and nothing here clears it between
        /// calls to Listar.
        /// </summary>
        private readonly System.Collections.Generic.List<Menu> _itens = new List<Menu>();

        private Usuario _usuario;
        private Propostas.Proposta _proposta;
        private List<Anexo> _anexos;

        public ListadorDeLinkDeAnexos(IParceiroRuralContext context, IUserSessionService sessionService)
        {
            _context = context;
            _sessionService = sessionService;
        }

        public List<Menu> Listar(int idProposta)
        {
            _proposta = _context.Propostas.FirstOrDefault(q => q.Id == idProposta);
            // First throws if no row matches the session user's id, while a missing proposal only
            // makes FirstOrDefault return null.
            _usuario = _context.Usuarios.First(q => q.Id == _sessionService.User.Id);

            RecuperarAnexosDaProposta();

            AdicionarAnexosDaProposta();
            AdicionarAnexosAgrupados();
            AdicionarTermoDeQuitacao();
            AdicionarDeclaracaoAssinada();
            AdicionarCedulaDoProdutorRural();

            // OrderBy is stable, so the three fixed documents, all ranked int.MaxValue, come last
            // in the order they were added: settlement term, signed declaration, then rural
            // producer note.
            return _itens.OrderBy(q => q.Ordem).ToList();
        }

        private void RecuperarAnexosDaProposta()
        {
            // Union drops duplicate attachments across the proposal, kit, Sureg analysis and
            // typing-cell analysis sources; a missing kit or analysis adds an empty set instead of
            // failing.
            _anexos = PropostaHelper.Anexos(_proposta)
                .Union((_proposta.Kit?.KitsAnexo ?? new global::System.Data.Linq.EntitySet<KitAnexo>()).Select(q => q.Anexo))
                .Union((_proposta.AnaliseSureg?.AnalisesSuregAnexo ?? new global::System.Data.Linq.EntitySet<AnalisesSureg.AnaliseSuregAnexo>()).Select(q => q.Anexo))
                .Union((_proposta.AnaliseCelulaDigitacao?.AnalisesCelulaDigitacaoAnexo ?? new global::System.Data.Linq.EntitySet<AnalisesCelulaDigitacao.AnaliseCelulaDigitacaoAnexo>()).Select(q => q.Anexo)).ToList();

            // Attachments from the kit history are appended without Union, so one already
            // collected can appear twice.
            if (PropostaHelper.PossuiKit(_proposta) && _proposta.Kit.HistoricosDoKit.Any())
                _anexos.AddRange(_proposta.Kit.HistoricosDoKit.SelectMany(h => h.HistoricoKitAnexos).Select(a => a.Anexo));
        }

        private void AdicionarAnexosDaProposta()
        {
            // Only attachments whose required type is marked for individual presentation in the
            // kit get their own download link.
            foreach (var anexo in _anexos.Where(q => q.AnexoNecessario.ApresentarIndividualmenteNoKit))
            {
                _itens.Add(new Menu()
                {
                    Descricao = anexo.AnexoNecessario.Descricao + " - " + AnexoHelper.DescricaoCompleta(anexo),
                    Action = "Download",
                    Controller = "Anexo",
                    Id = anexo.Id,
                    Ordem = anexo.AnexoNecessario.Ordem
                });
            }
        }

        private void AdicionarAnexosAgrupados()
        {
            // Distinct required-type ids of the collected attachments; for attachments with
            // IdAnexoNecessario 3, 3 and 7 this gives [3, 7].
            var idsAnexoNecessariosDosAnexosExistentes = _anexos.GroupBy(q => q.IdAnexoNecessario).Select(q => q.Key).ToList();

            // A grouping qualifies if any of its required types is in that list, so a grouping of
            // types 7 and 9 is included for the example above.
            var agrupamentosDeAnexos = _context
                .AgrupamentosDeAnexoNecessario
                .Where(q => q.AnexosNecessarios.Select(an => an.Id).Any(idAnexoNecessario => idsAnexoNecessariosDosAnexosExistentes.Contains(idAnexoNecessario)));

            foreach (var g in agrupamentosDeAnexos)
            {
                // The grouped link identifies its target through the proposal and grouping ids in
                // the query string, not through Id.
                _itens.Add(new Menu()
                {
                    Descricao = g.Nome,
                    Action = "DownloadDoAgrupamento",
                    Controller = "Anexo",
                    QueryString = $"?IdProposta={_proposta.Id}&IdAgrupamentoDoAnexoNecessario={g.Id}",
                    Ordem = g.Ordem
                });
            }
        }

        private void AdicionarTermoDeQuitacao()
        {
            // The term is offered only when the proposal is waiting for the return to conclude its
            // kit and the user may conclude an additional kit; if either check fails, it is
            // skipped.
            if (!PropostaHelper.EstaAguardandoRetornoParaConcluirKit(_proposta, _usuario) || !PropostaHelper.PodeConcluirKitAdicional(_proposta, _usuario, true))
                return;

            _itens.Add(new Menu
            {
                Descricao = "Termo de quitação",
                Action = "Create",
                Controller = "TermoDeQuitacao",
                Id = _proposta.Id,
                Ordem = int.MaxValue,
                AtualizarParaKitImpresso = false
            });
        }

        private void AdicionarDeclaracaoAssinada()
        {
            if (!KitHelper.DocumentoDigitalizadoEnviado(_proposta.Kit))
                return;

            _itens.Add(new Menu
            {
                Descricao = "Declaração assinada - " + _proposta.Kit.NomeArquivo,
                Action = "Download",
                Controller = "Kit",
                Id = _proposta.Id,
                Ordem = int.MaxValue,
                AtualizarParaKitImpresso = false
            });
        }

        private void AdicionarCedulaDoProdutorRural()
        {
            // Added only when the proposal has a rural producer note.
            if (_proposta.CedulaDoProdutorRural == null)
                return;

            _itens.Add(new Menu
            {
                Descricao = "Cédula do produtor rural",
                Action = "ImprimirCedulaDoProdutorRural",
                Controller = "Proposta",
                Id = _proposta.Id,
                Ordem = int.MaxValue,
                AtualizarParaKitImpresso = false
            });
        }
    }
}
