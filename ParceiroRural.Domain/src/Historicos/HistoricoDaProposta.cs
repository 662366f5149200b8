/*
 * A frozen copy of a proposal version, with loan and culture descriptions stored as text, value,
 * Serasa data, dates, opinion, attachments and guarantees. Sureg analyses can point back to it.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Historicos
{
    public class HistoricoDaProposta
  {
    public int Id { get; set; }
    public int IdProposta { get; set; }
    public string DescricaoTipoEmprestimo { get; set; }
    public decimal Valor { get; set; }
    public string DescricaoTipoCultura { get; set; }
    /// <summary>
    /// Holds the version being archived; the cron copies it before it increments Proposta.Versao.
    /// </summary>
    public int Versao { get; set; }
    public decimal QuantidadeUnidadeMedida { get; set; }
    public bool TemOcorrenciaSerasa { get; set; }
    public string JustificativaSerasa { get; set; }
    public DateTime DataCriacao { get; set; }
    /// <summary>
    /// Copied before the cron clears the proposal's own date, so the snapshot keeps when that
    /// version went to technical analysis.
    /// </summary>
    public DateTime? DataEnviadoAnalisaTecnica { get; set; }
    public string Parecer { get; set; }
    public virtual Proposta Proposta { get; set; }
    public virtual ICollection<HistoricoDaPropostaAnexo> HistoricosDaPropostaAnexo { get; set; } = new HashSet<HistoricoDaPropostaAnexo>();
    public virtual ICollection<HistoricoDaGarantia> HistoricoDasGarantias { get; set; } = new HashSet<HistoricoDaGarantia>();
    public virtual ICollection<AnaliseSureg> AnalisesSureg { get; set; } = new HashSet<AnaliseSureg>();
  }
}
