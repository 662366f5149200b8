/*
 * Selects proposals in the CelulaDigitacaoAguardandoCadastroDaOperacao status and flattens each
 * one into a PropostaParaAutomacaoListViewModel. Listar first loads two lookup tables from the
 * context into fields. It then queries the qualifying proposals and maps each one, calling three
 * static helpers for the credit line code, the maturity dates and the real-guarantee flag. The
 * lookup fields are filled only by Listar, and they must be loaded before the mapping loop reads
 * them.
 */
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.SistemasDeProducao;
using ParceiroRural.Domain.SistemasDeProducao.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Automacoes
{
    sealed class ListadorDeAutomacao : IListadorDeAutomacao
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Maps each resource type to its product category code. It is reloaded on every Listar
        /// call, so table changes appear in the next listing.
        /// </summary>
        private Dictionary<TipoDeRecurso, string> _codigosDoTipoDeRecurso;
        /// <summary>
        /// Politically exposed persons keyed by document. Only key presence is used, to flag the
        /// proponent.
        /// </summary>
        private Dictionary<string, PessoaPoliticamenteExposta> _pessoasPoliticamenteExpostas;

        public ListadorDeAutomacao(IParceiroRuralContext context) => _context = context;

        public List<PropostaParaAutomacaoListViewModel> Listar()
        {
            // ToDictionary throws if two rows share an Id. Later, the indexer throws
            // KeyNotFoundException when a proposal's resource type has no row here, which aborts
            // the whole listing.
            _codigosDoTipoDeRecurso =
                    _context.CodigosTipoDeRecurso
                            .ToDictionary(q => q.Id, q => q.Codigo);

            // Keyed by Documento, so each document may appear at most once in that table or
            // ToDictionary throws.
            _pessoasPoliticamenteExpostas =
                _context.PessoasPoliticamenteExpostas
                        .ToDictionary(q => q.Documento);

            // A proposal qualifies only if it is in that status, is not marked for manual
            // contracting, and has no cedula number yet (null or an empty string). Ordering by
            // DataDoUltimoStatus puts the longest-waiting proposals first. The entities are only
            // read here, and AsNoTracking keeps them out of the change tracker.
            var query =
                _context.Propostas
                        .AsNoTracking()
                        .Where(q => q.Status == StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao &&
                                    !q.AnaliseCelulaDigitacao.NecessarioContratacaoManual &&
                                    (q.AnaliseCelulaDigitacao.NumeroCedulaSiac == null || q.AnaliseCelulaDigitacao.NumeroCedulaSiac == ""))
                        .OrderBy(q => q.DataDoUltimoStatus);

            var models = new List<PropostaParaAutomacaoListViewModel>();

            foreach (var proposta in query)
            {
                var associado = proposta.Associado;
                var analiseSureg = proposta.AnaliseSureg;

                // Nullable flags and amounts fall back to false or 0 through GetValueOrDefault.
                // The culture code and description use the proposal's culture, else its
                // subculture's parent culture, else an empty string. Each production-system field
                // takes the Codigo of the first system of that type, or 0 when there is none.
                // Property numbers get a leading asterisk, so Numero 123 becomes "*123". Guarantee
                // grades and reinforcements are parallel arrays in Garantias order, and release
                // dates and values are parallel arrays in Parcelas order.
                var model = new PropostaParaAutomacaoListViewModel
                {
                    ContaDoProponente = associado.ContaCorrente,
                    ContasDoAvalistas = proposta.Avalistas.Select(q => q.ContaCorrente).ToArray(),
                    CategoriaDoProduto =
                    _codigosDoTipoDeRecurso[proposta.TipoDeEmprestimo.TipoDeRecurso],
                    CodigoDoProduto = CodigoDaLinhaDeCredito(proposta),
                    NumeroDeParcelas = proposta.NumeroDeParcelasDaOperacao,
                    ImoveisBeneficiados = proposta.AnalisesTecnicaMatriculas.Select(q => $"*{q.Matricula.Numero}").ToArray(),
                    CodigoDaCultura = (proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura)?.Codigo ?? "",
                    Irrigada = analiseSureg.CulturaIrrigada.GetValueOrDefault(),
                    BemPassivelDeSeguro = analiseSureg.BemPassivelDeSeguro.DisplayName(),
                    TemSeguroProagro = analiseSureg.TemSeguroProagro.GetValueOrDefault(),
                    DataDaApolice = analiseSureg.DataDaApolice,
                    NumeroDaApolice = analiseSureg.NumeroDaApolice,
                    Seguradora = analiseSureg.QualSeguradora,
                    Seguro = analiseSureg.TipoDeSeguro?.Nome,
                    FoiSeguradoNoBelterel = analiseSureg.FoiSeguradoNoBelterel,
                    ValorDoSeguro = analiseSureg.ValorDoSeguro,
                    Empreendimento = analiseSureg.Empreendimento?.Codigo ?? "",
                    AreasFinanciadas = proposta.AnalisesTecnicaMatriculas.Select(q => q.AreaFinanciada).ToArray(),
                    TipoDeAgropecuaria = analiseSureg.SistemasDeProducao.FirstOrDefault(q => q.Tipo == TipoDeSistemaDeProducao.TipoDeAgropecuaria)?.Codigo ?? 0,
                    TipoDeIntegracao = analiseSureg.SistemasDeProducao.FirstOrDefault(q => q.Tipo == TipoDeSistemaDeProducao.TipoDeIntegracao)?.Codigo ?? 0,
                    GraoSemente = analiseSureg.SistemasDeProducao.FirstOrDefault(q => q.Tipo == TipoDeSistemaDeProducao.GraoSemente)?.Codigo ?? 0,
                    TipoDeIrrigacao = analiseSureg.SistemasDeProducao.FirstOrDefault(q => q.Tipo == TipoDeSistemaDeProducao.TipoDeIrrigacao)?.Codigo ?? 0,
                    TipoDeCultivo = analiseSureg.SistemasDeProducao.FirstOrDefault(q => q.Tipo == TipoDeSistemaDeProducao.TipoDeCultivo)?.Codigo ?? 0,
                    CicloDaProducaoFaseDaCriacao = analiseSureg.SistemasDeProducao.FirstOrDefault(q => q.Tipo == TipoDeSistemaDeProducao.FaseDeProducao)?.Codigo ?? 0,
                    TipoDeClima = analiseSureg.SistemasDeProducao.FirstOrDefault(q => q.Tipo == TipoDeSistemaDeProducao.TipoDeClima)?.Codigo ?? 0,
                    OrcamentoPadrao = analiseSureg.OrcamentoPadrao.GetValueOrDefault(),
                    ProdutividadeEsperada = analiseSureg.ProdutividadeEsperada,
                    ContaCorrenteAstec = proposta.TecnicoAgronomo?.ContaCorrenteParaAstec,
                    PorcentagemAstec = proposta.PorcentagemDaAstec(),
                    ValorOrcado = analiseSureg.ValorOrcado,
                    ValorDoRecursoProprio = analiseSureg.ValorDoRecursoProprio,
                    ValorPorTonelada = analiseSureg.ValorPorTonelada,
                    DataInicialDoPlantio = proposta.DataInicialDePlantio,
                    DataFinalDoPlantio = proposta.DataFinalDePlantio,
                    DataInicialDaColheita = proposta.DataInicialDeColheita,
                    DataFinalDaColheita = proposta.DataFinalDeColheita,
                    ObjetoDoFinanciamento = analiseSureg.ObjetoFinanciado,
                    Garantia = analiseSureg.GarantiasOferecidas,
                    ValorDaGarantia = analiseSureg.ReceitaBrutaEsperada,
                    GrausDaGarantia = proposta.Garantias.Select(q => q.Grau).ToArray(),
                    LocalizacaoDoBem = analiseSureg.ImoveisBeneficiados,
                    DescricaoDetalhadaDoBem = analiseSureg.DescricaoDoPenhor,
                    PorcentagensDeReforcoMinimoParaAGarantia = proposta.Garantias.Select(q => q.Reforco).ToArray(),
                    NumeroDaProposta = proposta.Id,
                    NumeroDaSolicitacao = proposta.AnaliseCelulaDigitacao?.NumeroCedulaSiac,
                    ParcelasDaLiberacao = analiseSureg.Parcelas.Select(q => q.Vencimento).ToArray(),
                    ParcelasDeVencimento = ParcelaDeVencimento(proposta),
                    NumeroDoCroqui = analiseSureg.CodigoDoCroqui,
                    PessoaPoliticamenteExposta = _pessoasPoliticamenteExpostas.ContainsKey(associado.Documento),
                    PreAprovado = proposta.PreAprovado?.Aprovado ?? false,
                    DescricaoDaCultura = proposta.TipoDeCultura?.Descricao ?? proposta.TipoDeSubcultura?.TipoDeCultura?.Descricao ?? "",
                    TipoDeRecurso = proposta.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao.DisplayName(),
                    ValorDasParcelasDeLiberacao = proposta.AnaliseSureg.Parcelas.Select(q => q.Valor).ToArray(),
                    Rab = analiseSureg.ReceitaAnualBruta,
                    Rob = analiseSureg.ReceitaOperacionalBruta,
                    GarantiaReal = GarantiaReal(proposta),
                    SeguroTranquilidade = proposta.SeguroTranquilidadeFinanceira.DisplayName(),
                    TemProtec = proposta.TemProtec,
                    TemSeguroOuProagro = proposta.TemSeguroOuProagro,
                    TipoDeSolo = proposta.TipoDeSolo?.Nome,
                    TipoDeAdDoSolo = proposta.TipoDeAdDoSolo?.Nome,
                    TipoDeCultivar = proposta.TipoDeCultivar?.Nome,
                    TipoDeManejo = proposta.TipoDeManejo?.Nome
                };

                models.Add(model);
            }

            // Returns an empty list, not null, when no proposal qualifies.
            return models;
        }

        /// <summary>
        /// Chooses the first culture exception of the loan type, in collection order, whose
        /// IdTipoDeCultura matches either the subculture's parent culture or the proposal's own
        /// culture. When none matches, the loan type's own Codigo is used.
        /// </summary>
        private static string CodigoDaLinhaDeCredito(Proposta proposta)
        {
            var codigo =
                proposta.TipoDeEmprestimo
                        .CodigosDeExcecaoPelaCultura
                        .FirstOrDefault(q => (proposta.TipoDeSubcultura != null && q.IdTipoDeCultura == proposta.TipoDeSubcultura.IdTipoCultura) ||
                                             (proposta.TipoDeCultura != null && q.IdTipoDeCultura == proposta.IdTipoDeCultura));
            if (codigo != null)
                return codigo.Codigo;

            return proposta.TipoDeEmprestimo.Codigo;
        }

        /// <summary>
        /// Returns null when there is no final harvest date. Otherwise the base is the final
        /// harvest date plus 60 days, or plus 90 for Pronaf loan types, capped at today plus 360
        /// days. Pronaf yields two dates, the first one month before the second; other types yield
        /// one. Example: a non-Pronaf harvest ending 400 days from today gives 460 days, which
        /// exceeds 360, so the result is today plus 360.
        /// </summary>
        private static DateTime[] ParcelaDeVencimento(Proposta proposta)
        {
            const int diasAposAColheita = 60; //Critério de data de vencimento: Colheita + 60 dias (Pronaf: Colheita + 90 dias)
            const int diasLimiteAPartirDoDiaDoLancamento = 360; //Prazo máximo para efetuar o lançamento: do dia do lançamento de contrato até a data calculada pelo critério anterior ou 360 dias (está linhas SIEX tem validade de Data de Vencimento até 360 dias para liberar o crédito)

            if (proposta.DataFinalDeColheita == null)
                return null;

            var vencimento = proposta.DataFinalDeColheita.Value;
            var hoje = DateTime.Today;

            vencimento = proposta.TipoDeEmprestimo.Pronaf ? vencimento.AddDays(diasAposAColheita + 30) : vencimento.AddDays(diasAposAColheita);

            // The cap is measured from today, not from the harvest. Exactly 360 days ahead is kept
            // because the test is strictly greater.
            if ((vencimento - hoje).TotalDays > diasLimiteAPartirDoDiaDoLancamento)
                vencimento = hoje.AddDays(diasLimiteAPartirDoDiaDoLancamento);

            if (proposta.TipoDeEmprestimo.Pronaf)
            {
                // AddMonths keeps the day of the month when it exists in the earlier month,
                // otherwise it uses that month's last day.
                var vencimentoDoInvestimento = vencimento.AddMonths(-1);
                var vencimentoDoCusteio = vencimento;

                return new DateTime[] { vencimentoDoInvestimento, vencimentoDoCusteio };
            }

            return new DateTime[] { vencimento };
        }

        /// <summary>
        /// Returns false when there are no guarantees, and false when every guarantee is Aval or a
        /// Penhor kind. A single guarantee with any other description, such as Aval plus one other
        /// type, makes it true.
        /// </summary>
        private static bool GarantiaReal(Proposta proposta)
        {
            if (!proposta.Garantias.Any())
                return false;

            // The match is case-sensitive: Descricao must equal "Aval" exactly or contain "Penhor"
            // as written.
            if (proposta.Garantias.All(q => q.TipoDeGarantia.Descricao == "Aval" || q.TipoDeGarantia.Descricao.Contains("Penhor")))
                return false;

            return true;
        }
    }
}
