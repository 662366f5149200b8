/*
 * Creates a new proposal from an existing one by taking up that proposal's ready offer that Sureg
 * released and nobody has yet requested. Solicitar loads the source proposal and the offer into
 * shared state, then runs every step inside one ambient transaction. Those steps create the
 * proposal, copy its guarantees, registrations and analyses (moving dates one year forward), copy
 * the offer's unexpired attachments and their binaries, and stamp the offer as requested. Each
 * step saves on its own, so nothing is kept unless the scope completes. The helpers read Proposta,
 * IdUsuario, Data and _ofertaPronta, so they only work after Solicitar has set them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using IronBug.Helpers;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Arquivos;
using ParceiroRural.Domain.Assinantes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Propostas
{
    /// <summary>
    /// Proposta, IdUsuario, Data, Criar's siblings CopiarGarantias, CopiarMatriculas and Vincular
    /// come from DuplicadorDeProposta; here Proposta holds the source proposal and the new one is
    /// passed between steps as a parameter.
    /// </summary>
    internal sealed class SolicitadorDeOfertaPronta : DuplicadorDeProposta, ISolicitadorDeOfertaPronta
    {
        private readonly IParceiroRuralContext _context;

        /// <summary>
        /// Set once per Solicitar call; SalvarAnexos, CopiarAnaliseDaSureg and
        /// AtualizarOfertaPronta all read it, so an instance handles one request at a time.
        /// </summary>
        private OfertaPronta _ofertaPronta;

        public SolicitadorDeOfertaPronta(IParceiroRuralContext context) : base(context)
        {
            this._context = context;
        }

        /// <summary>
        /// Returns the Id of the newly created proposal; First throws InvalidOperationException
        /// when the proposal or a matching offer does not exist, before any write happens.
        /// </summary>
        public async Task<int> Solicitar(int idProposta, int idUsuario) 
        {
            this.IdUsuario = idUsuario;
            this.Proposta = _context.Propostas.First(q => q.Id == idProposta);

            // Only a current offer (not historical), released by Sureg and without a request date
            // qualifies; AtualizarOfertaPronta later sets that date, so the same offer cannot be
            // picked twice.
            this._ofertaPronta = this.Proposta.OfertasProntas.First(q => !q.Historico && q.LiberadoPelaSureg && !q.DataDaSolicitacao.HasValue);

            // Async flow is enabled so the ambient transaction follows the awaits below; without
            // it the awaited saves would run outside the scope.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                // Criar runs first because every later step writes rows that point at the new
                // proposal's Id.
                var proposta = this.Criar();
                this.CopiarGarantias(proposta);
                this.CopiarMatriculas(proposta);
                this.CopiarAnaliseTenica(proposta);
                this.CopiarAnaliseDaSureg(proposta);
                this.Vincular(proposta);
                await this.VincularAnexosDaProposta(proposta);
                await VincularAnexosDaSureg(proposta);
                // Runs last, after all copies succeeded; if any earlier step throws, Complete is
                // never reached and all saves roll back.
                this.AtualizarOfertaPronta();
                scope.Complete();
                return proposta.Id;
            }
        }

        private void CopiarAnaliseTenica(Proposta proposta) 
        {
            // A source proposal without a technical analysis produces a copy without one; nothing
            // is saved here in that case.
            if (this.Proposta.AnaliseTecnica == null)
            {
                return;
            }

            // Versao restarts at 1 and DataCriacao uses the current run's Data, while the values
            // and the Sureg sending date are carried over unchanged.
            var analiseTecnica = new AnaliseTecnica
            {
                IdProposta = proposta.Id,
                Empregador = this.Proposta.AnaliseTecnica.Empregador,
                Observacao = this.Proposta.AnaliseTecnica.Observacao,
                Versao = 1,
                DataCriacao = this.Data,
                PorcentagemAstec = this.Proposta.AnaliseTecnica.PorcentagemAstec,
                ValorAstec = this.Proposta.AnaliseTecnica.ValorAstec,
                ValorFinanciado = this.Proposta.AnaliseTecnica.ValorFinanciado,
                ValorOrcado = this.Proposta.AnaliseTecnica.ValorOrcado,
                DataEnviadoSureg = this.Proposta.AnaliseTecnica.DataEnviadoSureg,
                ValorRecursoProprio = this.Proposta.AnaliseTecnica.ValorRecursoProprio, 
                DataPlantio = this.Proposta.AnaliseTecnica.DataPlantio
            };

            this._context.AnalisesTecnicas.Add(analiseTecnica);
            this._context.SaveChanges();
        }

        protected override async void VincularAnexos(Proposta proposta) 
        {
            // This method is async void, so a caller does not wait for it; Solicitar awaits
            // VincularAnexosDaProposta instead.
            await this.VincularAnexosDaProposta(proposta);
        }

        private async Task VincularAnexosDaProposta(Proposta proposta)
        {
            // Proposal, guarantee and technical-analysis attachments all become links on the
            // proposal itself.
            var anexos = await this.SalvarAnexos(LocalDeUso.Proposta, LocalDeUso.Garantia, LocalDeUso.AnaliseTecnica);
            // Select is lazy; the PropostaAnexo objects are built when AddRange enumerates them,
            // after the Anexo rows already have Ids.
            var propostaAnexo = anexos.Select(anexo => new PropostaAnexo
            {
                IdAnexo = anexo.Id,
                IdProposta = proposta.Id
            });

            this._context.PropostaAnexos.AddRange(propostaAnexo);
            await this._context.SaveChangesAsync();
        }

        private async Task VincularAnexosDaSureg(Proposta proposta)
        {
            // Only CelulaDigitacao attachments go to the Sureg analysis link table.
            var anexos = await this.SalvarAnexos(LocalDeUso.CelulaDigitacao);
            var analiseSuregAnexo = anexos.Select(anexo => new AnaliseSuregAnexo
            {
                IdAnexo = anexo.Id,
                IdAnaliseSureg = proposta.Id
            });

            this._context.AnalisesSuregAnexo.AddRange(analiseSuregAnexo);
            await this._context.SaveChangesAsync();
        }

        private async Task<IEnumerable<Anexo>> SalvarAnexos(params LocalDeUso[] locaisDeUso)
        {
            // An attachment is copied only if it is not expired and its required-attachment type
            // is used in one of the requested places; with no matches, nothing is added and an
            // empty sequence is returned.
            var anexosDaOferta = this._ofertaPronta.Anexos
                .Where(this.AnexoDaOfertaProntaEstaNoPrazo())
                .Where(q => locaisDeUso.Contains(q.AnexoNecessario.LocalUso))
                .ToList();
            // The offer's binaries live in file storage, so they are loaded before being copied.
            await anexosDaOferta.CarregarAsync();
            // Each new Anexo copies the metadata of one offer attachment and is paired with that
            // attachment's binary, so each binary can be tied to its new row.
            var anexos = anexosDaOferta
                .ToDictionary(anexo => new Anexo 
                {
                    ContentType = anexo.ContentType,
                    DataCriacao = anexo.DataCriacao,
                    DataEmissao = anexo.DataEmissao,
                    DataVencimento = anexo.DataVencimento,
                    NomeArquivo = anexo.NomeArquivo,
                    IdAnexoNecessario = anexo.IdAnexoNecessario
                }, q => q.Binario);

            this._context.Anexos.AddRange(anexos.Keys);
            // Saved before building Arquivo rows so each new Anexo has the Id the Arquivo points
            // at.
            await this._context.SaveChangesAsync();

            var arquivos = anexos.Select(keyValuePair => new Arquivo
            {
                IdAnexo = keyValuePair.Key.Id,
                Binario = keyValuePair.Value,
            }).ToList();

            this._context.Arquivos.AddRange(arquivos);
            await this._context.SaveChangesAsync();
            // The upload runs after the database rows are saved, using the same Arquivo objects.
            await ArquivoDeReferenciaHelper.UploadAsync(arquivos);
            return anexos.Keys;
        }

        private void CopiarAnaliseDaSureg(Proposta proposta) 
        {
            // The copy moves the calendar one year ahead: nullable dates use AddYears(1), so null
            // stays null and a date in year N moves to the same day in year N+1 (29 February
            // becomes 28 February), and production years gain 1, e.g. 2 and 3 become 3 and 4.
            var analiseSureg = new AnaliseSureg
            {
                IdProposta = proposta.Id,
                Aquisicao = this.Proposta.AnaliseSureg.Aquisicao,
                Assinantes = this.Proposta.AnaliseSureg.Assinantes.Select(assinante => new Assinante 
                {
                    Email = assinante.Email,
                    Nome = assinante.Nome,
                    Telefone = assinante.Telefone,
                    Tipo = assinante.Tipo,
                    GuardaChuva = assinante.GuardaChuva
                }).ToList(),
                Parcelas = this.Proposta.AnaliseSureg.Parcelas.Select(parcela => new ParcelaDeVencimento 
                {
                    Imediata = parcela.Imediata,
                    Valor = parcela.Valor,
                    Vencimento = parcela.Vencimento?.AddYears(1)
                }).ToList(),
                Subvencao = this.Proposta.AnaliseSureg.Subvencao,
                Versao = 1,
                BemFinanciado = this.Proposta.AnaliseSureg.BemFinanciado,
                CulturaIrrigada = this.Proposta.AnaliseSureg.CulturaIrrigada,
                DataCriacao = this.Data,
                GarantiasOferecidas = this.Proposta.AnaliseSureg.GarantiasOferecidas,
                IdColaborador = this.Proposta.AnaliseSureg.IdColaborador,
                IdEmpreendimento = this.Proposta.AnaliseSureg.IdEmpreendimento,
                ImoveisBeneficiados = this.Proposta.AnaliseSureg.ImoveisBeneficiados,
                ObjetoFinanciado = this.Proposta.AnaliseSureg.ObjetoFinanciado,
                OrcamentoPadrao = this.Proposta.AnaliseSureg.OrcamentoPadrao,
                ProdutividadeEsperada = this.Proposta.AnaliseSureg.ProdutividadeEsperada,
                QualSeguradora = this.Proposta.AnaliseSureg.QualSeguradora,
                RenovacaoSimplificada = this.Proposta.AnaliseSureg.RenovacaoSimplificada,
                ValorOrcado = this.Proposta.AnaliseSureg.ValorOrcado,
                AstecSeraFinanciado = this.Proposta.AnaliseSureg.AstecSeraFinanciado,
                CodigoDoCroqui = this.Proposta.AnaliseSureg.CodigoDoCroqui,
                DataDaApolice = this.Proposta.AnaliseSureg.DataDaApolice?.AddYears(1),
                DescricaoDoPenhor = this.Proposta.AnaliseSureg.DescricaoDoPenhor,
                NumeroDaApolice = this.Proposta.AnaliseSureg.NumeroDaApolice,
                ObservacaoParaContratacao = this.Proposta.AnaliseSureg.ObservacaoParaContratacao,
                PeriodicidadeDasParcelas = this.Proposta.AnaliseSureg.PeriodicidadeDasParcelas,
                ProdutividadeEsperadaOcultado = this.Proposta.AnaliseSureg.ProdutividadeEsperadaOcultado,
                ReceitaAnualBruta = this.Proposta.AnaliseSureg.ReceitaAnualBruta,
                ReceitaBrutaEsperada = this.Proposta.AnaliseSureg.ReceitaBrutaEsperada,
                ReceitaOperacionalBruta = this.Proposta.AnaliseSureg.ReceitaOperacionalBruta,
                TemSeguroProagro = this.Proposta.AnaliseSureg.TemSeguroProagro,
                TipoDeSeguro = this.Proposta.AnaliseSureg.TipoDeSeguro,
                ValorDaAstec = this.Proposta.AnaliseSureg.ValorDaAstec,
                ValorDaColheita = this._ofertaPronta.ValorDaColheita,
                ValorDoSeguro = this.Proposta.AnaliseSureg.ValorDoSeguro,
                ValorPorTonelada = this.Proposta.AnaliseSureg.ValorPorTonelada,
                AnoFinalDeProducao = this.Proposta.AnaliseSureg.AnoFinalDeProducao + 1,
                AnoInicialDeProducao = this.Proposta.AnaliseSureg.AnoInicialDeProducao + 1,
                BemPassivelDeSeguro = this.Proposta.AnaliseSureg.BemPassivelDeSeguro,
                DataDoPlanejamentoTecnico = this.Proposta.AnaliseSureg.DataDoPlanejamentoTecnico?.AddYears(1),
                FoiSeguradoNoBelterel = this.Proposta.AnaliseSureg.FoiSeguradoNoBelterel,
                IdTipoDeSeguro = this.Proposta.AnaliseSureg.IdTipoDeSeguro,
                PrecoEsperadoDeVenda = this.Proposta.AnaliseSureg.PrecoEsperadoDeVenda,
                QuantidadeUnidadeMedidaOcultado = this.Proposta.AnaliseSureg.QuantidadeUnidadeMedidaOcultado,
                SistemaDeProducaoOcultado = this.Proposta.AnaliseSureg.SistemaDeProducaoOcultado,
                ValorDoRecursoProprio = this.Proposta.AnaliseSureg.ValorDoRecursoProprio,
                DataDeContratacaoDoSeguro = this.Proposta.AnaliseSureg.DataDeContratacaoDoSeguro?.AddYears(1),
                TipoDeInstrumentoDeCredito = this.Proposta.AnaliseSureg.TipoDeInstrumentoDeCredito,
                IdTipoDeInstrumentoDeCredito = this.Proposta.AnaliseSureg.IdTipoDeInstrumentoDeCredito,
                Observacao = this.Proposta.AnaliseSureg.Observacao
            };

            // The same production-system instances from the source analysis are added, not new
            // copies.
            analiseSureg.SistemasDeProducao.AddRange(this.Proposta.AnaliseSureg.SistemasDeProducao);
            // These shifted planting and harvest dates go on the new proposal and are saved by the
            // SaveChanges below together with the analysis.
            proposta.DataFinalDeColheita = this.Proposta.DataFinalDeColheita?.AddYears(1);
            proposta.DataFinalDePlantio = this.Proposta.DataFinalDePlantio?.AddYears(1);
            proposta.DataInicialDeColheita = this.Proposta.DataInicialDeColheita?.AddYears(1);
            proposta.DataInicialDePlantio = this.Proposta.DataInicialDePlantio?.AddYears(1);
			
			this._context.AnalisesSureg.Add(analiseSureg);
            this._context.SaveChanges();
        }

        /// <summary>
        /// An attachment without an expiry date always counts as valid; one with a date must expire
        /// strictly after Data, so one expiring exactly at Data is left out.
        /// </summary>
        private Func<AnexoDaOfertaPronta, bool> AnexoDaOfertaProntaEstaNoPrazo() 
        {
            return anexo => !anexo.DataVencimento.HasValue || anexo.DataVencimento > this.Data;
        }

        private Proposta Criar() 
        {
            // The new proposal belongs to the requesting user as collaborator, starts with the
            // status for a ready offer awaiting attachments at the branch, and uses Versao 1.
            var proposta = new Proposta 
            {
                IdAssociado = this.Proposta.IdAssociado,
                IdTecnicoAgronomo = this.Proposta.IdTecnicoAgronomo,
                IdTipoEmprestimo = this.Proposta.IdTipoEmprestimo,
                IdTipoSubcultura = this.Proposta.IdTipoSubcultura,
                IdTipoDeCultura = this.Proposta.IdTipoDeCultura,
                IdColaborador = this.IdUsuario,
                IdUnidadeAtendimento = this.Proposta.IdUnidadeAtendimento,
                Valor = this.Proposta.Valor,
                Status = StatusDaProposta.OfertaProntaComAnexoPendenteNaAgencia,
                DataCriacao = this.Data,
                Versao = 1,
                QuantidadeUnidadeMedida = this.Proposta.QuantidadeUnidadeMedida,
                TemOcorrenciaSerasa = this.Proposta.TemOcorrenciaSerasa,
                UtilizouInsumosMelririo = this.Proposta.UtilizouInsumosMelririo,
                Risco = this.Proposta.Risco,
                NumeroDeParcelasDaOperacao = this.Proposta.NumeroDeParcelasDaOperacao
            };

            this._context.Propostas.Add(proposta);

            // An opening history entry is recorded together with the proposal in the same save.
            this._context.Historicos.Add(new Historico 
            {
                IdProposta = proposta.Id,
                Data = this.Data,
                IdUsuario = this.IdUsuario,
                AcaoDaProposta = AcaoDaProposta.PropostaAberta
            });

            this._context.SaveChanges();
            // Set after the save, so this link to the source proposal is written by a later
            // SaveChanges in the flow.
            proposta.IdDaPropostaOriginal = this.Proposta.Id;
            
            return proposta;
        }

        private void AtualizarOfertaPronta() 
        {
            // Marks the same offer that was chosen in Solicitar.
            var ofertaPronta = this._ofertaPronta;
            // Setting the request date removes this offer from the query in Solicitar for later
            // requests.
            ofertaPronta.DataDaSolicitacao = this.Data;
            ofertaPronta.IdUsuario = this.IdUsuario;
            this._context.SaveChanges();
        }
    }
}
