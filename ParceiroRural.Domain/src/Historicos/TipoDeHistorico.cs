/*
 * Kinds of history entry, numbered Proposta = 1, AcaoDaProposta = 2 and AcaoDoSeguroProagro = 3.
 */
namespace ParceiroRural.Domain.Historicos
{
	public enum TipoDeHistorico
	{
		Proposta = 1,
		AcaoDaProposta,
		AcaoDoSeguroProagro
	}
}
