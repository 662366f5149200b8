/*
 * Entity for an attachment flagged as pending on a proposal. It records who flagged it, the
 * pending type, Status, and the times it was flagged, attached and finished. Prazo and Motivo are
 * optional. SalvadorDePendenciaDeAnexo stores a Prazo of 0 as null.
 */
using System;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.PendenciasDeAnexo.Enums;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.PendenciasDeAnexo;

public class PendenciaAnexo
{
  public int Id { get; set; }
  public int IdProposta { get; set; }
  public int IdAnexo { get; set; }
  public int? IdColaboradorMarcouComoPendencia { get; set; }
  public int? IdUsuarioAnexou { get; set; }
  public int IdTipoPendencia { get; set; }
  public StatusAnexoPendencia Status { get; set; }
  public DateTime DataMarcadoComoPendencia { get; set; }
  public DateTime? DataAnexado { get; set; }
  public DateTime? DataFinalizado { get; set; }
  public string? Motivo { get; set; }
  public int? Prazo { get; set; }
  public virtual Proposta Proposta { get; set; } = null!;
  public virtual Anexo Anexo { get; set; } = null!;
  public virtual TipoDePendencia TipoDePendencia { get; set; } = null!;
}
