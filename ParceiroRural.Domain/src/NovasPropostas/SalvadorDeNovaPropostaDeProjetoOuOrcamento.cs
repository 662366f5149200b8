/*
 * Updates an existing proposal with the project or budget data from a request, then saves an
 * optional budget attachment. SalvarAsync loads the proposal into instance fields through Iniciar.
 * The private steps then read and change that shared state in a fixed order inside one ambient
 * transaction, and each step calls SaveChanges. Per-call state lives in fields, so calls on one
 * instance must not overlap.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.NovasPropostas;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;

namespace ParceiroRural.Domain.NovasPropostas
{
    public class SalvadorDeNovaPropostaDeProjetoOuOrcamento : ISalvadorDeNovaPropostaDeProjetoOuOrcamento
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeAnexos _salvadorDeAnexo;
        private Proposta _proposta;
        private NovaPropostaRequest.DadosDoProjetoOuOrcamento _request;
        /// <summary>
        /// True when the proposal had no budget type before this save.
        /// </summary>
        private bool _ehNova;

        public SalvadorDeNovaPropostaDeProjetoOuOrcamento(IParceiroRuralContext context, ISalvadorDeAnexos salvadorDeAnexo)
        {
            _context = context;
            _salvadorDeAnexo = salvadorDeAnexo;
        }

        public async Task SalvarAsync(NovaPropostaRequest.DadosDoProjetoOuOrcamento request, UsuarioSessao usuarioDaSessao)
        {
            Iniciar(request);
            // Enabled async flow keeps the ambient transaction attached across the awaited
            // SaveChangesAsync.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                // Must run before AtualizarProposta, which overwrites TipoDeOrcamento with the
                // request's value.
                _ehNova = !_proposta.TipoDeOrcamento.HasValue;
                AtualizarProposta();
                SalvarDadosDaProposta();
                SalvarTipoDeOrcamentoPadrao();
                SalvarTipoDeOrcamentoNaoPadrao();
                ExcluirAnexos();
                await _context.SaveChangesAsync();
                scope.Complete();
            }

            // The attachment is saved after the scope has completed and been disposed, so a
            // failure here does not undo the proposal changes.
            if (request.AnexoDoOrcamento != null)
            {
                var anexo = request.AnexoDoOrcamento.Converter();
                // If Converter returns null, the call ends without saving any attachment.
                if (anexo == null) return;
                await _salvadorDeAnexo.SalvarAsync(new[] { anexo }, _proposta.Id, usuarioDaSessao.Id);
            }
        }

        private void Iniciar(NovaPropostaRequest.DadosDoProjetoOuOrcamento request)
        {
            _request = request;
            // First throws if no proposal has the id, before any transaction is opened.
            _proposta = _context.Propostas.First(q => q.Id == _request.Id);
        }

        private void SalvarTipoDeOrcamentoPadrao()
        {
            if (_request.TipoDeOrcamento != TipoDeOrcamento.Padrao) return;
            _proposta.Tecnologia = _request.Tecnologia;
            _proposta.ValorParaFinanciamento = _request.ValorParaFinanciamento;
            if (_proposta.TipoDeOrcamento != null)
            {
                // Drops the proposal's link to its budget-type attachment, if one exists, so that
                // SalvarAsync can save a new one.
                var propostaAnexo = _context.PropostaAnexos.FirstOrDefault(q => q.IdProposta == _proposta.Id && q.Anexo.AnexoNecessario.Tipo == TipoDeAnexoNecessario.Orcamento);
                if (propostaAnexo != null)
                {
                    _context.PropostaAnexos.Remove(propostaAnexo);
                }
            }
            _context.SaveChanges();
        }

        private void AtualizarProposta()
        {
            if (_request.TemAstec)
            {
                _proposta.IdTecnicoAgronomo = _request.IdTecnicoAgronomo;
                _proposta.PorcentagemDaAstec = _request.PorcentagemDaAstec;
            }
            else
            {
                _proposta.IdTecnicoAgronomo = null;
                _proposta.PorcentagemDaAstec = null;
            }
            // Thrown before this method's SaveChanges. The scope is then never completed, so none
            // of this save is committed.
            if (_request.TemProtec == false && _request.TipoDeOrcamento == null)
            {
                throw new Exception("Obrigatório selecionar tipo de orçamento");
            }
            _proposta.TemProtec = _request.TemProtec;
            _proposta.NumeroDoCroquiDoGeoCredito = _request.NumeroDoCroquiDoGeoCredito;
            _proposta.NumeroDoProjeto = _request.NumeroDoProjeto;
            _proposta.TipoDeOrcamento = _request.TipoDeOrcamento;
            _proposta.DataInicialDePlantio = _request.DataInicialDePlantio;
            _proposta.DataFinalDePlantio = _request.DataFinalDePlantio;
            _proposta.DataInicialDeColheita = _request.DataInicialDeColheita;
            _proposta.DataFinalDeColheita = _request.DataFinalDeColheita;
            _proposta.IdTipoDeSolo = _request.IdTipoDeSolo;
            _proposta.IdTipoDeAdDoSolo = _request.IdTipoDeAdDoSolo;
            _proposta.IdTipoDeCultivar = _request.IdTipoDeCultivar;
            _proposta.IdTipoDeManejo = _request.IdTipoDeManejo;
            _context.SaveChanges();
        }

        private void SalvarDadosDaProposta()
        {
            // If either end date is missing, any existing DadosDaProposta is left unchanged.
            if (_request.DataFinalDePlantio == null || _request.DataFinalDeColheita == null)
            {
                return;
            }
            var dadosDaProposta = _context.DadosDaPropostas.FirstOrDefault(q => q.IdProposta == _proposta.Id);
            var ehNova = dadosDaProposta == null;
            if (dadosDaProposta == null)
            {
                dadosDaProposta = new DadosDaProposta { IdProposta = _proposta.Id };
            }
            // A planting end in 2023 and a harvest end in 2024 give "2023/2024".
            dadosDaProposta.Safra = $"{_request.DataFinalDePlantio.Value.Year}/{_request.DataFinalDeColheita.Value.Year}";
            if (ehNova)
            {
                _context.DadosDaPropostas.Add(dadosDaProposta);
            }
            _context.SaveChanges();
        }

        private void SalvarTipoDeOrcamentoNaoPadrao()
        {
            if (_request.TipoDeOrcamento == TipoDeOrcamento.Padrao) return;
            // By now this holds the request's type, so a null type leaves the technology and
            // financing value as they are.
            if (_proposta.TipoDeOrcamento == null) return;
            _proposta.Tecnologia = null;
            _proposta.ValorParaFinanciamento = null;
            _context.SaveChanges();
        }

        private void ExcluirAnexos()
        {
            // Skipped for a proposal that had no budget type before this save.
            if (_ehNova)
                return;

            // For a non-standard type, existing budget attachments are removed only when a new
            // file with content is sent. A null attachment counts as empty here.
            if (_request.TipoDeOrcamento != TipoDeOrcamento.Padrao && string.IsNullOrWhiteSpace(_request.AnexoDoOrcamento?.Arquivo.Base64))
            {
                return;
            }
            // Checks IdAnexoNecessario before reaching the AnexoNecessario navigation.
            var anexos = _proposta.PropostaAnexos.Where(q => q.Anexo.IdAnexoNecessario != null && q.Anexo.AnexoNecessario.Tipo.GetValueOrDefault() == TipoDeAnexoNecessario.Orcamento);
            _context.PropostaAnexos.RemoveRange(anexos);
            _context.SaveChanges();
        }
    }
}
