/*
 * Handles the posted analysis form for a proposal and three smaller JSON actions that move a
 * proposal onward. AnaliseSureg checks that the stored proposal is in an allowed status and reads
 * dozens of form fields. It updates the proposal through _oldContext in two SubmitOverwrite
 * rounds, then hands the analysis, the per-attachment reviews, the due dates, the payment capacity
 * and the return reasons to AnaliseSuregBLL.Salvar. After that it saves pendencies, the producer
 * note, answers and a typing-cell analysis, and it changes the loan type through _context last of
 * all. The smaller actions run a proposal action and log a Historico entry, or forward the
 * proposal for a registration update.
 */
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Serilog;
using DraleVel.Componentes;
using DraleVel.Domain.Excecoes;
using TelroZa.BLL;
using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.Components;
using TelroZa.Context;
using PrivatraUtil3;
using Historico = ParceiroRural.Domain.Historicos.Historico;
using Log = Serilog.Log;

namespace DraleVel.Controllers;

public sealed partial class PropostaController : BaseController
{
    #region Actions

    /// <summary>
    /// Takes the posted Proposta, AnaliseTecnica and DadosDaProposta along with raw Request.Form
    /// values, and always ends in a redirect. It goes back to this proposal's AnaliseSureg page on
    /// success, or to the dashboard when an ExpectedException is raised.
    /// </summary>
    [System.Web.Mvc.HttpPost]
    public async Task<ActionResult> AnaliseSureg(Proposta proposta, AnaliseTecnica analiseTecnica, DadosDaProposta dadosDaProposta)
    {
        // Read once so that every pendency created near the end of this action carries the same
        // marking time.
        var dataAtual = _data;

        // This group of statuses decides whether the proposal may still receive this analysis.
        var statusPermitidos = StatusDaPropostaAgrupado.AnaliseSureg.ToList();

        try
        {
            // Looked up through _context; this instance supplies the status check and the loan
            // type used for Composicao further down.
            var e = await _context.Propostas.FindAsync(proposta.Id);

            // A status outside the group raises ExpectedException, which the catch block turns
            // into an error message and a dashboard redirect before anything is written.
            if (!(statusPermitidos.Contains(e.Status)))
            {
                throw new ExpectedException("Essa proposta não está em análise!");
            }

            // When the conversion yields null, GetValueOrDefault stores 0 as the rate on the
            // proposal.
            var Juros = Request.Form["Juros"].To<decimal?>().GetValueOrDefault();

            var Periodo = Request.Form["Periodo"].ToInt32();

            // Kept nullable: this value and the other soil, cultivar, handling, installment and
            // purpose ids are assigned to propostaBanco unconditionally below, so a null here
            // replaces whatever was stored.
            var IdIndexadorDeJuros = Request.Form["IdIndexadorDeJuros"].To<int?>();

            var Observacao = Request.Form["Observacao"];

            var ObservacaoParaOTecnico = Request.Form["ObservacaoParaOTecnico"];

            var ObjetoFinanciado = Request.Form["ObjetoFinanciado"];

            var GarantiasOferecidas = Request.Form["GarantiasOferecidas"];

            var ImoveisBeneficiados = Request.Form["ImoveisBeneficiados"];

            var PassivelDeRenovacaoSimplificada = Request.Form["PassivelDeRenovacaoSimplificada"].ToInt32();

            var BemPassivelDeSeguro = Request.Form["BemPassivelDeSeguro"].ToInt32();

            var AstecSeraFinanciado = Request.Form["AstecSeraFinanciado"].ToBoolean();

            var Subvencao = Request.Form["Subvencao"].ToBoolean();

            var BemFinanciado = Request.Form["BemFinanciado"];

            var QualSeguradora = Request.Form["QualSeguradora"];

            var FoiSeguradoNoBelterel = Request.Form["FoiSeguradoNoBelterel"].ToBoolean();

            var Aquisicao = Request.Form["Aquisicao"].ToBoolean();

            var DataDaApolice = Request.Form["DataDaApolice"].ToDateTimeOrNull();

            var NumeroDaApolice = Request.Form["NumeroDaApolice"];

            var IdTipoDeSeguro = Request.Form["IdTipoDeSeguro"].To<int?>();

            var IdTipoDeInstrumentoDeCredito = Request.Form["IdTipoDeInstrumentoDeCredito"].To<int?>();

            var IdEmpreendimento = Request.Form["IdEmpreendimento"].To<int?>();

            var ValorDoSeguro = Request.Form["ValorDoSeguro"].To<decimal?>();

            var TemSeguroProagro = Request.Form["TemSeguroProagro"].ToBoolean();

            var RenovacaoSimplificada = Request.Form["RenovacaoSimplificada"].ToBoolean();

            var OrcamentoPadrao = Request.Form["OrcamentoPadrao"].ToBoolean();

            var NumeroDeParcelasDaOperacao = Request.Form["NumeroDeParcelasDaOperacao"].To<int?>();

            var PeriodicidadeDasParcelas = Request.Form["PeriodicidadeDasParcelas"].To<int?>();

            var CulturaIrrigada = Request.Form["CulturaIrrigada"].ToBoolean();

            var ValorPorTonelada = Request.Form["ValorPorTonelada"].To<decimal?>();

            var ProdutividadeEsperada = Request.Form["ProdutividadeEsperada"].To<decimal?>();

            var ReceitaBrutaEsperada = Request.Form["ReceitaBrutaEsperada"].To<decimal?>();

            var PrecoEsperadoDeVenda = Request.Form["PrecoEsperadoDeVenda"].To<decimal?>();

            var DataInicialDePlantio = Request.Form["DataInicialDePlantio"].ToDateTimeOrNull();

            var DataFinalDePlantio = Request.Form["DataFinalDePlantio"].ToDateTimeOrNull();

            var DataInicialDeColheita = Request.Form["DataInicialDeColheita"].ToDateTimeOrNull();

            var DataFinalDeColheita = Request.Form["DataFinalDeColheita"].ToDateTimeOrNull();

            var PrimeiraParcelaDeVencimento = Request.Form["PrimeiraParcelaDeVencimento"].ToDateTimeOrNull();

            var AnoInicialDeProducao = Request.Form["AnoInicialDeProducao"].To<int?>();

            var AnoFinalDeProducao = Request.Form["AnoFinalDeProducao"].To<int?>();

            var ValorOrcado = Request.Form["ValorOrcado"].To<decimal?>();

            var ValorRecursoProprio = Request.Form["ValorRecursoProprio"].To<decimal?>();

            var PorcentagemAstec = Request.Form["PorcentagemAstec"].To<decimal?>();

            var ValorAstec = Request.Form["ValorAstec"].To<decimal?>();

            var ReceitaAnualBruta = Request.Form["ReceitaAnualBruta"].To<decimal?>();

            var ReceitaOperacionalBruta = Request.Form["ReceitaOperacionalBruta"].To<decimal?>();

            var DataDoPlanejamentoTecnico = Request.Form["DataDoPlanejamentoTecnico"].ToDateTimeOrNull();

            var SistemaDeProducaoOcultado = Request.Form["SistemaDeProducaoOcultado"].ToBoolean();

            var ProdutividadeEsperadaOcultado = Request.Form["ProdutividadeEsperadaOcultado"].ToBoolean();

            var QuantidadeUnidadeMedidaOcultado = Request.Form["QuantidadeUnidadeMedidaOcultado"].ToBoolean();

            var RecomendacaoDeInsumoOcultado = Request.Form["RecomendacaoDeInsumoOcultado"].ToBoolean();

            var ObservacaoParaContratacao = Request.Form["ObservacaoParaContratacao"];

            var ObservacaoParaAtualizacaoDoCadastro = Request.Form["ObservacaoParaAtualizacaoDoCadastro"];

            var ParecerParaSobreposicaoDeArea = Request.Form["ParecerParaSobreposicaoDeArea"];

            var QuantidadeDeAnimaisBeneficiados = Request.Form["QuantidadeDeAnimaisBeneficiados"].To<int?>();

            // Applied only at the very end through _context, so every earlier step still works
            // with the loan type already stored.
            var IdTipoDeEmprestimo = Request.Form["IdTipoDeEmprestimo"].To<int?>();

            var ValorDaColheita = Request.Form["ValorDaColheita"].To<decimal?>();

            var DescricaoDoPenhor = Request.Form["DescricaoDoPenhor"].IsEmptyThenNull();

            var CodigoDoCroqui = Request.Form["CodigoDoCroqui"].To<int?>();

            var IdTipoDeSolo = Request.Form["IdTipoDeSolo"].To<int?>();

            var IdTipoDeAdDoSolo = Request.Form["IdTipoDeAdDoSolo"].To<int?>();

            var IdTipoDeCultivar = Request.Form["IdTipoDeCultivar"].To<int?>();

            var IdTipoDeManejo = Request.Form["IdTipoDeManejo"].To<int?>();

            // Applied only when present; an empty field leaves the stored technician untouched.
            var IdTecnicoAgronomo = Request.Form["IdTecnicoAgronomo"].To<int?>();

            // Also used to look up the purpose record whose code and name are copied onto the
            // proposal.
            var IdFinalidade = Request.Form["IdFinalidade"].To<int?>();

            // When the asset was not insured with Belterel, any posted insurance value is
            // discarded and replaced by the fixed amount below.
            if (!FoiSeguradoNoBelterel)
            {
                ValorDoSeguro = 0.01m;
            }

            // Every form key of the form "Motivo_{id}" marks an attachment under review; for
            // example "Motivo_42" yields 42. This list drives the reviews, the due-date updates
            // and the pendencies built further down.
            var anexosAAnalisar = Request.Form.AllKeys
                .Where(a => a.StartsWith("Motivo_"))
                .Select(c => c.Replace("Motivo_", "").ToInt32(0))
                .ToList();

            var sistemasDeProducao = SistemaDeProducaoRequestHelper.AnaliseSuregSistemasDeProducao(Request);

            // Built in memory only; it is persisted later by AnaliseSuregBLL.Salvar. The three
            // money fields fall back to 0 when their form values are missing.
            var analiseSureg = new AnaliseSureg
            {
                IdColaborador = Usuario.Id,
                Observacao = Observacao,
                ObjetoFinanciado = ObjetoFinanciado,
                GarantiasOferecidas = GarantiasOferecidas,
                ImoveisBeneficiados = ImoveisBeneficiados,
                ObservacaoParaOTecnico = ObservacaoParaOTecnico,
                IdProposta = proposta.Id,
                PassivelDeRenovacaoSimplificada = PassivelDeRenovacaoSimplificada,
                BemPassivelDeSeguro = BemPassivelDeSeguro,
                AstecSeraFinanciado = AstecSeraFinanciado,
                Subvencao = Subvencao,
                BemFinanciado = BemFinanciado,
                QualSeguradora = QualSeguradora,
                FoiSeguradoNoBelterel = FoiSeguradoNoBelterel,
                Aquisicao = Aquisicao,
                TemSeguroProagro = TemSeguroProagro,
                RenovacaoSimplificada = RenovacaoSimplificada,
                OrcamentoPadrao = OrcamentoPadrao,
                PeriodicidadeDasParcelas = PeriodicidadeDasParcelas,
                CulturaIrrigada = CulturaIrrigada,
                ValorPorTonelada = ValorPorTonelada,
                ProdutividadeEsperada = ProdutividadeEsperada,
                ReceitaBrutaEsperada = ReceitaBrutaEsperada,
                PrecoEsperadoDeVenda = PrecoEsperadoDeVenda,
                AnoInicialDeProducao = AnoInicialDeProducao,
                AnoFinalDeProducao = AnoFinalDeProducao,
                DataDaApolice = DataDaApolice,
                NumeroDaApolice = NumeroDaApolice,
                IdTipoDeInstrumentoDeCredito = IdTipoDeInstrumentoDeCredito,
                IdEmpreendimento = IdEmpreendimento,
                IdTipoDeSeguro = IdTipoDeSeguro,
                ValorDoSeguro = ValorDoSeguro,
                ReceitaAnualBruta = ReceitaAnualBruta,
                ReceitaOperacionalBruta = ReceitaOperacionalBruta,
                DataDoPlanejamentoTecnico = DataDoPlanejamentoTecnico,
                SistemaDeProducaoOcultado = SistemaDeProducaoOcultado,
                ProdutividadeEsperadaOcultado = ProdutividadeEsperadaOcultado,
                QuantidadeUnidadeMedidaOcultado = QuantidadeUnidadeMedidaOcultado,
                RecomendacaoDeInsumoOcultado = RecomendacaoDeInsumoOcultado,
                ObservacaoParaContratacao = ObservacaoParaContratacao,
                ObservacaoParaAtualizacaoDoCadastro = ObservacaoParaAtualizacaoDoCadastro,
                ParecerParaSobreposicaoDeArea = ParecerParaSobreposicaoDeArea,
                ValorDaColheita = ValorDaColheita,
                ValorOrcado = ValorOrcado.GetValueOrDefault(),
                ValorDoRecursoProprio = ValorRecursoProprio.GetValueOrDefault(),
                ValorDaAstec = ValorAstec.GetValueOrDefault(),
                DescricaoDoPenhor = DescricaoDoPenhor,
                CodigoDoCroqui = CodigoDoCroqui,
                PrimeiraParcelaDeVencimento = PrimeiraParcelaDeVencimento,
                AnaliseSuregSistemaDeProducaos = sistemasDeProducao.ToEntitySet(),
#pragma warning disable CS0612
                ParcelaDeVencimentos = ParcelaDeVencimentoRequestHelper.ParcelasDeVencimento(Request).ToEntitySet(),
#pragma warning restore CS0612
                Assinantes = AssinanteRequestHelper.Assinantes(Request).ToEntitySet()
            };

            // One review per attachment, with its reason text and status. The reason ids are read
            // from a comma-separated field, so "3,,7" gives ids 3 and 7, and a missing field gives
            // none. Reviews whose status is 1 are dropped before saving.
            List<AnaliseSuregAnexo> analisesSureg = anexosAAnalisar.Select(idAnexo => new AnaliseSuregAnexo()
            {
                IdAnexo = idAnexo,
                Motivo = Request.Form[$"Motivo_{idAnexo}"],
                Status = Request.Form[$"Status_{idAnexo}"].ToInt32(),
                AnaliseSuregAnexoMotivoAnexos = (Request.Form[$"IdMotivoAnexo_{idAnexo}[]"]?.Split(',') ?? Array.Empty<string>())
                    .Where(q => !string.IsNullOrWhiteSpace(q)).Select(q => q.ToInt32())
                    .Select(idMotivoAnexo => new AnaliseSuregAnexoMotivoAnexo
                    {
                        IdMotivoAnexo = idMotivoAnexo
                    }).ToEntitySet()
            }).Where(a => a.Status != 1).ToList();

            // Only attachments with a parsed due date are kept. The confirmation checkbox stores
            // the current user's id as confirmer, and stores null when unchecked.
            var anexos = anexosAAnalisar
                .Select(idAnexo => new Anexo()
                {
                    Id = idAnexo,
                    DataVencimento = Request.Form[$"Vencimento_{idAnexo}"].ToDateTimeOrNull(),
                    IdColaboradorCorroborouVencimento = Request.Form[$"Confirmado_{idAnexo}"].ToBoolean(false) ? Usuario.Id : (int?)null
                })
                .Where(a => a.DataVencimento.HasValue)
                .ToList();

            // Loaded through _oldContext; all changes made to this instance are written by the
            // SubmitOverwrite calls below.
            var propostaBanco = PropostaBLL.Selecionar(proposta.Id, _oldContext);

            // With a technical analysis, the posted analiseTecnica amounts overwrite the stored
            // ones. The chained assignment puts the same financed amount on both the analysis and
            // the proposal's Valor.
            if (propostaBanco.PossuiAnaliseTecnica())
            {
                propostaBanco.Valor = propostaBanco.AnaliseTecnica.ValorFinanciado = analiseTecnica.ValorFinanciado;

                propostaBanco.AnaliseTecnica.ValorRecursoProprio = analiseTecnica.ValorRecursoProprio;

                propostaBanco.AnaliseTecnica.PorcentagemAstec = analiseTecnica.PorcentagemAstec;

                propostaBanco.AnaliseTecnica.ValorAstec = analiseTecnica.ValorAstec;

                propostaBanco.AnaliseTecnica.ValorOrcado = analiseTecnica.ValorOrcado;
            }
            else
            {
                // Without a technical analysis, only the proposal value and its percentage are
                // updated. The percentage comes from the PorcentagemAstec form field, not from the
                // bound analiseTecnica.
                propostaBanco.Valor = analiseTecnica.ValorFinanciado;

                propostaBanco.PorcentagemDaAstec = PorcentagemAstec;
            }

            // The skip flag is set only when the proposal had no technician before. Replacing an
            // existing technician leaves PularFaseDoTecnico as it was.
            if (IdTecnicoAgronomo.HasValue)
            {
                if (!propostaBanco.IdTecnicoAgronomo.HasValue)
                {
                    propostaBanco.PularFaseDoTecnico = true;
                }

                propostaBanco.IdTecnicoAgronomo = IdTecnicoAgronomo;
            }

            // Overwrites the stored quantity only when the form sends a number.
            if (QuantidadeDeAnimaisBeneficiados.HasValue)
            {
                propostaBanco.QuantidadeUnidadeMedida = QuantidadeDeAnimaisBeneficiados.Value;
            }

            // Set before either branch so that a newly inserted row is linked to this proposal.
            dadosDaProposta.IdProposta = proposta.Id;
            // A new row is inserted whole. For an existing row, only the six fields copied below
            // change, and any other posted values are ignored.
            if (propostaBanco.DadosDaProposta == null)
            {
                _oldContext.DadosDaPropostas.InsertOnSubmit(dadosDaProposta);
            }
            else
            {
                propostaBanco.DadosDaProposta.Safra = dadosDaProposta.Safra;
                propostaBanco.DadosDaProposta.JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare = dadosDaProposta.JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare;
                propostaBanco.DadosDaProposta.Prazo = dadosDaProposta.Prazo;
                propostaBanco.DadosDaProposta.Carencia = dadosDaProposta.Carencia;
                propostaBanco.DadosDaProposta.Raca = dadosDaProposta.Raca;
                propostaBanco.DadosDaProposta.IdRegimeDeCriacao = dadosDaProposta.IdRegimeDeCriacao;
            }

            // First write: stores the value, technician, quantity and proposal-data changes before
            // the agronomic and financial fields are set.
            _oldContext.SubmitOverwrite();

            // These assignments run regardless of the form content, so empty fields clear the
            // stored ids and dates.
            propostaBanco.IdTipoDeSolo = IdTipoDeSolo;

            propostaBanco.IdTipoDeAdDoSolo = IdTipoDeAdDoSolo;

            propostaBanco.IdTipoDeCultivar = IdTipoDeCultivar;

            propostaBanco.IdTipoDeManejo = IdTipoDeManejo;

            propostaBanco.NumeroDeParcelasDaOperacao = NumeroDeParcelasDaOperacao;

            propostaBanco.IdIndexadorDeJuros = IdIndexadorDeJuros;

            propostaBanco.Juros = Juros;

            propostaBanco.Periodo = Periodo;

            propostaBanco.DataInicialDePlantio = DataInicialDePlantio;

            propostaBanco.DataFinalDePlantio = DataFinalDePlantio;

            propostaBanco.DataInicialDeColheita = DataInicialDeColheita;

            propostaBanco.DataFinalDeColheita = DataFinalDeColheita;

            propostaBanco.IdFinalidade = IdFinalidade;

            // Taken from the loan type of e, which is the type stored before any change at the end
            // of this action.
            propostaBanco.Composicao = e.TipoDeEmprestimo.Composicao;

            // With no matching purpose, including a null IdFinalidade, the stored code and name
            // stay as they were while IdFinalidade is still overwritten.
            var finalidade = _oldContext.Finalidades.FirstOrDefault(q => q.Id == IdFinalidade);

            if (finalidade is not null)
            {
                propostaBanco.CodigoDaFinalidade = finalidade.Codigo;

                propostaBanco.NomeDaFinalidade = finalidade.Nome;
            }

            // Second write: persists the agronomic, rate, period and purpose fields set above.
            _oldContext.SubmitOverwrite();

            // Uses the stored IdTipoEmprestimo, not the posted one; First throws
            // InvalidOperationException if no loan type matches.
            var tipoDeEmprestimo = _oldContext.TipoEmprestimos.First(q => q.Id == propostaBanco.IdTipoEmprestimo);

            // Payment capacity is computed from the request, the stored loan type and whether the
            // proposal is pre-approved.
            var capacidadeDePagamento =
                CapacidadeDePagamentoRequestHelper.CapacidadeDePagamento(Request, tipoDeEmprestimo, propostaBanco.PreAprovado);

            var motivosDeDevolucao = MotivoDeDevolucaoRequestHelper.MotivosDeDevolucaoDaAnaliseSureg(Request, Usuario.Id);

            // Persists the analysis together with the attachment reviews, the due-date changes,
            // the payment capacity and the return reasons in one call.
            AnaliseSuregBLL.Salvar(analiseSureg, analisesSureg, anexos, capacidadeDePagamento, motivosDeDevolucao);

            // Versao is read only after Salvar, so the log shows the version the analysis has once
            // saved.
            Log.Information("Salvando a análise da sureg da proposta {IdProposta} ela está com versão {Versao}", proposta.Id, analiseSureg.Versao);

            _salvadorDeCedulaDoProdutorRural.Salvar(proposta.Id,
                CedulaDoProdutorRuralRequestHelper.Carregar(Request));

            // A pendency is built for each analyzed attachment but kept only when its review has
            // status 6. The pendency type is the first comma-separated value of its field, so
            // "4,9" gives 4.
            var pendenciasAnexos = anexosAAnalisar
                .Select(idAnexo => new PendenciaAnexo
                {
                    IdAnexo = idAnexo,
                    IdColaboradorMarcouComoPendencia = Usuario.Id,
                    IdTipoPendencia = Request.Form["TipoPendencia_" + idAnexo].Split(',').First().ToInt32(),
                    Motivo = Request.Form["Motivo_" + idAnexo],
                    IdProposta = proposta.Id,
                    Status = 1, // Pendencia pendente
                    DataMarcadoComoPendencia = dataAtual
                })
                .Where(p => analisesSureg.Any(a => a.IdAnexo == p.IdAnexo && a.Status == 6)) // Pendência
                .ToList();

            // Uses the guarantors bound from the posted proposal, not those loaded from the
            // database.
            PropostaBLL.SalvarCapacidadeDePagamentoDosAvalistas(proposta.Avalistas.ToList());

            PendenciaAnexoBLL.Salvar(proposta.Id, pendenciasAnexos);

            // The recovered attachments feed the typing-cell analysis below; their errors are
            // reported just before the redirect.
            var resultado = await RecuperarAnexos(proposta.Id);

            // Records who submitted the analysis and when, together with the attachments recovered
            // above.
            await AnaliseCelulaDigitacaoBLL.Salvar(new AnaliseCelulaDigitacao
            {
                IdProposta = proposta.Id,
                DataCriacao = _data,
                IdColaborador = Usuario.Id
            }, resultado.Anexos);

            // Both message managers are called for this proposal after the analysis has been
            // stored.
            _gerenciadorDeMensagemDaRevenda.Baixar(proposta.Id);

            _gerenciadorDeMensagensDaPrePropostaDoLojista.Baixar(proposta.Id);

            // Answers are read from the request and saved independently of the analysis entity.
            var respostas = RespostasRequestHelper.Respostas(Request);

            _salvadorDeRespostas.Salvar(respostas);

            // Recovery errors are shown as a message only; the earlier writes stand, and the
            // redirect below still happens.
            if (resultado.Erros != null)
            {
                MensagemErro(resultado.Erros);
            }

            // Done last and through _context, so Composicao and payment capacity above were
            // computed with the previous loan type.
            if (IdTipoDeEmprestimo.HasValue)
            {
                var proposta1 = await _context.Propostas.FindAsync(proposta.Id);

                proposta1.IdTipoEmprestimo = IdTipoDeEmprestimo.Value;

                _context.SaveChanges();
            }

            // Sends the user back to this proposal's analysis page so the saved state is shown.
            return RedirectToAction("AnaliseSureg", new { id = proposta.Id });

        }
        catch (ExpectedException ex)
        {
            // Only ExpectedException is handled here; any other exception leaves the action
            // without the dashboard redirect.
            MensagemErro(ex);

            return RedirecionarParaDashboard();
        }
    }

    #endregion

    /// <summary>
    /// Runs AcaoDevolverParaAnaliseTecnica for the proposal, then adds a history entry stamped with
    /// _data and the current user and saves it. The entry is recorded only if the action completes
    /// without throwing. On success it sets an information message and returns an empty JSON
    /// result.
    /// </summary>
    public async Task<ActionResult> _DevolverParaAnaliseTecnica(int id)
    {
        await this.ExecutarAcao<AcaoDevolverParaAnaliseTecnica>(id);

        _context.Historicos.Add(new Historico
        {
            IdProposta = id,
            Data = _data,
            IdUsuario = Usuario.Id,
            AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAnaliseTecnica
        });

        _context.SaveChanges();

        MensagemInformacao("A proposta foi devolvida para análise da ASTEC com sucesso!");

        return Json();
    }

    /// <summary>
    /// Runs AcaoEncaminharParaAlcadaCoordenador, then records and saves a history entry with
    /// PropostaEncaminhadaParaAlcadaDoCoordenador. No entry is written when the action throws. The
    /// success message is set before the empty JSON result is returned.
    /// </summary>
    public async Task<ActionResult> _EncaminharAlcadaCoordenador(int id)
    {
        await this.ExecutarAcao<AcaoEncaminharParaAlcadaCoordenador>(id);

        _context.Historicos.Add(new Historico
        {
            IdProposta = id,
            Data = _data,
            IdUsuario = Usuario.Id,
            AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAlcadaDoCoordenador
        });

        _context.SaveChanges();

        MensagemInformacao("A proposta foi encaminhada para alçada coordenador com sucesso!");

        return Json();
    }

    /// <summary>
    /// Delegates to the forwarder, which reports success as its return value and a failure reason
    /// through erro. On success it returns an empty JSON result. On failure it returns a JsonData
    /// with Status false, and because only one element is joined, the message is erro itself, or an
    /// empty string when erro is null.
    /// </summary>
    public ActionResult _EncaminharAtualizacaoDeCadastro(int id)
    {
        if (_encaminhadorParaAtualizacaodeCadastro.Encaminhar(id, Usuario.Id, out var erro))
        {
            return Json();
        }

        return Json(new JsonData(null)
        {
            Status = false,
            Message = string.Join("<br/>", new[] { erro })
        });

    }
}
