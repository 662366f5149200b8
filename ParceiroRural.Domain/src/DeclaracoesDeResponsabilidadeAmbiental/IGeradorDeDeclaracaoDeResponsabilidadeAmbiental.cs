/*
 * Produces the environmental responsibility declaration for a proposal id as a raw byte array.
 */
namespace ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental
{
	public interface IGeradorDeDeclaracaoDeResponsabilidadeAmbiental
	{
		byte[] Gerar(int idProposta);
	}
}
