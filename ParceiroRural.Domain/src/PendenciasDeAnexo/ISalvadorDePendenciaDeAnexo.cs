/*
 * Contract that saves a set of attachment pendencies on a proposal id for a user id.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.PendenciasDeAnexo;

public interface ISalvadorDePendenciaDeAnexo
{
	void Salvar
	(
		IEnumerable<PendenciaAnexo> pendencias,
		int idProposta,
		int idUsuario
	);
}
