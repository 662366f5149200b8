/*
 * Entity flagging an AnexoNecessario as pending on a proposal. It holds the flagging Colaborador,
 * the flag time, an optional Motivo and a nullable DataAnexado.
 */
using System;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.PendenciasDeAnexo;

public class PendenciaDeAnexoNecessario
{
	public int Id { get; set; }
	public int IdProposta { get; set; }
	public int IdAnexoNecessario { get; set; }
	public int IdColaboradorMarcouComoPendencia { get; set; }
	public DateTime DataMarcadoComoPendencia { get; set; }
	public DateTime? DataAnexado { get; set; }
	public string? Motivo { get; set; }

	public virtual Proposta Proposta { get; set; } = null!;
	public virtual AnexoNecessario AnexoNecessario { get; set; } = null!;
	public virtual Colaborador Colaborador { get; set; } = null!;
}
