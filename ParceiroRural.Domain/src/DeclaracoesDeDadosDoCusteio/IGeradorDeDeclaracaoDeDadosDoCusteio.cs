/*
 * Produces the funding data declaration for a proposal id as a raw byte array.
 */
namespace ParceiroRural.Domain.DeclaracoesDeDadosDoCusteio
{
	public interface IGeradorDeDeclaracaoDeDadosDoCusteio
	{
		byte[] Gerar(int idProposta);
	}
}
