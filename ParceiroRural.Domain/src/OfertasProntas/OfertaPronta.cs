/*
 * Entity linking a Proposta to a TipoDeEmprestimo, with an optional Usuario and request date,
 * ValorDaColheita, two flags and its attachments.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeEmprestimos;

namespace ParceiroRural.Domain.OfertasProntas;

public class OfertaPronta
{
  public int Id { get; set; }
  public int IdProposta { get; set; }
  public int IdTipoDeEmprestimo { get; set; }

  public int? IdUsuario { get; set; }

  public DateTime? DataDaSolicitacao { get; set; }

  public decimal? ValorDaColheita { get; set; }
  public bool Historico { get; set; }
  public bool LiberadoPelaSureg { get; set; }

  public virtual Proposta Proposta { get; set; } = null!;
  public virtual Usuario? Usuario { get; set; }
  public virtual TipoDeEmprestimo TipoDeEmprestimo { get; set; } = null!;
  /// <summary>
  /// Anexos starts as an empty set, so a new instance never has a null collection.
  /// </summary>
  public virtual ICollection<AnexoDaOfertaPronta> Anexos { get; set; } = new HashSet<AnexoDaOfertaPronta>();
}
