/*
 * Attachment pendency states numbered 1 to 3. No member has 0, so default(StatusAnexoPendencia) is
 * not a defined state.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.PendenciasDeAnexo.Enums;

public enum StatusAnexoPendencia
{
	[Display(Name = "Sem anexo")]
	SemAnexo = 1,

	[Display(Name = "Não analisado")]
	NaoAnalisado = 2,

	Finalizado = 3
}
