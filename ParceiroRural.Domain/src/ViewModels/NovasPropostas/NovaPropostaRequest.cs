/*
 * Defines the nested request records that carry a proposal's form data: ids, amounts, flags, dates
 * and attachment slots. The only behaviour is in attachment handling. AnexoRequest.Converter turns
 * an uploaded file (base64 content, name, extension) into an Anexo entity. The Anexos getters on
 * MatriculaRequest and DadosAdicionaisDoAssociado gather the filled attachment slots into an
 * array. MatriculaRequest.Anexos also writes each slot's TipoDeAnexoNecessario as a side effect,
 * so that value is only set once the getter has been read. Every other record is a plain property
 * bag with no logic.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnalisesTecnica.Enums;
using ParceiroRural.Domain.Arquivos;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.TecnologiaDoTipoDeCulturas;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;
using System;
using System.Linq;

namespace ParceiroRural.Domain.ViewModels.NovasPropostas
{
    public sealed record NovaPropostaRequest
    {
        /// <summary>
        /// Left unsealed because AtualizacaoDeAnexoRequest derives from it and reuses Converter. A
        /// slot counts as filled only when its Arquivo is non-null; the Anexos getters below filter
        /// on that.
        /// </summary>
        public record AnexoRequest
        {
            public int? Id { get; set; }

            public int? IdCategoriaDoAnexo { get; set; }

            public Arquivo? Arquivo { get; set; }

            public DateTime? DataDeEmissao { get; set; }

            public DateTime? DataDeVencimento { get; set; }

            /// <summary>
            /// Returns null when there is no Arquivo, so callers must handle a null Anexo.
            /// Otherwise it normalises the file name so it ends with exactly one copy of the
            /// extension. For example, NomeArquivo " laudo.PDF " with Extensao "pdf" gives extensao
            /// ".pdf". The trimmed "laudo.PDF" ends with ".pdf" when case is ignored, so it is cut
            /// to "laudo", and the result is "laudo.pdf".
            /// </summary>
            public Anexo Converter()
            {
                if (Arquivo == null)
                    return null;

                // This rule applies only when there is real base64 content. An Arquivo with null
                // or blank Base64 may have no IdAnexoNecessario and still converts.
                if (!Arquivo.IdAnexoNecessario.HasValue && !string.IsNullOrWhiteSpace(Arquivo.Base64))
                    throw new Exception($"Anexo {Arquivo.NomeArquivo} está sem anexo necessário");

                // A null Extensao leaves extensao empty, so the name is kept as given apart from
                // trimming. A value without a leading dot gets one, so "pdf" and ".pdf" produce
                // the same result.
                var extensao = string.Empty;
                if (Arquivo.Extensao != null)
                    extensao = Arquivo.Extensao.StartsWith(".") ?
                        Arquivo.Extensao :
                        $".{Arquivo.Extensao}";

                // A null name becomes empty, so the stored name can be just the extension, such as
                // ".pdf".
                var nomeDoArquivoSemExtensao = Arquivo.NomeArquivo?.Trim() ?? string.Empty;

                // Path.GetFileNameWithoutExtension removes only the last extension and also drops
                // any directory part. So "a.tar.pdf" becomes "a.tar". A name ending in a different
                // extension than Extensao is kept whole and gets Extensao appended.
                if (!string.IsNullOrWhiteSpace(extensao) && nomeDoArquivoSemExtensao.EndsWith(extensao, StringComparison.OrdinalIgnoreCase))
                    nomeDoArquivoSemExtensao = System.IO.Path.GetFileNameWithoutExtension(nomeDoArquivoSemExtensao);

                // An absent Id maps to 0. The binary part is created only when Base64 is non-null,
                // and text that is not valid base64 makes Convert.FromBase64String throw
                // FormatException.
                var anexo = new Anexo()
                {
                    Id = Id ?? 0,
                    IdCategoriaDoAnexo = IdCategoriaDoAnexo,
                    IdAnexoNecessario = Arquivo.IdAnexoNecessario,
                    NomeArquivo = nomeDoArquivoSemExtensao + extensao,
                    ContentType = Arquivo.ContentType,
                    DataEmissao = DataDeEmissao,
                    DataVencimento = DataDeVencimento,
                    Arquivo = Arquivo.Base64 is null ? null : new()
                    {
                        Binario = Convert.FromBase64String(Arquivo.Base64)
                    }
                };
                return anexo;
            }
        }

        /// <summary>
        /// TipoDeAnexoNecessario is not read by Converter. For registry attachments it is filled in
        /// by MatriculaRequest.Anexos according to which slot holds the file.
        /// </summary>
        public sealed record Arquivo
        {
            public int? IdAnexoNecessario { get; set; }

            public TipoDeAnexoNecessario TipoDeAnexoNecessario { get; set; }

            public string? NomeArquivo { get; set; }

            public string? Extensao { get; set; }

            public string? Base64 { get; set; }

            public string? ContentType { get; set; }

            public bool EhDoRepositorio { get; set; }
        }
        
        /// <summary>
        /// Holds one registry record with eight optional attachment slots, each an AnexoRequest.
        /// </summary>
        public sealed record MatriculaRequest
        {
            public int Id { get; set; }

            public int IdProposta { get; set; }

            public string? Numero { get; set; }

            public int IdCidade { get; set; }

            public string? CadastroDeImovelBrasileiro { get; set; }

            public int IdOficio { get; set; }

            public decimal AreaTotal { get; set; }

            public decimal AreaFinanciada { get; set; }

            public TipoDeMatricula TipoDeMatricula { get; set; }

            public AnexoRequest? AnexoDaMatricula { get; set; }

            public AnexoRequest? AnexoDoReciboDoCar { get; set; }

            public AnexoRequest? AnexoDoDemonstrativoDoCar { get; set; }

            public AnexoRequest? AnexoDoItrNirf { get; set; }

            public AnexoRequest? AnexoDaAnuencia { get; set; }

            public AnexoRequest? AnexoDispensaDoEstado { get; set; }

            public AnexoRequest? AnexoCcir { get; set; }

            public AnexoRequest? AnexoDoLaudoDeAvaliacao { get; set; }

            /// <summary>
            /// Reading this property changes state. Each filled slot's Arquivo gets the
            /// TipoDeAnexoNecessario that matches its slot, overwriting any value sent by the
            /// client. Reading it again sets the same values, so repeated reads are harmless.
            /// </summary>
            public AnexoRequest[] Anexos
            {
                get
                {
                    if (AnexoDaMatricula?.Arquivo != null)
                        AnexoDaMatricula.Arquivo.TipoDeAnexoNecessario = TipoDeAnexoNecessario.Matricula;
                    if (AnexoDoReciboDoCar?.Arquivo != null)
                        AnexoDoReciboDoCar.Arquivo.TipoDeAnexoNecessario = TipoDeAnexoNecessario.ReciboDoCar;
                    if (AnexoDoDemonstrativoDoCar?.Arquivo != null)
                        AnexoDoDemonstrativoDoCar.Arquivo.TipoDeAnexoNecessario = TipoDeAnexoNecessario.DemonstrativoDoCar;
                    if (AnexoDoItrNirf?.Arquivo != null)
                        AnexoDoItrNirf.Arquivo.TipoDeAnexoNecessario = TipoDeAnexoNecessario.ItrNirf;
                    if (AnexoDaAnuencia?.Arquivo != null)
                        AnexoDaAnuencia.Arquivo.TipoDeAnexoNecessario = TipoDeAnexoNecessario.Anuencia;
                    if (AnexoDispensaDoEstado?.Arquivo != null)
                        AnexoDispensaDoEstado.Arquivo.TipoDeAnexoNecessario = TipoDeAnexoNecessario.DispensaDoEstado;
                    if (AnexoCcir?.Arquivo != null)
                        AnexoCcir.Arquivo.TipoDeAnexoNecessario = TipoDeAnexoNecessario.Ccir;
                    if (AnexoDoLaudoDeAvaliacao?.Arquivo != null)
                        AnexoDoLaudoDeAvaliacao.Arquivo.TipoDeAnexoNecessario = TipoDeAnexoNecessario.LaudoDeAvaliacao;

                    // The output order always follows the slot order in this array literal, and
                    // null or file-less slots are skipped. The null-forgiving operator is sound
                    // here only because the Where filter removes every null entry.
                    return new AnexoRequest?[] { AnexoDaMatricula, AnexoDoReciboDoCar, AnexoDoDemonstrativoDoCar, AnexoDoItrNirf, AnexoDaAnuencia, AnexoDispensaDoEstado, AnexoCcir, AnexoDoLaudoDeAvaliacao }
                        .Where(q => q != null && q.Arquivo != null).ToArray()!;
                }
            }
        }

        public sealed record JustificativaDoAnexo
        {
            public int IdAnaliseSureg { get; set; }

            public int IdAnexo { get; set; }

            public string? Justificativa { get; set; }
        }

        /// <summary>
        /// Converter ignores IdProposta and IdAnexoOriginal, so whatever uses this request must
        /// read them directly.
        /// </summary>
        public sealed record AtualizacaoDeAnexoRequest : AnexoRequest
        {
            public int IdProposta { get; set; }

            public int IdAnexoOriginal { get; set; }
        }

        public sealed record Criacao
        {
            public int IdAssociado { get; set; }

            public int IdUnidadeAtendimento { get; set; }

            public int IdTipoEmprestimo { get; set; }

            public int? IdTipoDeCultura { get; set; }

            public decimal Valor { get; set; }
        }

        public sealed record DadosAdicionaisDoAssociado
        {
            public int Id { get; set; }

            public AnexoRequest? AnexoDaCertidaoNegativaDeDebito { get; set; }

            public AnexoRequest? AnexoDoExtratoDaDap { get; set; }

            /// <summary>
            /// Unlike MatriculaRequest.Anexos, this getter does not stamp TipoDeAnexoNecessario. It
            /// only filters out null or file-less slots, keeping the order certificate first, then
            /// extract.
            /// </summary>
            public AnexoRequest[] Anexos
            {
                get
                {
                    return new AnexoRequest?[] { AnexoDaCertidaoNegativaDeDebito, AnexoDoExtratoDaDap }
                        .Where(q => q != null && q.Arquivo != null).ToArray()!;
                }
            }
        }

        public sealed record DadosDaAstec
        {
            public int Id { get; set; }

            public bool TemAstec { get; set; }

            public int? IdTecnicoAgronomo { get; set; }

            public decimal? PorcentagemDaAstec { get; set; }
        }

        public sealed record DadosDaCapacidadeDePagamento
        {
            /// <summary>
            /// Starts both collections as empty arrays, so a request built without them can be
            /// iterated without null checks.
            /// </summary>
            public DadosDaCapacidadeDePagamento()
            {
                Movimentacoes = Array.Empty<MovimentacaoRequest>();
                Avalistas = Array.Empty<AvalistaRequest>();
            }

            public int Id { get; set; }

            public int IdProposta { get; set; }

            public decimal ValorAFinanciar { get; set; }

            public decimal BacenCusteio { get; set; }

            public decimal BacenTotal { get; set; }

            public decimal BacenAcimaDe360Dias { get; set; }

            public decimal ValorADesconsiderarDoBacen { get; set; }

            public decimal ValorADesconsiderarDoLimiteDeCusteio { get; set; }

            public string? MotivoDoValorADesconsiderarDoBacen { get; set; }

            public decimal ValorDaCprExternaAte360Dias { get; set; }

            public decimal ValorDaCprExternaAcimaDe360Dias { get; set; }

            public decimal FaturamentoMedioMensal { get; set; }

            public decimal ReceitaTotalAgropecuaria { get; set; }

            public decimal PatrimonioDoProponente { get; set; }

            public string? JustificativaAvalistaSemPortePatrimonial { get; set; }

            public decimal CustoDeProducao { get; set; }

            public decimal Arrendamento { get; set; }

            public bool ConsiderarEncargos { get; set; }

            public decimal PorcentagemDeEncargos { get; set; }

            /// <summary>
            /// A setter can still assign null, which would replace the empty default set in the
            /// constructor.
            /// </summary>
            public MovimentacaoRequest[] Movimentacoes { get; set; }

            public AvalistaRequest[] Avalistas { get; set; }

            public sealed record MovimentacaoRequest
            {
                public int Id { get; set; }

                public string? Descricao { get; set; }

                public decimal Valor { get; set; }

                public bool Receita { get; set; }
            }

            public sealed record AvalistaRequest
            {
                public int Id { get; set; }

                public decimal? Patrimonio { get; set; }

                public decimal? BacenTotal { get; set; }
            }
        }

        public sealed record DadosDaProposta
        {
            public int Id { get; set; }

            public Enquadramento Enquadramento { get; set; }

            public int IdTipoEmprestimo { get; set; }

            public decimal Valor { get; set; }
        }

        public sealed record DadosDaProtec
        {
            public int Id { get; set; }

            public bool TemProtec { get; set; }

            public int? NumeroDoCroquiDoGeoCredito { get; set; }

            public string? NumeroDoProjeto { get; set; }
        }

        public sealed record DadosDaCondicaoDaOperacao
        {
            public int Id { get; set; }

            public TipoDeTaxa TipoDeTaxa { get; set; }

            public int IdIndexadorDeJuros { get; set; }

            public decimal Juros { get; set; }

            public int Periodo { get; set; }

            public Periodicidade PeriodicidadeDasParcelas { get; set; }

            public int NumeroDeParcelasDaOperacao { get; set; }
        }

        public sealed record DadosDeLimite
        {
            public int Id { get; set; }

            public bool PossuiLimitePreAprovado { get; set; }

            public decimal? ValorDisponivelNoLimitador { get; set; }
        }

        /// <summary>
        /// Not sealed, unlike most records here. Its single attachment slot has no collector, so it
        /// is converted on its own.
        /// </summary>
        public record DadosDoSeguro
        {
            public int Id { get; set; }

            public SituacaoDoSeguro? SituacaoDoSeguro { get; set; }

            public SeguroTranquilidadeFinanceira? SeguroTranquilidadeFinanceira { get; set; }

            public AnexoRequest? AnexoDaApoliceDeSeguro { get; set; }
        }

        public sealed record Garantia
        {
            public int Id { get; set; }

            public int IdProposta { get; set; }

            public int IdTipoGarantia { get; set; }

            public int? Grau { get; set; }

            public int? Reforco { get; set; }

            public string? JustificativaGrau { get; set; }

            /// <summary>
            /// Avalista and Matricula are both optional. When a Matricula is present, its
            /// attachments come from MatriculaRequest.Anexos.
            /// </summary>
            public AvalistaDaGarantia? Avalista { get; set; }

            public MatriculaRequest? Matricula { get; set; }

            public record AvalistaDaGarantia
            {
                public int Id { get; set; }

                public int? IdAssociado { get; set; }

                public string? ContaCorrente { get; set; }

                public string? Nome { get; set; }

                public string? Documento { get; set; }

                public TipoDeDocumento TipoDeDocumento { get; set; }
            }
        }

        public sealed record InformacoesEAnexosAdicionais
        {
            public int Id { get; set; }

            public bool RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes { get; set; }

            public AnexoRequest? AnexoDeFichaSanitaria { get; set; }

            public AnexoRequest? AnexoDeVistoriaPrevia { get; set; }

            public AnexoRequest? AnexoDoLicenciamentoAmbiental { get; set; }

            /// <summary>
            /// Unlike the named slots, this array can itself be null, and its entries are not
            /// filtered for missing Arquivo. Callers converting it need both checks, and Converter
            /// already returns null for entries without a file.
            /// </summary>
            public AnexoRequest[]? AnexosComplementares { get; set; }
        }

        public sealed record DadosDaMatricula
        {
            /// <summary>
            /// Defaults Matriculas to an empty array, for the same reason as the
            /// capacity-of-payment collections.
            /// </summary>
            public DadosDaMatricula()
            {
                Matriculas = Array.Empty<MatriculaRequest>();
            }

            public int Id { get; set; }

            public MatriculaRequest[] Matriculas { get; set; }
        }

        public sealed record DadosDoParecer
        {
            public int Id { get; set; }

            public string? Parecer { get; set; }
        }

        /// <summary>
        /// Repeats the Astec fields of DadosDaAstec and the Protec fields of DadosDaProtec. It adds
        /// soil, cultivar and management ids, plus planting and harvest date ranges.
        /// </summary>
        public sealed record DadosDoProjetoOuOrcamento
        {
            public int Id { get; set; }

            public bool TemAstec { get; set; }

            public bool TemProtec { get; set; }

            public int? NumeroDoCroquiDoGeoCredito { get; set; }

            public string? NumeroDoProjeto { get; set; }

            public int? IdTecnicoAgronomo { get; set; }

            public decimal? PorcentagemDaAstec { get; set; }

            public int? IdTipoDeSolo { get; set; }

            public int? IdTipoDeAdDoSolo { get; set; }

            public int? IdTipoDeCultivar { get; set; }

            public int? IdTipoDeManejo { get; set; }

            public TipoDeOrcamento? TipoDeOrcamento { get; set; }

            /// <summary>
            /// The date pairs are independent nullable values, and nothing here checks that a start
            /// date falls before its end date.
            /// </summary>
            public DateTime? DataInicialDePlantio { get; set; }

            public DateTime? DataFinalDePlantio { get; set; }

            public DateTime? DataInicialDeColheita { get; set; }

            public DateTime? DataFinalDeColheita { get; set; }

            public Tecnologia? Tecnologia { get; set; }

            public decimal? ValorParaFinanciamento { get; set; }

            /// <summary>
            /// The budget attachment is a single slot with no Anexos collector, so it must be
            /// converted individually, and a null result from Converter means no file was sent.
            /// </summary>
            public AnexoRequest? AnexoDoOrcamento { get; set; }
        }
    }
}
