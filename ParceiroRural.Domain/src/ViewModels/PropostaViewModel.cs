/*
 * A plain property bag for one proposal, with no behaviour of its own: ids of related records,
 * money values, status, flags and a set of nullable dates. Unlike PropostaListViewModel it has no
 * converter and no names of related records, but it adds fields such as IdDaPropostaOriginal,
 * PularFaseDoTecnico, PorcentagemDaAstec, Juros, SeguroTranquilidadeFinanceira and
 * VencimentoCedulaSiac.
 */
using Helper;
using ParceiroRural.Domain.Propostas.Enums;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    [FastReflectionDefault]
    public sealed class PropostaViewModel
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
        /// <summary>
        /// Non-nullable, so a new instance holds the enum's zero value until assigned, whereas
        /// StatusAnterior stays null when no earlier status is set.
        /// </summary>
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
        public bool VerifcouPreAprovado { get; set; }
        public DateTime? DataDoUltimoStatus { get; set; }
        public string? Parecer { get; set; }
        public DateTime? DataDeInatividade { get; set; }
        public StatusDaProposta? StatusAnterior { get; set; }
        public DateTime? DataDeEnvioParaAjuste { get; set; }
        public string? Risco { get; set; }
        public int? IdDaPropostaOriginal { get; set; }
        public int? PrazoDoAjuste { get; set; }
        public bool PularFaseDoTecnico { get; set; }
        public bool DevolverAutomaticamenteParaAgencia { get; set; }
        /// <summary>
        /// Nullable, so it can hold no percentage at all, while Juros is a plain decimal that reads
        /// 0 when unset.
        /// </summary>
        public decimal? PorcentagemDaAstec { get; set; }
        public decimal Juros { get; set; }
        public SeguroTranquilidadeFinanceira? SeguroTranquilidadeFinanceira { get; set; }
        public string? NumeroCedulaSiac { get; set; }
        public DateTime? VencimentoCedulaSiac { get; set; }
    }
}
