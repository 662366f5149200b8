/*
 * Contract that renders the printed opinion of a proposal as a byte array.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IGeradorDeParecerImpresso
{
	byte[] Gerar(int idProposta);
}
