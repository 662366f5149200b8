/*
 * Builds the data for the Sureg analysis screen of one proposal: a detailed proposal view model
 * and the economic group of its associate. Selecionar stores the proposal, the user and whether
 * that user holds the proposal's checkout in instance fields. It then calls ObterProposta and
 * ObterGrupoEconomico, which read that shared state instead of taking parameters. Without the
 * checkout, only summary and associate data are filled and the group is null. With it, values
 * saved in the Sureg analysis generally take precedence, and proposal or helper-derived values
 * fill in when the analysis or the field is absent.
 */
using System.Linq;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Excecoes;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.GruposEconomicos;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.MundoAtual;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.ViewModels.AnalisesDaSureg;
using ParceiroRural.Domain.ViewModels.Propostas;
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.ViewModels;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public sealed class SelecionadorDePropostaNaAnaliseDaSureg : ISelecionadorDePropostaNaAnaliseDaSureg
    {
        private readonly IParceiroRuralContext _context;
        private readonly IGeradorDeHistorico _geradorDeHistorico;
        private readonly IApresentadorDeGrupoEconomico _apresentadorDeGrupoEconomico;
        /// <summary>
        /// Per-call state written by Selecionar and read by the private builders. Because it lives
        /// in fields, each Selecionar call overwrites it, so calls on one instance must not
        /// overlap.
        /// </summary>
        private Proposta _proposta;
        private Usuario _usuario;
        private bool _estaEmCheckout;

        public SelecionadorDePropostaNaAnaliseDaSureg(
            IGeradorDeHistorico geradorDeHistorico,
            IParceiroRuralContext context,
            IApresentadorDeGrupoEconomico apresentadorDeGrupoEconomico
        )
        {
            _geradorDeHistorico = geradorDeHistorico;
            _context = context;
            _apresentadorDeGrupoEconomico = apresentadorDeGrupoEconomico;
        }

        /// <summary>
        /// Returns both view models as a tuple; the grupoEconomico element is null when the user
        /// does not hold the checkout.
        /// </summary>
        public (PropostaEmAnaliseDaSuregViewModel viewModel, GrupoEconomicoViewModel grupoEconomico) Selecionar(
            Proposta proposta,
            Usuario usuario

        )
        {
            _usuario = usuario;
            _proposta = proposta;

            // Only the collaborator whose id is recorded as the checkout holder gets the full
            // view; any other user, or a proposal held by nobody, yields false.
            _estaEmCheckout = _proposta.IdColaboradorCheckout == _usuario.Id;

            // Both builders depend on the three fields assigned above, so those assignments must
            // happen before this line. The tuple elements are evaluated left to right.
            return (ObterProposta(), ObterGrupoEconomico());
        }

        private PropostaEmAnaliseDaSuregViewModel ObterProposta()
        {
            // The proposal may have no Sureg analysis yet, so every read from it below uses a
            // null-conditional with a fallback.
            var analiseDaSureg = _proposta.AnaliseSureg;

            // These summary fields and the associate are filled for every user, with or without
            // the checkout.
            var viewModel = new PropostaEmAnaliseDaSuregViewModel
            {
                Id = _proposta.Id,
                NomeDoCriador = _proposta.Colaborador.Usuario.Nome,
                Valor = _proposta.Valor,
                Associado = ObterAssociado(),
                TipoDeEmprestimo = TipoDeEmprestimoDaPropostaEditadaViewModel.Converter(_proposta.TipoDeEmprestimo),
                Risco = _proposta.Risco,
                TemOcorrenciaSerasa = _proposta.TemOcorrenciaSerasa,
                JustificativaSerasa = _proposta.JustificativaSerasa,
                UtilizouInsumosMelririo = _proposta.UtilizouInsumosMelririo,
                Parecer = _proposta.Parecer,
                ObservacaoDaAnaliseTecnica = _proposta.AnaliseTecnica?.Observacao,
                ObservacaoDaAnaliseCoordenador = analiseDaSureg?.AnaliseCoordenador?.Observacao,
                EstaEmCheckout = _estaEmCheckout,
                FluxoNovo = _proposta.FluxoNovo,
                DataDeAtualizacaoDoCadastro = _proposta.DataDeAtualizacaoDoCadastro
            };

            // Without the checkout the caller gets this partial model; history, collateral,
            // installments and financial fields keep their defaults.
            if ( ! _estaEmCheckout)
                return viewModel;

            var dadosDaProposta = _proposta.DadosDaProposta;
            viewModel.Periodo = _proposta.Periodo;
            viewModel.Juros = _proposta.Juros;
            viewModel.IdIndexadorDeJuros = _proposta.IdIndexadorDeJuros;
            viewModel.IdFinalidade = _proposta.IdFinalidade;
            viewModel.DataInicialDeColheita = _proposta.DataInicialDeColheita;
            viewModel.DataInicialDePlantio = _proposta.DataInicialDePlantio;
            viewModel.DataFinalDeColheita = _proposta.DataFinalDeColheita;
            viewModel.DataFinalDePlantio = _proposta.DataFinalDePlantio;
            viewModel.IdTipoDeSolo = _proposta.IdTipoDeSolo;
            viewModel.IdTipoDeAdDoSolo = _proposta.IdTipoDeAdDoSolo;
            viewModel.IdTipoDeCultivar = _proposta.IdTipoDeCultivar;
            viewModel.IdTipoDeManejo = _proposta.IdTipoDeManejo;
            // A zero or negative quantity is shown as empty rather than 0. For example, 0 becomes
            // null and 12 stays 12.
            viewModel.QuantidadeUnidadeMedida = _proposta.QuantidadeUnidadeMedida <= 0 ? null : (int) _proposta.QuantidadeUnidadeMedida;
            viewModel.PossuiAnaliseTecnica = PropostaHelper.PossuiAnaliseTecnica(_proposta);
            viewModel.ContaCorrenteParaAstec = _proposta.TecnicoAgronomo?.ContaCorrenteParaAstec;
            viewModel.NumeroDeParcelasDaOperacao = _proposta.NumeroDeParcelasDaOperacao;
            viewModel.NumeroDoProjeto = _proposta.NumeroDoProjeto;
            viewModel.TipoDeSubcultura = TipoDeSubculturaViewModel.Converter(_proposta.TipoDeSubcultura);
            viewModel.TipoDeCultura = TipoDeCulturaViewModel.Converter(_proposta.TipoDeCultura);
            viewModel.TecnicoAgronomo = TecnicoAgronomoDaPropostaEditadaViewModel.Converter(_proposta.TecnicoAgronomo);
            viewModel.PreAprovado = PreAprovadoDaPropostaEditadaViewModel.Converter(_proposta.PreAprovado);
            viewModel.CedulaDoProdutorRural = CedulaDoProdutorRuralDaPropostaEditadaViewModel.Converter(_proposta.CedulaDoProdutorRural);
            viewModel.CapacidadeDePagamento = CapacidadeDePagamentoDaPropostaEditadaViewModel.Converter(_proposta.CapacidadeDePagamento);
            // History is generated for this proposal as seen by this user and mapped lazily. The
            // Select runs only when the sequence is enumerated.
            viewModel.Historicos = _geradorDeHistorico.Gerar(_proposta.Id, _usuario.Id)
                .Select(h => h.ConverterParaAnonimo());

            viewModel.Safra = dadosDaProposta?.Safra;
            viewModel.IdRegimeDeCriacao = dadosDaProposta?.IdRegimeDeCriacao;
            viewModel.JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare = dadosDaProposta?.JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare;
            viewModel.Prazo = dadosDaProposta?.Prazo;
            viewModel.Carencia = dadosDaProposta?.Carencia;
            // Flags the analysis has not recorded default to false.
            viewModel.RecomendacaoDeInsumoOcultado = analiseDaSureg?.RecomendacaoDeInsumoOcultado ?? false;
            // The cast to a nullable enum lets ?? apply, so a missing analysis shows NaoAnalisado.
            viewModel.PassivelDeRenovacaoSimplificada = (PassivelDeRenovacaoSimplificada?) analiseDaSureg?.PassivelDeRenovacaoSimplificada ?? PassivelDeRenovacaoSimplificada.NaoAnalisado;
            viewModel.ReceitaAnualBruta = analiseDaSureg?.ReceitaAnualBruta;
            viewModel.ReceitaOperacionalBruta = analiseDaSureg?.ReceitaOperacionalBruta;
            viewModel.RenovacaoSimplificada = analiseDaSureg?.RenovacaoSimplificada ?? false;
            viewModel.OrcamentoPadrao = analiseDaSureg?.OrcamentoPadrao ?? false;
            viewModel.Aquisicao = analiseDaSureg?.Aquisicao ?? false;
            // A saved text is used only when it is not blank; an empty or whitespace-only value
            // falls back to the text derived from the proposal.
            viewModel.ObjetoFinanciado = !string.IsNullOrWhiteSpace(analiseDaSureg?.ObjetoFinanciado)
                ? analiseDaSureg.ObjetoFinanciado
                : PropostaHelper.ObjetoFinanciado(_proposta);
            viewModel.IdEmpreendimento = analiseDaSureg?.IdEmpreendimento;
            viewModel.QuantidadeUnidadeMedidaOcultado =
                analiseDaSureg?.QuantidadeUnidadeMedidaOcultado ?? false;
            viewModel.SistemaDeProducaoOcultado = analiseDaSureg?.SistemaDeProducaoOcultado ?? false;
            viewModel.CulturaIrrigada = analiseDaSureg?.CulturaIrrigada ?? false;
            viewModel.ProdutividadeEsperada = analiseDaSureg?.ProdutividadeEsperada;
            viewModel.ValorPorTonelada = analiseDaSureg?.ValorPorTonelada;
            viewModel.AnoInicialDeProducao = analiseDaSureg?.AnoInicialDeProducao;
            viewModel.AnoFinalDeProducao = analiseDaSureg?.AnoFinalDeProducao;
            viewModel.ProdutividadeEsperadaOcultado = analiseDaSureg?.ProdutividadeEsperadaOcultado ?? false;
            viewModel.PrecoEsperadoDeVenda = analiseDaSureg?.PrecoEsperadoDeVenda;
            viewModel.ReceitaBrutaEsperada = analiseDaSureg?.ReceitaBrutaEsperada;
            // Derived from both the proposal's insurance situation and the analysis; see
            // ObterBemPassivelDeSeguro for the precedence.
            viewModel.BemPassivelDeSeguro = ObterBemPassivelDeSeguro(analiseDaSureg, _proposta);
            viewModel.BemFinanciado = analiseDaSureg?.BemFinanciado;
            viewModel.Subvencao = analiseDaSureg?.Subvencao ?? false;
            viewModel.TemSeguroProagro = ObterSeguroProagro(_proposta);
            viewModel.DataDaApolice = analiseDaSureg?.DataDaApolice;
            viewModel.NumeroDaApolice = analiseDaSureg?.NumeroDaApolice;
            viewModel.IdTipoDeSeguro = analiseDaSureg?.IdTipoDeSeguro;
            viewModel.QualSeguradora = analiseDaSureg?.QualSeguradora;
            viewModel.FoiSeguradoNoBelterel = analiseDaSureg?.FoiSeguradoNoBelterel ?? false;
            viewModel.ValorDoSeguro = analiseDaSureg?.ValorDoSeguro;
            viewModel.AstecSeraFinanciado = analiseDaSureg?.AstecSeraFinanciado ?? false;
            viewModel.ValorDaColheita = analiseDaSureg?.ValorDaColheita;
            viewModel.DataDoPlanejamentoTecnico = analiseDaSureg?.DataDoPlanejamentoTecnico;
            // The analysis value wins; otherwise the periodicity chosen on the proposal is shown.
            viewModel.PeriodicidadeDasParcelas = analiseDaSureg?.PeriodicidadeDasParcelas ?? _proposta.PeriodicidadeDasParcelas;
            viewModel.PrimeiraParcelaDeVencimento = analiseDaSureg?.PrimeiraParcelaDeVencimento;
            // Same blank-text fallback as ObjetoFinanciado, using guarantees derived from the
            // proposal.
            viewModel.GarantiasOferecidas = !string.IsNullOrWhiteSpace(analiseDaSureg?.GarantiasOferecidas) ? analiseDaSureg.GarantiasOferecidas : PropostaHelper.GarantiasOferecidas(_proposta);
            viewModel.DescricaoDoPenhor = analiseDaSureg?.DescricaoDoPenhor;
            // Falls back to the GeoCredito sketch number stored on the proposal when the analysis
            // has no code.
            viewModel.CodigoDoCroqui = analiseDaSureg?.CodigoDoCroqui ?? _proposta.NumeroDoCroquiDoGeoCredito;
            viewModel.IdTipoDeInstrumentoDeCredito = analiseDaSureg?.IdTipoDeInstrumentoDeCredito;
            viewModel.ObservacaoParaContratacao = analiseDaSureg?.ObservacaoParaContratacao;
            viewModel.ObservacaoParaAtualizacaoDoCadastro = analiseDaSureg?.ObservacaoParaAtualizacaoDoCadastro;
            viewModel.Observacao = analiseDaSureg?.Observacao;
            viewModel.ObservacaoParaOTecnico = analiseDaSureg?.ObservacaoParaOTecnico;
            viewModel.ParecerParaSobreposicaoDeArea = analiseDaSureg?.ParecerParaSobreposicaoDeArea;
            // When a technical analysis exists, its financial figures override everything else.
            // Otherwise, with a proposal Valor of 100000 and no Sureg analysis, ValorOrcado is
            // 100000, ValorDoRecursoProprio and ValorDaAstec are 0, and ValorFinanciado is 100000.
            if (PropostaHelper.PossuiAnaliseTecnica(_proposta))
            {
                viewModel.ValorOrcado = _proposta.AnaliseTecnica.ValorOrcado;
                viewModel.ValorDoRecursoProprio = _proposta.AnaliseTecnica.ValorRecursoProprio;
                viewModel.PorcentagemDaAstec = _proposta.AnaliseTecnica.PorcentagemAstec;
                viewModel.ValorDaAstec = _proposta.AnaliseTecnica.ValorAstec;
                viewModel.ValorFinanciado = _proposta.AnaliseTecnica.ValorFinanciado;
            }
            else
            {
                viewModel.ValorOrcado = analiseDaSureg?.ValorOrcado ?? _proposta.Valor;
                viewModel.ValorDoRecursoProprio = analiseDaSureg?.ValorDoRecursoProprio ?? 0;
                viewModel.PorcentagemDaAstec = _proposta.PorcentagemDaAstec;
                viewModel.ValorDaAstec = analiseDaSureg?.ValorDaAstec ?? 0;
                viewModel.ValorFinanciado = _proposta.Valor;
            }

            // If the analysis is null the whole chain is null and ?? gives an empty array; the
            // collection itself is read without a null check.
            viewModel.IdsSistemasDeProducao = analiseDaSureg?.SistemasDeProducao
                .Select(s => s.Id)
                .ToArray() ?? [];

            // Sorting by Id gives a stable display order. These queries are lazy and are
            // materialized by the ToArray calls below.
            var parcelas = analiseDaSureg?.Parcelas.OrderBy(p => p.Id);
            var assinantes = analiseDaSureg?.Assinantes.OrderBy(a => a.Id);
            // Each return link is reduced to its reason, and the reasons are ordered by their own
            // Id, not by the link's.
            var motivosDeDevolucao = analiseDaSureg?.MotivosDeDevolucaoDaAnaliseDaSureg.Select(m => m.MotivoDeDevolucao).OrderBy(a => a.Id);

            // Without an analysis each list becomes an empty array instead of null.
            viewModel.Parcelas = parcelas?.Select(ParcelaDeVencimentoViewModel.Converter).ToArray() ?? [];
            viewModel.Assinantes = assinantes?.Select(AssinanteViewModel.Converter).ToArray() ?? [];
            viewModel.MotivosDeDevolucao = motivosDeDevolucao?.Select(MotivoDeDevolucaoViewModel.Converter).ToArray() ?? [];

            // Each mortgage is flattened with its registration number and the registry office
            // description, read through the Matricula and Oficio navigations. Its degrees and
            // intervening parties are copied into nested arrays.
            viewModel.Hipotecas = _proposta.Hipotecas.Select(q =>
                new PropostaEmAnaliseDaSuregViewModel.Hipoteca
                {
                    Id = q.Id,
                    IdMatricula = q.IdMatricula,
                    AvaliacaoDoImovel = q.AvaliacaoDoImovel,
                    Cobertura = q.Cobertura,
                    Numero = q.Matricula.Numero,
                    Oficio = q.Matricula.Oficio.Descricao,
                    NecessitaHabitaSe = q.NecessitaHabitaSe,
                    PossuiHabitaSe = q.PossuiHabitaSe,
                    Residencial = q.Residencial,
                    ResidenciaDoTomadorDeCredito = q.ResidenciaDoTomadorDeCredito,
                    UtilizaMaisDeVintePorcentoDeFinsNaoResidenciais = q.UtilizaMaisDeVintePorcentoDeFinsNaoResidenciais,
                    RendaAnualGeradaPeloImovel = q.RendaAnualGeradaPeloImovel,
                    DispoeDeOutrasRendas = q.DispoeDeOutrasRendas,
                    TodosGrausDePrecedentesSaoEmFavorDaCooperativa = q.TodosGrausDePrecedentesSaoEmFavorDaCooperativa,
                    CodigoDoCroqui = q.CodigoDoCroqui,
                    Graus = q.Graus.Select(g =>
                        new PropostaEmAnaliseDaSuregViewModel.GrauDaHipoteca
                        {
                            Id = g.Id,
                            Grau = g.Grau,
                            Valor = g.Valor,
                            Titulo = g.Titulo,
                            Vencimento = g.Vencimento,
                            Liquidado = g.Liquidado
                        }).ToArray(),
                    Intervenientes = q.Intervenientes.Select(g =>
                        new PropostaEmAnaliseDaSuregViewModel.Interveniente
                        {
                            Id = g.Id,
                            Nome = g.Nome
                        }).ToArray()
                }).ToArray();

            return viewModel;
        }

        /// <summary>
        /// Runs for every user, since the summary model always includes the associate.
        /// </summary>
        private AssociadoDaPropostaEmAnaliseDaSuregViewModel ObterAssociado()
        {
            Associado associado = _proposta.Associado;

            // Finds the associate's other active proposals by matching the document rather than
            // the associate id, excludes the current proposal and orders the result by Id. The
            // query runs when ToArray is called below.
            var outrasPropostasAtivasIds = _context.Propostas
                .Where(p => p.Id != _proposta.Id && p.Associado.Documento == associado.Documento &&
                            StatusDaPropostaAgrupado.Ativas.Contains(p.Status))
                .OrderBy(p => p.Id)
                .Select(p => p.Id);

            var viewModel = new AssociadoDaPropostaEmAnaliseDaSuregViewModel
            {
                Id = associado.Id,
                Nome = associado.Nome,
                ContaCorrente = associado.ContaCorrente,
                Documento = associado.Documento,
                Telefone = associado.Telefone,
                NomeDaUnidade = associado.UnidadeDeAtendimento.Nome,
                NomeDaRegiao = associado.UnidadeDeAtendimento.Regiao.Nome,
                IdsDeOutrasPropostasAtivas = outrasPropostasAtivasIds.ToArray(),
                IdUnidadeAtendimento = associado.IdUnidadeAtendimento,
                DataDeNascimento = associado.DataDeNascimento,
                Idade = associado.DataDeNascimento?.Idade()
            };

            // Socio-environmental eligibility and embargo records are looked up by document, and
            // the first match is taken. When no record matches, null is passed to the converters
            // as is.
            AssociadoSocioambientalElegivel socioambientalElegivel = _context.AssociadosSocioambientalElegiveis
                .FirstOrDefault(a => a.Documento == _proposta.Associado.Documento);
            AssociadoSocioambientalEmbargado socioambientalEmbargado = _context.AssociadosSocioambientalEmbargados
                .FirstOrDefault(a => a.Documento == _proposta.Associado.Documento);

            viewModel.SocioambientalElegivel =
                AssociadoSocioambientalElegivelViewModel.Converter(socioambientalElegivel);
            viewModel.SocioambientalEmbargado =
                AssociadoSocioambientalEmbargadoViewModel.Converter(socioambientalEmbargado);

            viewModel.Excecao = ExcecaoViewModel.Converter(associado.Excecao);

            return viewModel;
        }

        /// <summary>
        /// The group lookup uses the associate's current account and the proposal id, and it runs
        /// only for the checkout holder.
        /// </summary>
        private GrupoEconomicoViewModel ObterGrupoEconomico()
        {
            return _estaEmCheckout
                ? _apresentadorDeGrupoEconomico.Apresentar(_proposta.Associado.ContaCorrente, _proposta.Id)
                : null;
        }

        /// <summary>
        /// An insurance situation of ComSeguro or Proagro on the proposal forces Sim, whatever the
        /// analysis recorded. Otherwise the analysis value is used, or NaoAnalisado when there is
        /// no analysis.
        /// </summary>
        private PassivelDeSeguro ObterBemPassivelDeSeguro(AnaliseSureg analise, Proposta proposta)
        {
            SituacaoDoSeguro[] situacoesComSeguro =
            {
                SituacaoDoSeguro.ComSeguro,
                SituacaoDoSeguro.Proagro
            };
            if (proposta.SituacaoDoSeguro.HasValue && situacoesComSeguro.Contains(proposta.SituacaoDoSeguro.Value))
                return PassivelDeSeguro.Sim;

            return analise?.BemPassivelDeSeguro ?? PassivelDeSeguro.NaoAnalisado;
        }

        private static bool ObterSeguroProagro(Proposta proposta)
        {
            SituacaoDoSeguro[] situacoesComProagro =
            {
                SituacaoDoSeguro.Proagro
            };
            // ?? binds more loosely than &&, so a non-null value saved in the analysis wins. With
            // no analysis or no saved value, the result is true only when the proposal's situation
            // is Proagro. For example, a saved false combined with situation Proagro returns
            // false.
            return proposta.AnaliseSureg?.TemSeguroProagro ?? proposta.SituacaoDoSeguro.HasValue && situacoesComProagro.Contains(proposta.SituacaoDoSeguro.Value);
        }
    }
}
