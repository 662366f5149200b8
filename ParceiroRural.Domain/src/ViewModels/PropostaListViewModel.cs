/*
 * Flattens one Domain.Propostas.Proposta and its related objects into a single list row through
 * the static Converter. Converter copies scalar fields unchanged, takes names and descriptions
 * from related objects, and turns presence checks and collection queries into boolean flags, so
 * the row carries no object graph. Associado, UnidadeDeAtendimento, TipoDeEmprestimo and every
 * collection it queries must be non-null, while missing optional relations yield null, zero or
 * false. Converter does not assign DevolverAutomaticamenteParaAgencia or PrazoDoAjuste, so they
 * keep their defaults of false and null.
 */
using Helper;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.PendenciasDeAnexo.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;

namespace ParceiroRural.Domain.ViewModels
{
#nullable enable
    [FastReflectionDefault]
    public sealed class PropostaListViewModel
    {
        public int Id { get; set; }
        public int IdAssociado { get; set; }
        public int? IdTecnicoAgronomo { get; set; }
        public int IdTipoEmprestimo { get; set; }
        public int? IdTipoSubcultura { get; set; }
        public int? IdTipoDeCultura { get; set; }
        public int IdColaborador { get; set; }
        public int? IdColaboradorCheckout { get; set; }
        public int? IdColaboradorQueEnviouParaAjuste { get; set; }
        public int IdUnidadeAtendimento { get; set; }

        public decimal Valor { get; set; }
        public StatusDaProposta Status { get; set; }
        public DateTime DataCriacao { get; set; }
        public int Versao { get; set; }
        public decimal QuantidadeUnidadeMedida { get; set; }
        public bool TemOcorrenciaSerasa { get; set; }
        public string? JustificativaSerasa { get; set; }
        public DateTime? DataEnviadoAnalisaTecnica { get; set; }
        public DateTime? DataEnviadoSureg { get; set; }
        public DateTime? DataEnviadoCoordenador { get; set; }
        public DateTime? DataEnviadoCriador { get; set; }
        public DateTime? DataEnviadoCelulaDigitacaoOperacaoCadastrada { get; set; }
        public DateTime? DataCheckout { get; set; }
        public DateTime? DataCancelado { get; set; }
        public DateTime? DataReprovado { get; set; }
        public bool ImprimiuSolicitacao { get; set; }
        public bool UtilizouInsumosMelririo { get; set; }
        public DateTime? DataDoUltimoStatus { get; set; }
        public string? Parecer { get; set; }
        public DateTime? DataDeInatividade { get; set; }
        public StatusDaProposta? StatusAnterior { get; set; }
        public DateTime? DataDeEnvioParaAjuste { get; set; }
        public string? Risco { get; set; }
        public bool DevolverAutomaticamenteParaAgencia { get; set; }
        public string? VersaoFormatada { get; set; }

        /// <summary>
        /// Converter reads this value, and also PodeAcionarProagro, Bndes and BndesPessoaJuridica,
        /// straight from proposta.TipoDeEmprestimo, so that relation must be present.
        /// </summary>
        public string? NomeDoTipoDeEmprestimo { get; set; }
        /// <summary>
        /// Converter dereferences proposta.Associado with no null check for this name, the document
        /// and the account, so a missing Associado throws a NullReferenceException.
        /// </summary>
        public string? NomeDoAssociado { get; set; }
        public string? DocumentoDoAssociado { get; set; }
        public string? ContaCorrenteDoAssociado { get; set; }
        /// <summary>
        /// The name, email and phone all come from the technician's Usuario, and each is null when
        /// the proposal has no technician or the technician has no user.
        /// </summary>
        public string? NomeDoTecnico { get; set; }
        /// <summary>
        /// Holds the first entry of the user's Telefones in collection order, or null when that
        /// list is empty.
        /// </summary>
        public string? TelefoneDoTecnico { get; set; }
        public string? EmailDoTecnico { get; set; }
        /// <summary>
        /// Null when Colaborador or its Usuario is null, whereas NomeColaboradorCheckout requires a
        /// Usuario once the checkout collaborator exists.
        /// </summary>
        public string? NomeDoCriador { get; set; }
        public string? NomeDaUnidadeDeAtendimento { get; set; }
        /// <summary>
        /// Taken from the proposal's own TipoDeCultura, falling back to the subculture's
        /// TipoDeCultura; this name and the unit of measure are both null when neither exists.
        /// </summary>
        public string? NomeDoTipoDeCultura { get; set; }
        public string? UnidadeMedidaDoTipoDeCultura { get; set; }
        public string? NomeDoTipoDeSubcultura { get; set; }
        /// <summary>
        /// Non-nullable, so Converter writes 0 when there is no subculture, which looks the same as
        /// a subculture whose Valor is 0.
        /// </summary>
        public decimal ValorDoTipoDeSubcultura { get; set; }
        public string? NumeroCedulaSiac { get; set; }
        public string? Observacao { get; set; }
        public decimal? ValorAstec { get; set; }

        /// <summary>
        /// Converter sets this flag and KitFoiImpresso from the same test (a Kit exists and its
        /// DataImpresso is set), so the two always match on converted rows.
        /// </summary>
        public bool ArquivoUnicoImpresso { get; set; }
        public bool TemAnaliseSureg { get; set; }
        public bool TemTermoDeQuitacao { get; set; }
        public bool TemHistoricosDoKit { get; set; }
        public bool TemAnexoPendente { get; set; }
        public bool TemAnaliseTecnica { get; set; }
        /// <summary>
        /// Counts only a present AnaliseSureg whose BemPassivelDeSeguro equals
        /// PassivelDeSeguro.Sim; any other value, or a missing analysis, gives false.
        /// </summary>
        public bool BemPassivelDeSeguro { get; set; }
        public bool TemDataDeContratacaoDoSeguro { get; set; }
        public bool PossuiKit { get; set; }
        /// <summary>
        /// True when a Kit exists and either DataKitLiberado is set or the Kit has any history
        /// entry, so a kit with history but no release date still counts.
        /// </summary>
        public bool KitJaFoiLiberadoAlgumaVez { get; set; }
        public bool TemProagro { get; set; }
        /// <summary>
        /// True whenever Proagro is present, whatever SeguroProagro holds; otherwise true only when
        /// SeguroProagro exists and its SeguroProagroAcionado is non-null.
        /// </summary>
        public bool ProagroAcionado { get; set; }
        public bool PodeAcionarProagro { get; set; }
        public bool Bndes { get; set; }
        public bool BndesPessoaJuridica { get; set; }
        public bool TemRevenda { get; set; }
        /// <summary>
        /// Taken from Lojista.Loja of the first PrePropostasDoLojista entry; it is null when that
        /// collection is empty, in which case Lojista and Loja are never read.
        /// </summary>
        public string? NomeDaLoja { get; set; }
        public bool TemAnexosPendentesDeRegularizacaoNaAgencia { get; set; }
        /// <summary>
        /// Taken from the Vendedor of the first Revendas entry, so with several resale rows the
        /// result depends on collection order; TemRevenda is set from that same collection being
        /// non-empty.
        /// </summary>
        public int? IdEmpresaDeRevenda { get; set; }
        public bool TemAnexosPendentesDeRegularizacaoNaAnaliseTecnica { get; set; }
        public bool KitFoiImpresso { get; set; }
        public bool RecursoFoiLiberado { get; set; }
        public string? NomeColaboradorCheckout { get; set; }
        public string? Safra { get; set; }

        public decimal? ValorLiberado { get; set; }
        public StatusDaProposta? StatusHibrido { get; set; }

        /// <summary>
        /// True only when AnaliseCelulaDigitacao exists, Status is
        /// CelulaDigitacaoAguardandoCadastroDaOperacao and the analysis flags
        /// NecessarioContratacaoManual; the null test is evaluated first, so the analysis is never
        /// read when it is null.
        /// </summary>
        public bool NecessarioContratacaoManual { get; set; }
        public int? PrazoDoAjuste { get; set; }
        /// <summary>
        /// True when any OfertasProntas entry is not Historico, has no DataDaSolicitacao and is
        /// LiberadoPelaSureg. The next flag applies the same filter with LiberadoPelaSureg false,
        /// so a proposal with one offer of each kind sets both flags.
        /// </summary>
        public bool OfertaPronta { get; set; }
        public bool OfertaProntaComAnexoPendenteNaSureg { get; set; }
        public bool Prioridade { get; set; }
        public bool FluxoNovo { get; set; }

        /// <summary>
        /// Reads the proposal graph in one pass and does not modify proposta: it first computes the
        /// technician's user and phone, the three attachment flags and the culture types, then
        /// builds the row in a single object initializer.
        /// </summary>
        public static PropostaListViewModel Converter(Domain.Propostas.Proposta proposta)
        {
            var associado = proposta.Associado;

            var usuarioTecnicoAgronomo = proposta.TecnicoAgronomo?.Usuario;

            var telefoneDoTecnicoAgronomo = usuarioTecnicoAgronomo?.Telefones.FirstOrDefault()?.Numero;

            // A pendency counts when its status is SemAnexo or NaoAnalisado and its Anexo's
            // AnexoNecessario is Ativo; because of short-circuiting, Anexo and AnexoNecessario are
            // read only for pendencies with a matching status, and those must be non-null.
            var temAnexoPendente = proposta.PendenciasDeAnexos.Any(p => (p.Status == StatusAnexoPendencia.SemAnexo || p.Status == StatusAnexoPendencia.NaoAnalisado) && p.Anexo.AnexoNecessario.Ativo);

            // The pattern "is false" binds only to the Any call just before it, so the flag ORs
            // three tests: there is no AnaliseSureg; there is no Sureg anexo that is Devolvido,
            // Pendencia or Reprovado for Proposta or Garantia with a null IdAnexo; or some
            // necessary-attachment pendency for those places lacks DataAnexado. A null
            // AnaliseSureg ends the evaluation before its collection is read. Example: a Sureg
            // analysis with one Devolvido Proposta anexo lacking IdAnexo, and no open pendency,
            // gives false.
            var temAnexosPendentesDeRegularizacaoNaAgencia = proposta.AnaliseSureg is null || proposta.AnaliseSureg.AnalisesSuregAnexo.Any(q => (new[] { StatusDoAnexo.Devolvido, StatusDoAnexo.Pendencia, StatusDoAnexo.Reprovado }).Contains(q.Status) && new[] { LocalDeUso.Proposta, LocalDeUso.Garantia }.Contains(q.Anexo.AnexoNecessario.LocalUso) && q.Anexo.IdAnexo is null) is false || proposta.PendenciasDeAnexosNecessarios.Any(q => !q.DataAnexado.HasValue && new[] { LocalDeUso.Proposta, LocalDeUso.Garantia }.Contains(q.AnexoNecessario.LocalUso));

            // Uses the same three-way test as the agency flag, restricted to attachments whose
            // LocalUso is AnaliseTecnica.
            var temAnexosPendentesDeRegularizacaoNaAnaliseTecnica = proposta.AnaliseSureg is null || proposta.AnaliseSureg.AnalisesSuregAnexo.Any(q => (new[] { StatusDoAnexo.Devolvido, StatusDoAnexo.Pendencia, StatusDoAnexo.Reprovado }).Contains(q.Status) && new[] { LocalDeUso.AnaliseTecnica }.Contains(q.Anexo.AnexoNecessario.LocalUso) && q.Anexo.IdAnexo is null) is false || proposta.PendenciasDeAnexosNecessarios.Any(q => !q.DataAnexado.HasValue && q.AnexoNecessario.LocalUso == LocalDeUso.AnaliseTecnica);

            var tipoDeSubcultura = proposta.TipoDeSubcultura;

            var tipoDeCultura = proposta.TipoDeCultura ?? tipoDeSubcultura?.TipoDeCultura;

            // Fields copied one to one keep proposta's values, including nulls. ValorAstec comes
            // from proposta.ValorDaAstec(), and Safra, NumeroCedulaSiac and Observacao are null
            // when DadosDaProposta or AnaliseCelulaDigitacao is missing.
            return new PropostaListViewModel
            {
                Id = proposta.Id,
                IdAssociado = proposta.IdAssociado,
                IdTecnicoAgronomo = proposta.IdTecnicoAgronomo,
                IdTipoEmprestimo = proposta.IdTipoEmprestimo,
                IdTipoSubcultura = proposta.IdTipoSubcultura,
                IdTipoDeCultura = proposta.IdTipoDeCultura,
                IdColaborador = proposta.IdColaborador,
                IdColaboradorCheckout = proposta.IdColaboradorCheckout,
                IdColaboradorQueEnviouParaAjuste = proposta.IdColaboradorQueEnviouParaAjuste,
                IdUnidadeAtendimento = proposta.IdUnidadeAtendimento,
                Valor = proposta.Valor,
                Status = proposta.Status,
                DataCriacao = proposta.DataCriacao,
                Versao = proposta.Versao,
                QuantidadeUnidadeMedida = proposta.QuantidadeUnidadeMedida,
                TemOcorrenciaSerasa = proposta.TemOcorrenciaSerasa,
                JustificativaSerasa = proposta.JustificativaSerasa,
                DataEnviadoAnalisaTecnica = proposta.DataEnviadoAnalisaTecnica,
                DataEnviadoSureg = proposta.DataEnviadoSureg,
                DataEnviadoCoordenador = proposta.DataEnviadoCoordenador,
                DataEnviadoCriador = proposta.DataEnviadoCriador,
                DataEnviadoCelulaDigitacaoOperacaoCadastrada = proposta.DataEnviadoCelulaDigitacaoOperacaoCadastrada,
                DataCheckout = proposta.DataCheckout,
                DataCancelado = proposta.DataCancelado,
                DataReprovado = proposta.DataReprovado,
                ImprimiuSolicitacao = proposta.ImprimiuSolicitacao,
                UtilizouInsumosMelririo = proposta.UtilizouInsumosMelririo,
                DataDoUltimoStatus = proposta.DataDoUltimoStatus,
                Parecer = proposta.Parecer,
                DataDeInatividade = proposta.DataDeInatividade,
                StatusAnterior = proposta.StatusAnterior,
                DataDeEnvioParaAjuste = proposta.DataDeEnvioParaAjuste,
                Risco = proposta.Risco,
                NomeDoAssociado = associado.Nome,
                NomeDaUnidadeDeAtendimento = proposta.UnidadeDeAtendimento.Nome,
                NomeDoCriador = proposta.Colaborador?.Usuario?.Nome,
                DocumentoDoAssociado = associado.Documento,
                ContaCorrenteDoAssociado = associado.ContaCorrente,
                NomeDoTecnico = usuarioTecnicoAgronomo?.Nome,
                EmailDoTecnico = usuarioTecnicoAgronomo?.Email,
                TelefoneDoTecnico = telefoneDoTecnicoAgronomo,
                NomeDoTipoDeEmprestimo = proposta.TipoDeEmprestimo.Descricao,
                NomeDoTipoDeCultura = tipoDeCultura?.Descricao,
                UnidadeMedidaDoTipoDeCultura = tipoDeCultura?.UnidadeMedida,
                NomeDoTipoDeSubcultura = tipoDeSubcultura?.Descricao,

                ValorDoTipoDeSubcultura = tipoDeSubcultura?.Valor ?? 0,
                NumeroCedulaSiac = proposta.AnaliseCelulaDigitacao?.NumeroCedulaSiac,
                Observacao = proposta.AnaliseCelulaDigitacao?.Observacao,
                ValorAstec = proposta.ValorDaAstec(),
                Safra = proposta.DadosDaProposta?.Safra,
                ArquivoUnicoImpresso = proposta.Kit?.DataImpresso is not null,
                TemAnaliseSureg = proposta.AnaliseSureg is not null,
                TemHistoricosDoKit = proposta.Kit is not null && proposta.Kit.HistoricosDoKit.Any(),
                TemTermoDeQuitacao = proposta.TermoDeQuitacao is not null,
                TemAnaliseTecnica = proposta.AnaliseTecnica is not null,
                BemPassivelDeSeguro = proposta.AnaliseSureg is not null && proposta.AnaliseSureg.BemPassivelDeSeguro == PassivelDeSeguro.Sim,
                TemDataDeContratacaoDoSeguro = proposta.AnaliseSureg is not null && proposta.AnaliseSureg.DataDeContratacaoDoSeguro is not null,
                PossuiKit = proposta.Kit is not null,
                KitJaFoiLiberadoAlgumaVez = proposta.Kit is not null && (proposta.Kit.DataKitLiberado is not null || proposta.Kit.HistoricosDoKit.Any()),
                KitFoiImpresso = proposta.Kit is not null && proposta.Kit.DataImpresso is not null,
                RecursoFoiLiberado = proposta.Kit is not null && proposta.Kit.DataRecursoLiberado is not null,
                NomeColaboradorCheckout = proposta.ColaboradorQueEfeutouCheckout?.Usuario.Nome,
                TemProagro = proposta.Proagro is not null || proposta.SeguroProagro is not null,
                ProagroAcionado = proposta.Proagro is not null || proposta.SeguroProagro?.SeguroProagroAcionado is not null,
                PodeAcionarProagro = proposta.TipoDeEmprestimo.PodeAcionarProagro,
                Bndes = proposta.TipoDeEmprestimo.Bndes,
                BndesPessoaJuridica = proposta.TipoDeEmprestimo.BndesPessoaJuridica,
                TemAnexoPendente = temAnexoPendente,
                TemRevenda = proposta.Revendas.Any(),
                NomeDaLoja = proposta.PrePropostasDoLojista.FirstOrDefault()?.Lojista.Loja.Nome,
                TemAnexosPendentesDeRegularizacaoNaAgencia = temAnexosPendentesDeRegularizacaoNaAgencia,
                IdEmpresaDeRevenda = proposta.Revendas.FirstOrDefault()?.Vendedor.IdEmpresaDeRevenda,
                TemAnexosPendentesDeRegularizacaoNaAnaliseTecnica = temAnexosPendentesDeRegularizacaoNaAnaliseTecnica,
                VersaoFormatada = $"{proposta.Id}.{proposta.Versao}.{proposta.AnaliseTecnica?.Versao ?? 0}.{proposta.AnaliseSureg?.Versao ?? 0}".Replace(".0", ""),
                ValorLiberado = proposta.RecursoLiberado?.ValorLiberado,
                StatusHibrido = proposta.Kit?.StatusHibrido,
                NecessarioContratacaoManual = proposta.AnaliseCelulaDigitacao is not null && proposta.Status == StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao && proposta.AnaliseCelulaDigitacao!.NecessarioContratacaoManual,
                OfertaPronta = proposta.OfertasProntas.Any(q => q.Historico is false && q.DataDaSolicitacao.HasValue is false && q.LiberadoPelaSureg is true),
                OfertaProntaComAnexoPendenteNaSureg = proposta.OfertasProntas.Any(q => q.Historico is false && q.DataDaSolicitacao.HasValue is false && q.LiberadoPelaSureg is false),
                Prioridade = proposta.Prioridade,
                FluxoNovo = proposta.FluxoNovo,
            };
        }
    }
}
