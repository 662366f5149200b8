/*
 * Builds ready-made offers from two semicolon-separated files. Account numbers are read from a
 * pre-approved file and a crop-cost file into one set. Then, in a single transaction, existing
 * offers not released by Sureg are flagged as history and new offers are created for qualifying
 * accounts. An account qualifies when at least two of its proposals share a crop type and unit
 * quantity, and the two newest carry matching registration/area pairs. Each new offer copies the
 * attachments of the proposal that originated it, and the collected log messages are returned.
 */
using System.Collections.Generic;
using System.IO;
using IronBug.Helpers;
using DateTimeHelper = IronBug.Helpers.DateTimeHelper;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Helpers;
using System.Transactions;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.TiposDeCultura.Enums;

namespace ParceiroRural.Domain.Importacoes
{
    internal sealed class ImportacaoDeOfertaPronta : IImportacaoDeOfertaPronta
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Messages from every import run on this instance build up here, and Importar returns this
        /// same list.
        /// </summary>
        private readonly List<string> _logs = new List<string>();
        /// <summary>
        /// A set, so an account listed in both files or repeated in one file yields at most one
        /// pass through CriarOfertasProntas.
        /// </summary>
        private readonly HashSet<string> _contasCorrentes = new HashSet<string>();
        private DateTime _dataAtual;

        public ImportacaoDeOfertaPronta(IParceiroRuralContext context)
        {
            _context = context;
        }

        public async Task<List<string>> Importar(Stream preAprovadoStream, Stream custeioCasStream)
        {
            // Must be set before the files are read, because LerPreAprovado compares expiry dates
            // against it.
            _dataAtual = DateTime.Now;

            // Both files are parsed before the transaction opens, and a null stream simply
            // contributes no accounts.
            LerPreAprovado(preAprovadoStream);
            LerCusteioCas(custeioCasStream);

            // Async flow is enabled so the ambient transaction survives the awaits inside
            // CriarOfertasProntas. An exception before Complete rolls back the history update and
            // every insert.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                //Marcando antigas como histórico
                _context.Database.ExecuteSqlCommand(
                    $@"UPDATE OfertaPronta SET Historico = 1 WHERE Historico = 0 AND {nameof(OfertaPronta.LiberadoPelaSureg)} = 0");

                // Offer creation runs after the history update, so offers inserted in this run are
                // not flagged as history.
                await CriarOfertasProntas();

                scope.Complete();
            }

            return _logs;
        }

        /// <summary>
        /// Le somente os Pre-Aprovados que NÃO estão vencidos, vencimento ocorre 1 ano após a data de criação.
        /// </summary>
        private void LerPreAprovado(Stream stream)
        {
            if (stream == null)
                return;

            var contador = 0;

            using (var reader = new StreamReader(stream))
            {
                while (reader.ReadLine() is { } linha)
                {
                    var linhaArray = linha.Split(';');
                    contador++;

                    // The first line is a header and is skipped.
                    if (contador == 1)
                        continue;

                    // Column 24 holds the release date, and a row stays valid for one year after
                    // it. A row released eleven months ago is kept, while one released thirteen
                    // months ago is skipped.
                    var dataLiberacao = DateTimeHelper.ToDateTime(linhaArray[24], App.CulturaPadrao).AddYears(1);

                    if (dataLiberacao < _dataAtual)
                        continue;

                    // The account is taken from column 1 exactly as written, without trimming.
                    var contaCorrente = linhaArray[1];

                    _contasCorrentes.Add(contaCorrente);
                }
            }
        }

        private void LerCusteioCas(Stream stream)
        {
            if (stream == null)
                return;

            var contador = 0;

            using (var reader = new StreamReader(stream))
            {
                while (reader.ReadLine() is { } linha)
                {
                    var linhaArray = linha.Split(';');
                    contador++;

                    // The first line is a header and is skipped.
                    if (contador == 1)
                        continue;

                    // Column 5 is trimmed and then gets a hyphen after its fifth character, so
                    // "123456" becomes "12345-6". A value shorter than five characters makes
                    // Insert throw.
                    var contaCorrente = linhaArray[5].Trim();
                    contaCorrente = contaCorrente.Insert(5, "-");

                    _contasCorrentes.Add(contaCorrente);
                }
            }
        }

        private async Task CriarOfertasProntas()
        {
            foreach (var contaCorrente in _contasCorrentes)
            {
                // The account is skipped unless it has a proposal with Sureg and typing analyses,
                // a kit, a culture or subculture, and an agricultural purpose.
                var isCusteio =
                    _context.Propostas
                        .Where(q => q.Associado.ContaCorrente == contaCorrente
                                    && q.AnaliseSureg != null
                                    && q.AnaliseCelulaDigitacao != null
                                    && q.Kit != null
                                    && (q.IdTipoDeCultura != null || q.IdTipoSubcultura != null)
                                    && (q.TipoDeCultura ?? q.TipoDeSubcultura.TipoDeCultura).FinalidadeDaCultura == FinalidadeDaCultura.Agricola)
                        .OrderByDescending(q => q.Id)
                        .Any();

                if (!isCusteio)
                    continue;

                // The same filter, grouped by crop type (taken from the subculture when the
                // proposal has none) and unit quantity. Only groups with two or more proposals
                // remain.
                var quantidadesPropostas =
                    _context.Propostas
                        .Where(q => q.Associado.ContaCorrente == contaCorrente
                                    && q.AnaliseSureg != null
                                    && q.AnaliseCelulaDigitacao != null
                                    && q.Kit != null
                                    && (q.IdTipoDeCultura != null || q.IdTipoSubcultura != null)
                                    && (q.TipoDeCultura ?? q.TipoDeSubcultura.TipoDeCultura).FinalidadeDaCultura == FinalidadeDaCultura.Agricola)
                        .OrderByDescending(q => q.Id)
                        .GroupBy(q => new
                        {
                            IdTipoCultura = q.IdTipoDeCultura ?? q.TipoDeSubcultura.IdTipoCultura,
                            q.QuantidadeUnidadeMedida,
                        })
                        .Where(q => q.Count() >= 2);

                foreach (var quantidadesPropostaCustamizada in quantidadesPropostas)
                {
                    // The two most recently created proposals in the group.
                    var ultimasDuasPropostas = quantidadesPropostaCustamizada.OrderByDescending(q => q.DataCriacao)
                        .Take(2);

                    // Registration/area pairs from both proposals are flattened and sorted by
                    // registration. The group passes only if the first two strings are equal, so
                    // one pair "10,5" in each proposal gives ["10,5","10,5"] and passes.
                    var culturaUnica = ultimasDuasPropostas
                        .SelectMany(q => q.AnalisesTecnicaMatriculas)
                        .OrderBy(q => q.IdMatricula)
                        .Select(q => $"{q.IdMatricula},{q.AreaFinanciada}")
                        .ToList();

                    if (culturaUnica.Count < 2 || culturaUnica.ElementAt(0) != culturaUnica.ElementAt(1))
                        continue;

                    // The newest proposal is the one the offer is linked to.
                    var ultimaProposta = quantidadesPropostaCustamizada.OrderByDescending(q => q.DataCriacao).First();

                    var propostaGeradora = ultimaProposta;

                    // For a simplified renewal, the originating proposal is searched instead. It
                    // must be an agricultural, non-simplified proposal of the same account with a
                    // kit, whose joined pairs (for example "10,5|11,3") match exactly. The match
                    // is checked in memory after ToList, and the highest Id wins.
                    if (ultimaProposta.TipoDeEmprestimo.RenovacaoSimplificada)
                    {
                        var matricula = string.Join("|", ultimaProposta.AnalisesTecnicaMatriculas
                            .OrderBy(a => a.IdMatricula)
                            .Select(a => $"{a.IdMatricula},{a.AreaFinanciada}"));

                        propostaGeradora = _context.Propostas.Where(q => q.Associado.ContaCorrente == contaCorrente
                                                                         && (q.TipoDeCultura ?? q.TipoDeSubcultura.TipoDeCultura).FinalidadeDaCultura == FinalidadeDaCultura.Agricola
                                                                         && q.Kit != null
                                                                         && !q.TipoDeEmprestimo.RenovacaoSimplificada)
                            .ToList()
                            .Where(q => string.Join("|", q.AnalisesTecnicaMatriculas.OrderBy(a => a.IdMatricula).Select(a => $"{a.IdMatricula},{a.AreaFinanciada}")) == matricula)
                            .OrderByDescending(q => q.Id)
                            .FirstOrDefault();

                        // Without an originating proposal, no offer is created and only a log
                        // entry is kept.
                        if (propostaGeradora == null)
                        {
                            this._logs.Add(
                                $"A proposta #{ultimaProposta.Id} não foi encontrada sua proposta geradora");
                            continue;
                        }
                    }

                    // The offer points to the newest proposal but takes its loan type from the
                    // originating proposal.
                    var ofertaPronta = new OfertaPronta
                    {
                        IdProposta = ultimaProposta.Id,
                        IdTipoDeEmprestimo = propostaGeradora.IdTipoEmprestimo
                    };

                    _context.OfertasProntas.Add(ofertaPronta);
                    // Saved immediately so that ofertaPronta.Id is populated before the
                    // attachments reference it.
                    _context.SaveChanges();

                    var associado = propostaGeradora.Associado;

                    _logs.Add(
                        $"Foi gerar uma oferta pronta para o associado {associado.Nome} com conta corrente {associado.ContaCorrente} vinculada a proposta #{propostaGeradora.Id}");

                    // Attachments come from the originating proposal plus those of its Sureg
                    // analysis.
                    var anexos = PropostaHelper.Anexos(propostaGeradora);

                    if (propostaGeradora.AnaliseSureg != null)
                        anexos.AddRange(propostaGeradora.AnaliseSureg.AnalisesSuregAnexo.Select(q => q.Anexo));

                    // File contents are loaded before Binario is read below.
                    await ArquivoDeReferenciaHelper.CarregarAsync(anexos.Select(q => q.Arquivo));

                    // Only attachments tied to a required-attachment id are copied. Distinct
                    // removes repeated references to the same attachment object.
                    var anexosDaOfertaPronta = anexos.Where(q => q.IdAnexoNecessario.HasValue)
                        .Distinct()
                        .Select(q => new AnexoDaOfertaPronta
                        {
                            Binario = q.Arquivo.Binario,
                            ContentType = q.ContentType,
                            DataCriacao = q.DataCriacao,
                            DataEmissao = q.DataEmissao,
                            DataVencimento = q.DataVencimento,
                            NomeArquivo = q.NomeArquivo,
                            IdAnexoNecessario = q.IdAnexoNecessario.Value,
                            IdOfertaPronta = ofertaPronta.Id
                        })
                        .ToList();

                    _context.AnexosDaOfertaPronta.AddRange(anexosDaOfertaPronta);
                    _context.SaveChanges();

                    // Runs after the attachment rows are saved, still inside the caller's
                    // transaction scope.
                    await ArquivoDeReferenciaHelper.UploadAsync(anexosDaOfertaPronta);
                }
            }
        }
    }
}
