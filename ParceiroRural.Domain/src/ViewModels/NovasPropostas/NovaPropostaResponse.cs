/*
 * Maps a Proposta entity and its loaded relations into a tree of nested records that mirror its
 * data for display. NovaPropostaResponse.Converter copies scalar fields directly and hands each
 * related entity (associate, culture, loan type, technician, registrations, guarantees,
 * guarantors, payment capacity, analysis) to the static Converter of a matching nested record.
 * Attachments are picked out of the proposal's attachment list by their required-attachment type
 * through the SelecionarAnexoPorTipo helpers. Several collections are left as deferred LINQ
 * queries over the entity's collections, so the entity graph must stay loaded until the response
 * has been fully enumerated.
 */
using IronBug.Helpers;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.AnalisesTecnica.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosDaMatricula;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.TecnologiaDoTipoDeCulturas;
using ParceiroRural.Domain.TiposDeCultura;
using ParceiroRural.Domain.TiposDeEmprestimos;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ParceiroRural.Domain.ViewModels.NovasPropostas
{
    /// <summary>
    /// Flat response for one proposal. Most properties mirror a Proposta field of the same name,
    /// and attachments are exposed as AnexoResponse values chosen by attachment type.
    /// </summary>
    public sealed record NovaPropostaResponse
    {
        public int Id { get; set; }
        public int IdAssociado { get; set; }
        public int IdUnidadeAtendimento { get; set; }
        public AssociadoResponse Associado { get; set; }
        public TipoDeOperacao TipoDeOperacao { get; set; }
        public Enquadramento Enquadramento { get; set; }
        public TipoDeCulturaResponse TipoDeCultura { get; set; }
        public TipoDeEmprestimoResponse TipoDeEmprestimo { get; set; }
        public TecnicoAgronomoResponse TecnicoAgronomo { get; set; }
        public decimal Valor { get; set; }
        public bool Pecuaria { get; set; }
        public DateTime? DataDeAtualizacaoDoCadastro { get; set; }
        public AnexoResponse AnexoDaCertidaoNegativaDeDebito { get; set; }
        public AnexoResponse AnexoDoExtratoDaDap { get; set; }
        /// <summary>
        /// Derived from whether a technician entity is loaded, not copied from a stored flag, so it
        /// is true exactly when TecnicoAgronomo is non-null.
        /// </summary>
        public bool? TemAstec { get; set; }
        public int? IdTecnicoAgronomo { get; set; }
        public decimal? PorcentagemDaAstec { get; set; }
        /// <summary>
        /// Holds a deferred Select over the proposal's technical-analysis registrations, so
        /// conversion runs again each time it is enumerated.
        /// </summary>
        public IEnumerable<MatriculaResponse> Matriculas { get; set; }
        public bool? TemProtec { get; set; }
        public int? NumeroDoCroquiDoGeoCredito { get; set; }
        public string NumeroDoProjeto { get; set; }
        public TipoDeOrcamento? TipoDeOrcamento { get; set; }
        public DateTime? DataInicialDePlantio { get; set; }
        public DateTime? DataFinalDePlantio { get; set; }
        public DateTime? DataInicialDeColheita { get; set; }
        public DateTime? DataFinalDeColheita { get; set; }
        /// <summary>
        /// Copied from the pre-approval record and stays null when the proposal has none.
        /// </summary>
        public decimal? ValorDisponivelNoLimitador { get; set; }
        public AnexoResponse AnexoDoOrcamento { get; set; }
        /// <summary>
        /// Has a private setter, so outside this type it can only be filled by Converter.
        /// </summary>
        public TecnologiaDoTipoDeCulturas.Tecnologia? Tecnologia { get; private set; }
        /// <summary>
        /// Filled only when the proposal's Tecnologia is one of the culture's configured
        /// technologies, otherwise null.
        /// </summary>
        public string NomeDaTecnologia { get; set; }
        /// <summary>
        /// Private setter like Tecnologia, so only Converter assigns it.
        /// </summary>
        public decimal? ValorParaFinanciamento { get; private set; }
        public IEnumerable<GarantiaResponse> Garantias { get; set; }
        public IEnumerable<AvalistaResponse> Avalistas { get; set; }
        public SituacaoDoSeguro? SituacaoDoSeguro { get; set; }
        public SeguroTranquilidadeFinanceira? SeguroTranquilidadeFinanceira { get; set; }
        public int? IdTipoDeSolo { get; set; }
        public int? IdTipoDeAdDoSolo { get; set; }
        public int? IdTipoDeCultivar { get; set; }
        public int? IdTipoDeManejo { get; set; }
        public AnexoResponse AnexoDaApoliceDeSeguro { get; set; }
        /// <summary>
        /// False both when the pre-approval is missing and when it exists but is not approved.
        /// </summary>
        public bool PossuiLimitePreAprovado { get; set; }
        public TipoDeTaxa? TipoDeTaxa { get; set; }
        public int? IdIndexadorDeJuros { get; set; }
        public decimal Juros { get; set; }
        public int Periodo { get; set; }
        public Periodicidade? PeriodicidadeDasParcelas { get; set; }
        public int? NumeroDeParcelasDaOperacao { get; set; }
        public CapacidadeDePagamentoResponse CapacidadeDePagamento { get; set; }
        public bool RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes { get; set; }
        public AnexoResponse AnexoDaFichaSanitaria { get; set; }
        public AnexoResponse AnexoDaVistoriaPrevia { get; set; }
        public AnexoResponse AnexoDoLicenciamentoAmbiental { get; set; }
        /// <summary>
        /// Every attachment of type Outros, in list order, and an empty array when there are none.
        /// </summary>
        public AnexoResponse[] AnexosComplementares { get; set; }
        /// <summary>
        /// The proposal's own opinion text, separate from Analise.Parecer, which comes from the
        /// regional analysis.
        /// </summary>
        public string Parecer { get; set; }
        /// <summary>
        /// Null when the proposal has no regional analysis (AnaliseSureg).
        /// </summary>
        public AnaliseResponse Analise { get; set; }

        /// <summary>
        /// Builds the full response in one pass. The object initializer sets identity, associate,
        /// product and technician data, and the later assignments add dates, attachments, financing
        /// terms, payment capacity and analysis. Only TipoDeCultura, TecnicoAgronomo, attachments,
        /// pre-approval and analysis have null handling along this path, so Associado,
        /// TipoDeEmprestimo and the culture read on later lines must be loaded before the call.
        /// </summary>
        public static NovaPropostaResponse Converter(Proposta proposta)
        {
            // TipoDeOperacao and Enquadramento are read from the loan type rather than the
            // proposal, and Pecuaria from the culture.
            var response = new NovaPropostaResponse
            {
                Id = proposta.Id,
                IdAssociado = proposta.IdAssociado,
                IdUnidadeAtendimento = proposta.IdUnidadeAtendimento,
                Associado = AssociadoResponse.Converter(proposta.Associado),
                TipoDeCultura = TipoDeCulturaResponse.Converter(proposta.TipoDeCultura),
                TipoDeEmprestimo = TipoDeEmprestimoResponse.Converter(proposta.TipoDeEmprestimo),
                TecnicoAgronomo = TecnicoAgronomoResponse.Converter(proposta.TecnicoAgronomo),
                TipoDeOperacao = proposta.TipoDeEmprestimo.TipoDeOperacao,
                Enquadramento = proposta.TipoDeEmprestimo.Enquadramento.Value,
                Valor = proposta.Valor,
                DataDeAtualizacaoDoCadastro = proposta.DataDeAtualizacaoDoCadastro,
                Pecuaria = proposta.TipoDeCultura.Pecuaria,
                AnexoDoExtratoDaDap = SelecionarAnexoPorTipo(proposta, TipoDeAnexoNecessario.ExtratoDaDap),
                AnexoDaCertidaoNegativaDeDebito = SelecionarAnexoPorTipo(proposta, TipoDeAnexoNecessario.CertidaoNegativaDeDebitos),
                TemAstec = proposta.TecnicoAgronomo is not null,
                IdTecnicoAgronomo = proposta.IdTecnicoAgronomo,
                PorcentagemDaAstec = proposta.PorcentagemDaAstec,
            };

            // Every registration here is converted as Beneficiada, so its attachment filter keeps
            // Anuencia and DispensaDoEstado rather than Ccir and LaudoDeAvaliacao, and the link
            // entity q supplies AnalysisId and AreaFinanciada.
            response.Matriculas = proposta.AnalisesTecnicaMatriculas.Select(q => MatriculaResponse.Converter(TipoDeMatricula.Beneficiada, q.Matricula, q));
            response.TemProtec = proposta.TemProtec;
            response.NumeroDoCroquiDoGeoCredito = proposta.NumeroDoCroquiDoGeoCredito;
            response.NumeroDoProjeto = proposta.NumeroDoProjeto;
            response.TipoDeOrcamento = proposta.TipoDeOrcamento;
            response.Tecnologia = proposta.Tecnologia;
            // Looks up the proposal's technology in the culture's list and takes its display name.
            // Example: if the proposal's Tecnologia is null, no entry matches, FirstOrDefault
            // returns null and the null-conditional leaves the name null instead of throwing.
            response.NomeDaTecnologia = proposta.TipoDeCultura.TecnologiasDoTipoDeCultura.FirstOrDefault(q => q.Tecnologia == proposta.Tecnologia)?.Tecnologia.DisplayName();
            response.ValorParaFinanciamento = proposta.ValorParaFinanciamento;
            response.DataInicialDePlantio = proposta.DataInicialDePlantio;
            response.DataFinalDePlantio = proposta.DataFinalDePlantio;
            response.DataInicialDeColheita = proposta.DataInicialDeColheita;
            response.DataFinalDeColheita = proposta.DataFinalDeColheita;
            response.AnexoDoOrcamento = SelecionarAnexoPorTipo(proposta, TipoDeAnexoNecessario.Orcamento);
            // Deferred query: each guarantee and its nested registration and guarantor are
            // converted only when Garantias is enumerated, for example during serialization.
            response.Garantias = proposta.Garantias.Select(GarantiaResponse.Converter);
            response.Avalistas = proposta.Avalistas.Select(AvalistaResponse.Converter);
            response.TipoDeTaxa = proposta.TipoDeTaxa;
            response.IdIndexadorDeJuros = proposta.IdIndexadorDeJuros;
            response.Juros = proposta.Juros;
            response.Periodo = proposta.Periodo;
            response.PeriodicidadeDasParcelas = proposta.PeriodicidadeDasParcelas;
            response.NumeroDeParcelasDaOperacao = proposta.NumeroDeParcelasDaOperacao;
            // Always returns an object, even when the proposal has no payment capacity, so the
            // visibility flags reach the caller.
            response.CapacidadeDePagamento = CapacidadeDePagamentoResponse.Converter(proposta);
            response.RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes = proposta.RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes;
            response.SituacaoDoSeguro = proposta.SituacaoDoSeguro;
            response.SeguroTranquilidadeFinanceira = proposta.SeguroTranquilidadeFinanceira;
            response.IdTipoDeSolo = proposta.IdTipoDeSolo;
            response.IdTipoDeAdDoSolo = proposta.IdTipoDeAdDoSolo;
            response.IdTipoDeCultivar = proposta.IdTipoDeCultivar;
            response.IdTipoDeManejo = proposta.IdTipoDeManejo;
            response.AnexoDaApoliceDeSeguro = SelecionarAnexoPorTipo(proposta, TipoDeAnexoNecessario.ApoliceDoSeguro);
            // The null-coalescing fallback turns a missing pre-approval into false rather than
            // null.
            response.PossuiLimitePreAprovado = proposta.PreAprovado?.Aprovado ?? false;
            response.ValorDisponivelNoLimitador = proposta.PreAprovado?.ValorDisponivelNoLimitador;
            response.AnexoDaFichaSanitaria = SelecionarAnexoPorTipo(proposta, TipoDeAnexoNecessario.FichaSanitaria);
            response.AnexoDaVistoriaPrevia = SelecionarAnexoPorTipo(proposta, TipoDeAnexoNecessario.VistoriaPrevia);
            response.AnexoDoLicenciamentoAmbiental = SelecionarAnexoPorTipo(proposta, TipoDeAnexoNecessario.LicenciamentoAmbiental);
            // Uses the plural selector because Outros may occur many times, while every other type
            // keeps only its first match.
            response.AnexosComplementares = SelecionarAnexosPorTipo(proposta, TipoDeAnexoNecessario.Outros);
            response.Parecer = proposta.Parecer;
            // Null when the proposal has no regional analysis, so callers must check before
            // reading Analise.Parecer or Analise.Anexos.
            response.Analise = AnaliseResponse.Converter(proposta);
            return response;
        }

        /// <summary>
        /// Selects within a registration's own attachment links, matching on the link's
        /// TipoDeAnexoNecessario rather than on the attachment's AnexoNecessario. Returns the first
        /// match in collection order, or null when none matches, because AnexoResponse.Converter
        /// maps a null attachment to null.
        /// </summary>
        private static AnexoResponse SelecionarAnexoPorTipo(IEnumerable<AnexoDaMatricula> anexosDaMatricula, TipoDeAnexoNecessario tipoDeAnexoNecessario)
        {
            return AnexoResponse.Converter(anexosDaMatricula.FirstOrDefault(q => q.TipoDeAnexoNecessario == tipoDeAnexoNecessario)?.Anexo);
        }

        /// <summary>
        /// Selects among the proposal's attachments. Attachments with no AnexoNecessario are
        /// skipped instead of dereferenced, and the first match in PropostaAnexos order wins, so
        /// later duplicates of the same type are hidden. No match yields null.
        /// </summary>
        private static AnexoResponse SelecionarAnexoPorTipo(Proposta proposta, TipoDeAnexoNecessario tipoDeAnexoNecessario)
        {
            return AnexoResponse.Converter(proposta.PropostaAnexos.Select(q => q.Anexo).FirstOrDefault(q =>
                q.AnexoNecessario != null
                && q.AnexoNecessario.Tipo == tipoDeAnexoNecessario));
        }

        /// <summary>
        /// Same filter as the single selector but keeps every match as an array. No match yields an
        /// empty array rather than null.
        /// </summary>
        private static AnexoResponse[] SelecionarAnexosPorTipo(Proposta proposta, TipoDeAnexoNecessario tipoDeAnexoNecessario)
        {
            return proposta.PropostaAnexos
                .Select(q => q.Anexo)
                .Where(q =>
                q.AnexoNecessario != null
                && q.AnexoNecessario.Tipo == tipoDeAnexoNecessario)
                .Select(AnexoResponse.Converter)
                .ToArray();
        }

        /// <summary>
        /// Associate name, document and checking account. Its Converter has no null check, so the
        /// caller must pass a loaded Associado.
        /// </summary>
        public sealed record AssociadoResponse
        {
            public string Nome { get; set; }
            public string Documento { get; set; }
            public string ContaCorrente { get; set; }

            public static AssociadoResponse Converter(Associado associado)
            {
                return new AssociadoResponse
                {
                    Nome = associado.Nome,
                    Documento = associado.Documento,
                    ContaCorrente = associado.ContaCorrente,
                };
            }
        }

        /// <summary>
        /// Culture data plus its list of technologies with base values. A null culture converts to
        /// null.
        /// </summary>
        public sealed record TipoDeCulturaResponse
        {
            public string Descricao { get; set; }
            public bool SolicitarDataPlantio { get; set; }
            public bool BovinosLeite { get; set; }
            public bool BovinosCorte { get; set; }
            /// <summary>
            /// A public field rather than a property. It starts as an empty list, and Converter
            /// replaces it with a materialized copy of the culture's technologies.
            /// </summary>
            public List<TecnologiaDoTipoDeCulturaResponse> Tecnologias = new List<TecnologiaDoTipoDeCulturaResponse>();

            public static TipoDeCulturaResponse Converter(TipoDeCultura tipoDeCultura)
            {
                if (tipoDeCultura is null) return null;

                return new TipoDeCulturaResponse
                {
                    Descricao = tipoDeCultura.Descricao,
                    SolicitarDataPlantio = tipoDeCultura.SolicitarDataPlantio,
                    BovinosCorte = tipoDeCultura.BovinosCorte,
                    BovinosLeite = tipoDeCultura.BovinosLeite,
                    Tecnologias = tipoDeCultura.TecnologiasDoTipoDeCultura.Select(q => new TecnologiaDoTipoDeCulturaResponse
                    {
                        Id = q.Id,
                        IdTipoCultura = q.IdTipoCultura,
                        Tecnologia = q.Tecnologia,
                        ValorBase = q.ValorBase,
                    }).ToList(),
                };
            }

            /// <summary>
            /// One technology option of a culture. NomeDaTecnologia is computed from the enum on
            /// every read and has no setter.
            /// </summary>
            public sealed record TecnologiaDoTipoDeCulturaResponse
            {
                public int Id { get; set; }
                public int IdTipoCultura { get; set; }
                public TecnologiaDoTipoDeCulturas.Tecnologia Tecnologia { get; set; }
                public string NomeDaTecnologia => Tecnologia.DisplayName();
                public decimal ValorBase { get; set; }
            }
        }

        /// <summary>
        /// Loan type summary. No null check, so the proposal's TipoDeEmprestimo must be loaded.
        /// </summary>
        public sealed record TipoDeEmprestimoResponse
        {
            public int Id { get; set; }
            public string Descricao { get; set; }
            public TipoDeRecurso TipoDeRecurso { get; set; }
            public bool CedulaDeProdutorRural { get; set; }
            public bool Pronaf { get; set; }
            public bool Pronamp { get; set; }

            public static TipoDeEmprestimoResponse Converter(TipoDeEmprestimo tipoDeEmprestimo)
            {
                return new TipoDeEmprestimoResponse
                {
                    Id = tipoDeEmprestimo.Id,
                    Descricao = tipoDeEmprestimo.Descricao,
                    TipoDeRecurso = tipoDeEmprestimo.TipoDeRecurso,
                    CedulaDeProdutorRural = tipoDeEmprestimo.CedulaDeProdutorRural,
                    Pronaf = tipoDeEmprestimo.Pronaf,
                    Pronamp = tipoDeEmprestimo.Pronamp,
                };
            }
        }

        /// <summary>
        /// Technician identity. A null technician yields null.
        /// </summary>
        public sealed record TecnicoAgronomoResponse
        {
            public int Id { get; set; }
            public string Nome { get; set; }

            public static TecnicoAgronomoResponse Converter(TecnicoAgronomo tecnicoAgronomo)
            {
                if (tecnicoAgronomo is null) return null;

                // The Id exposed is the linked user's id (IdUsuario), and the name comes from the
                // Usuario navigation, which therefore must be loaded.
                return new TecnicoAgronomoResponse
                {
                    Id = tecnicoAgronomo.IdUsuario,
                    Nome = tecnicoAgronomo.Usuario.Nome,
                };
            }
        }

        /// <summary>
        /// Not sealed so that AnaliseAnexoResponse can extend it with analysis fields and reuse Id,
        /// Arquivo and Link.
        /// </summary>
        public record AnexoResponse
        {
            public int Id { get; set; }
            public int? IdCategoriaDoAnexo { get; set; }
            public Arquivo Arquivo { get; set; }
            public DateTime? DataDeEmissao { get; set; }
            public DateTime? DataDeVencimento { get; set; }
            /// <summary>
            /// Relative download path built from Id on each read. Example: Id 42 gives
            /// "Anexo/Download/42".
            /// </summary>
            public string Link => $"Anexo/Download/{Id}";

            /// <summary>
            /// Returns null for a null attachment, which lets every selector pass FirstOrDefault
            /// results straight through. Only the file name is copied into Arquivo.
            /// </summary>
            public static AnexoResponse Converter(Anexo anexo)
            {
                if (anexo is null) return null;

                return new AnexoResponse
                {
                    Id = anexo.Id,
                    IdCategoriaDoAnexo = anexo.IdCategoriaDoAnexo,
                    DataDeEmissao = anexo.DataEmissao,
                    DataDeVencimento = anexo.DataVencimento,
                    Arquivo = new Arquivo
                    {
                        NomeArquivo = anexo.NomeArquivo,
                    },
                };
            }
        }

        public sealed record Arquivo
        {
            public string NomeArquivo { get; set; }
            /// <summary>
            /// Path.GetExtension includes the leading dot and returns an empty string when there is
            /// no extension. Example: "laudo.pdf" gives ".pdf" and "laudo" gives "".
            /// </summary>
            public string Extensao => Path.GetExtension(this.NomeArquivo);
        }

        /// <summary>
        /// Property registration. The eight attachment slots are filled by type, and which of them
        /// can be filled depends on the TipoDeMatricula passed to Converter.
        /// </summary>
        public sealed record MatriculaResponse
        {
            public int Id { get; set; }
            public int? IdAnaliseTecnicaMatricula { get; set; }
            public int? IdCidade { get; set; }
            public int IdOficio { get; set; }
            public string Numero { get; set; }
            public string CadastroDeImovelBrasileiro { get; set; }
            public decimal AreaTotal { get; set; }
            public decimal AreaFinanciada { get; set; }
            /// <summary>
            /// Typed as object so Converter can assign a CidadeResponse here and an anonymous type
            /// to Oficio, whose shape is decided only by the serializer.
            /// </summary>
            public object Cidade { get; set; }
            public object Oficio { get; set; }
            public AnexoResponse AnexoDaMatricula { get; set; }
            public AnexoResponse AnexoDoReciboDoCar { get; set; }
            public AnexoResponse AnexoDoDemonstrativoDoCar { get; set; }
            public AnexoResponse AnexoDoItrNirf { get; set; }
            public AnexoResponse AnexoDaAnuencia { get; set; }
            public AnexoResponse AnexoDispensaDoEstado { get; set; }
            public AnexoResponse AnexoCcir { get; set; }
            public AnexoResponse AnexoDoLaudoDeAvaliacao { get; set; }

            /// <summary>
            /// Recomputed on each read. It lists the filled slots in a fixed order and drops empty
            /// ones, so a beneficiary registration never shows Ccir or LaudoDeAvaliacao and a
            /// guarantee registration never shows Anuencia or DispensaDoEstado.
            /// </summary>
            public AnexoResponse[] Anexos =>
                new AnexoResponse[] {
                    this.AnexoDaMatricula,
                    this.AnexoDoReciboDoCar,
                    this.AnexoDoDemonstrativoDoCar,
                    this.AnexoDoItrNirf,
                    this.AnexoDaAnuencia,
                    this.AnexoDispensaDoEstado,
                    this.AnexoCcir,
                    this.AnexoDoLaudoDeAvaliacao,
                }
                .Where(q => q is not null && q.Arquivo is not null)
                .ToArray();

            /// <summary>
            /// Converts one registration. It returns null for a null registration, builds the list
            /// of allowed attachment types for the given role, narrows the registration's
            /// attachment links to that list, and then fills each slot with the first link of its
            /// type. analiseTecnicaMatricula is optional; without it, the analysis id is null and
            /// AreaFinanciada is zero.
            /// </summary>
            public static MatriculaResponse Converter(TipoDeMatricula tipo, Matricula matricula, AnaliseTecnicaMatricula analiseTecnicaMatricula = null)
            {
                if (matricula is null) return null;
                var anexosDaMatricula = matricula.AnexosDaMatricula;
                // These four types apply to every registration whatever its role.
                var tipos = new List<TipoDeAnexoNecessario>
                {
                    TipoDeAnexoNecessario.Matricula,
                    TipoDeAnexoNecessario.ReciboDoCar,
                    TipoDeAnexoNecessario.DemonstrativoDoCar,
                    TipoDeAnexoNecessario.ItrNirf,
                };

                // Any role other than Beneficiada, such as the Garantia role used by
                // GarantiaResponse, takes the else branch.
                if (tipo == TipoDeMatricula.Beneficiada)
                {
                    tipos.AddRange([
                        TipoDeAnexoNecessario.Anuencia,
                        TipoDeAnexoNecessario.DispensaDoEstado,
                    ]);
                }
                else
                {
                    tipos.AddRange([
                        TipoDeAnexoNecessario.Ccir,
                        TipoDeAnexoNecessario.LaudoDeAvaliacao,
                    ]);
                }

                // Materialized once so the eight lookups below scan a filtered list rather than
                // rerunning the filter. Example: a guarantee registration with an Anuencia link
                // loses it here, so AnexoDaAnuencia ends up null even though the link exists.
                anexosDaMatricula = anexosDaMatricula.Where(q => tipos.Contains(q.TipoDeAnexoNecessario)).ToList();

                return new MatriculaResponse
                {
                    Id = matricula.Id,
                    IdAnaliseTecnicaMatricula = analiseTecnicaMatricula?.Id,
                    IdCidade = matricula.IdCidade,
                    IdOficio = matricula.IdOficio,
                    Numero = matricula.Numero,
                    CadastroDeImovelBrasileiro = matricula.CadastroDeImovelBrasileiro,
                    AreaTotal = matricula.AreaTotal,
                    AreaFinanciada = analiseTecnicaMatricula?.AreaFinanciada ?? decimal.Zero,
                    Cidade = CidadeResponse.Converter(matricula.Cidade),
                    Oficio = new
                    {
                        matricula.Oficio.Id,
                        matricula.Oficio.Descricao,
                        matricula.Oficio.Comarca,
                        Cidade = new
                        {
                            matricula.Oficio.Cidade.Id,
                            matricula.Oficio.Cidade.Nome,
                            matricula.Oficio.Cidade.Uf,
                        }
                    },
                    AnexoDispensaDoEstado = SelecionarAnexoPorTipo(anexosDaMatricula, TipoDeAnexoNecessario.DispensaDoEstado),
                    AnexoDaAnuencia = SelecionarAnexoPorTipo(anexosDaMatricula, TipoDeAnexoNecessario.Anuencia),
                    AnexoDoItrNirf = SelecionarAnexoPorTipo(anexosDaMatricula, TipoDeAnexoNecessario.ItrNirf),
                    AnexoDoDemonstrativoDoCar = SelecionarAnexoPorTipo(anexosDaMatricula, TipoDeAnexoNecessario.DemonstrativoDoCar),
                    AnexoDoReciboDoCar = SelecionarAnexoPorTipo(anexosDaMatricula, TipoDeAnexoNecessario.ReciboDoCar),
                    AnexoDaMatricula = SelecionarAnexoPorTipo(anexosDaMatricula, TipoDeAnexoNecessario.Matricula),
                    AnexoCcir = SelecionarAnexoPorTipo(anexosDaMatricula, TipoDeAnexoNecessario.Ccir),
                    AnexoDoLaudoDeAvaliacao = SelecionarAnexoPorTipo(anexosDaMatricula, TipoDeAnexoNecessario.LaudoDeAvaliacao),
                };
            }

        }

        /// <summary>
        /// City id, name and state abbreviation. A null city converts to null, unlike the office's
        /// city above.
        /// </summary>
        public sealed record CidadeResponse
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public string Uf { get; set; }

            public static CidadeResponse Converter(Cidade cidade)
            {
                if (cidade is null) return null;
                return new CidadeResponse
                {
                    Id = cidade.Id,
                    Nome = cidade.Nome,
                    Uf = cidade.Uf,
                };
            }
        }

        /// <summary>
        /// Payment-capacity figures plus Mostrar* flags that tell the client which sections apply
        /// to the loan's resource type.
        /// </summary>
        public sealed record CapacidadeDePagamentoResponse
        {
            public decimal ValorAFinanciar { get; set; }

            public decimal BacenCusteio { get; set; }
            public decimal BacenTotal { get; set; }
            public decimal BacenAcimaDe360Dias { get; set; }
            public decimal ValorADesconsiderarDoBacen { get; set; }
            public decimal ValorADesconsiderarDoLimiteDeCusteio { get; set; }
            public string MotivoDoValorADesconsiderarDoBacen { get; set; }

            public decimal ValorDaCprExternaAte360Dias { get; set; }
            public decimal ValorDaCprExternaAcimaDe360Dias { get; set; }

            public decimal FaturamentoMedioMensal { get; set; }

            public decimal ReceitaTotalAgropecuaria { get; set; }

            public decimal PatrimonioDoProponente { get; set; }
            public string JustificativaAvalistaSemPortePatrimonial { get; set; }

            public decimal CustoDeProducao { get; set; }

            public decimal Arrendamento { get; set; }

            public bool ConsiderarEncargos { get; set; }
            public decimal PorcentagemDeEncargos { get; set; }
            public bool BacenPreenchidoAutomaticamente { get; set; }

            public bool Possui { get; set; }

            /// <summary>
            /// Starts as an empty collection so a proposal without payment capacity still
            /// serializes an empty list rather than null.
            /// </summary>
            public IEnumerable<MovimentacaoResponse> Movimentacoes { get; set; } = [];

            public bool MostrarBacenCusteio { get; set; }
            public bool MostrarFaturamentoMedioMensal { get; set; }
            public bool MostrarReceitaTotalAgropecuariaAnual { get; set; }
            public bool MostrarCustoDeProducaoAnual { get; set; }
            public bool MostrarArrendamento { get; set; }
            public bool MostrarEncargos { get; set; }

            /// <summary>
            /// Computes the visibility flags from TipoDeRecurso first, so they are present even
            /// when no payment capacity is stored; in that case every figure keeps its default
            /// (zero, false or null). Example: Investimento shows Bacen custeio, revenue,
            /// production cost and lease, but not monthly billing or charges; Custeio shows those
            /// and charges too; Outros shows only monthly billing.
            /// </summary>
            internal static CapacidadeDePagamentoResponse Converter(Proposta proposta)
            {
                var mostrarBacenCusteio = proposta.TipoDeEmprestimo.TipoDeRecurso is
                                            TipoDeRecurso.Investimento or
                                            TipoDeRecurso.Custeio;
                var mostrarFaturamentoMedio = proposta.TipoDeEmprestimo.TipoDeRecurso == TipoDeRecurso.Outros;
                var mostrarEncargos = proposta.TipoDeEmprestimo.TipoDeRecurso == TipoDeRecurso.Custeio;

                var response = new CapacidadeDePagamentoResponse
                {
                    MostrarBacenCusteio = mostrarBacenCusteio,
                    MostrarFaturamentoMedioMensal = mostrarFaturamentoMedio,
                    MostrarReceitaTotalAgropecuariaAnual = mostrarBacenCusteio,
                    MostrarCustoDeProducaoAnual = mostrarBacenCusteio,
                    MostrarArrendamento = mostrarBacenCusteio,
                    MostrarEncargos = mostrarEncargos,
                };

                if (proposta.CapacidadeDePagamento == null)
                    return response;

                var capacidadeDePagamento = proposta.CapacidadeDePagamento;

                response.ValorAFinanciar = capacidadeDePagamento.ValorAFinanciar;
                response.BacenCusteio = capacidadeDePagamento.BacenCusteio;
                response.BacenTotal = capacidadeDePagamento.BacenTotal;
                response.BacenAcimaDe360Dias = capacidadeDePagamento.BacenAcimaDe360Dias;
                response.ValorADesconsiderarDoBacen = capacidadeDePagamento.ValorADesconsiderarDoBacen;
                response.ValorADesconsiderarDoLimiteDeCusteio = capacidadeDePagamento.ValorADesconsiderarDoLimiteDeCusteio;
                response.MotivoDoValorADesconsiderarDoBacen = capacidadeDePagamento.MotivoDoValorADesconsiderarDoBacen;
                response.ValorDaCprExternaAte360Dias = capacidadeDePagamento.ValorDaCprExternaAte360Dias;
                response.ValorDaCprExternaAcimaDe360Dias = capacidadeDePagamento.ValorDaCprExternaAcimaDe360Dias;
                response.FaturamentoMedioMensal = capacidadeDePagamento.FaturamentoMedioMensal;
                response.ReceitaTotalAgropecuaria = capacidadeDePagamento.ReceitaTotalAgropecuaria;
                response.PatrimonioDoProponente = capacidadeDePagamento.PatrimonioDoProponente;
                response.JustificativaAvalistaSemPortePatrimonial = capacidadeDePagamento.JustificativaAvalistaSemPortePatrimonial;
                response.CustoDeProducao = capacidadeDePagamento.CustoDeProducao;
                response.Arrendamento = capacidadeDePagamento.Arrendamento;
                response.ConsiderarEncargos = capacidadeDePagamento.ConsiderarEncargos;
                response.PorcentagemDeEncargos = capacidadeDePagamento.PorcentagemDeEncargos;
                response.BacenPreenchidoAutomaticamente = capacidadeDePagamento.BacenPreenchidoAutomaticamente;
                response.Possui = capacidadeDePagamento.Possui;
                // Deferred Select, so each movement is converted only when Movimentacoes is
                // enumerated.
                response.Movimentacoes = capacidadeDePagamento.Movimentacoes.Select(MovimentacaoResponse.Converter);

                return response;
            }
        }

        /// <summary>
        /// One income or expense line of the payment capacity. Receita marks which of the two it
        /// is.
        /// </summary>
        public sealed record MovimentacaoResponse
        {
            public int Id { get; set; }
            public string Descricao { get; set; }
            public decimal Valor { get; set; }
            public bool Receita { get; set; }
            public static MovimentacaoResponse Converter(Movimentacao movimentacao)
            {
                return new MovimentacaoResponse
                {
                    Id = movimentacao.Id,
                    Descricao = movimentacao.Descricao,
                    Valor = movimentacao.Valor,
                    Receita = movimentacao.Receita,
                };
            }
        }

        /// <summary>
        /// Guarantee with its type, degree label, and optional guarantor or registration.
        /// </summary>
        public sealed record GarantiaResponse
        {
            public int Id { get; set; }
            public int IdTipoGarantia { get; set; }
            public string NomeDoTipo { get; set; }
            public int? Reforco { get; set; }
            public bool SolicitarGrau { get; set; }
            public string NomeDoGrau { get; set; }
            public int? Grau { get; set; }
            public bool PossuiAvalista { get; set; }
            public bool PossuiMatricula { get; set; }
            public string JustificativaGrau { get; set; }
            public AvalistaResponse Avalista { get; set; }
            public MatriculaResponse Matricula { get; set; }

            /// <summary>
            /// Requires TipoDeGarantia to be loaded. The guarantor and registration may be null,
            /// and the Possui* flags record which of them is present.
            /// </summary>
            public static GarantiaResponse Converter(Garantia garantia)
            {
                // Label for the degree. Null degree gives "", 0 gives "Outros", and any other
                // value is rendered as an ordinal. Example: Grau 2 gives "2º".
                var nomeDoGrau = "";
                if (garantia.Grau is not null)
                    nomeDoGrau = garantia.Grau == 0 ? "Outros" : $"{garantia.Grau}º";

                return new GarantiaResponse
                {
                    Id = garantia.Id,
                    IdTipoGarantia = garantia.TipoDeGarantia.Id,
                    NomeDoTipo = garantia.TipoDeGarantia.Descricao,
                    Reforco = garantia.Reforco,
                    SolicitarGrau = garantia.TipoDeGarantia.SolicitarGrau,
                    Grau = garantia.Grau,
                    NomeDoGrau = nomeDoGrau,
                    JustificativaGrau = garantia.JustificativaGrau,
                    PossuiAvalista = garantia.Avalista is not null,
                    PossuiMatricula = garantia.Matricula is not null,
                    Avalista = AvalistaResponse.Converter(garantia.Avalista),
                    Matricula = MatriculaResponse.Converter(TipoDeMatricula.Garantia, garantia.Matricula),
                };
            }
        }

        /// <summary>
        /// Guarantor with the document split into Cpf or Cnpj according to its detected type.
        /// </summary>
        public sealed record AvalistaResponse
        {
            public int Id { get; set; }
            public int? IdAssociado { get; set; }
            public int IdProposta { get; set; }
            public string Nome { get; set; }
            public string Documento { get; set; }
            public string ContaCorrente { get; set; }
            public string Cpf { get; set; }
            public string Cnpj { get; set; }
            public TipoDeDocumento TipoDeDocumento { get; set; }
            public decimal? Patrimonio { get; set; }
            public decimal? BacenTotal { get; set; }
            public DateTime? DataDeAtualizacaoDoCadastro { get; set; }

            public static AvalistaResponse Converter(Avalista avalista)
            {
                if (avalista is null) return null;

                // Classification rests only on string length. Example: a 14-character Documento
                // becomes Cpf with Cnpj null, and any other length becomes Cnpj with Cpf null.
                // Documento must be non-null or Length throws.
                var tipo = avalista.Documento.Length == 14 ? TipoDeDocumento.Cpf : TipoDeDocumento.Cnpj;

                return new AvalistaResponse
                {
                    Id = avalista.Id,
                    IdAssociado = avalista.IdAssociado,
                    IdProposta = avalista.IdProposta,
                    Nome = avalista.Nome,
                    Documento = avalista.Documento,
                    Cpf = tipo == TipoDeDocumento.Cpf ? avalista.Documento : null,
                    Cnpj = tipo == TipoDeDocumento.Cnpj ? avalista.Documento : null,
                    ContaCorrente = avalista.ContaCorrente,
                    TipoDeDocumento = tipo,
                    Patrimonio = avalista.Patrimonio,
                    BacenTotal = avalista.BacenTotal,
                    DataDeAtualizacaoDoCadastro = avalista.DataDeAtualizacaoDoCadastro
                };
            }
        }

        /// <summary>
        /// Regional analysis summary. It holds the analyst's observation and the attachments still
        /// awaiting action from the proposer.
        /// </summary>
        public sealed record AnaliseResponse
        {
            public string Parecer { get; set; }
            public AnaliseAnexoResponse[] Anexos { get; set; } = [];

            /// <summary>
            /// Returns null when no regional analysis exists. Otherwise it flattens the analysis
            /// records of every attachment returned by PropostaHelper.Anexos and keeps those linked
            /// to this proposal's Id whose status is Devolvido or Reprovado, so approved or other
            /// statuses never reach the response.
            /// </summary>
            public static AnaliseResponse Converter(Proposta proposta)
            {
                if (proposta.AnaliseSureg is null) return null;

                StatusDoAnexo[] statusDePendencia = [StatusDoAnexo.Devolvido, StatusDoAnexo.Reprovado];
                var anexos = PropostaHelper.Anexos(proposta)
                    .SelectMany(q => q.AnalisesSuregAnexo)
                    .Where(q => q.IdAnaliseSureg == proposta.Id && statusDePendencia.Contains(q.Status))
                    .ToList();

                return new AnaliseResponse
                {
                    Parecer = proposta.AnaliseSureg.Observacao,
                    Anexos = anexos.Select(AnaliseAnexoResponse.Converter).ToArray(),
                };
            }
        }

        /// <summary>
        /// Attachment returned by the analysis. It inherits Id, Arquivo, dates and Link from
        /// AnexoResponse and adds the analyst's verdict.
        /// </summary>
        public sealed record AnaliseAnexoResponse : AnexoResponse
        {
            public bool DeveJustificar { get; set; }
            public bool DeveRemover { get; set; }
            public string Parecer { get; set; }
            public string Justificativa { get; set; }

            /// <summary>
            /// Builds from the analysis record, not through AnexoResponse.Converter. The analysis
            /// record must have its Anexo loaded. Of the inherited fields only Id, DataDeVencimento
            /// and Arquivo are set, so DataDeEmissao and IdCategoriaDoAnexo stay null. Because
            /// AnaliseResponse keeps only Devolvido and Reprovado records, exactly one of
            /// DeveJustificar and DeveRemover is true there.
            /// </summary>
            public static AnaliseAnexoResponse Converter(AnaliseSuregAnexo analiseSuregAnexo)
            {
                var anexo = analiseSuregAnexo.Anexo;
                return new AnaliseAnexoResponse
                {
                    Id = analiseSuregAnexo.IdAnexo,
                    DataDeVencimento = anexo.DataVencimento,
                    Arquivo = new Arquivo
                    {
                        NomeArquivo = anexo.NomeArquivo,
                    },
                    Parecer = analiseSuregAnexo.Motivo,
                    Justificativa = analiseSuregAnexo.Justificativa,
                    DeveJustificar = analiseSuregAnexo.Status == StatusDoAnexo.Devolvido,
                    DeveRemover = analiseSuregAnexo.Status == StatusDoAnexo.Reprovado,
                };
            }
        }
    }
}
