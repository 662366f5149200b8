/*
 * Writes a log entry from a single action string.
 */
namespace ParceiroRural.Domain.Logs
{
	public interface IGeradorDeLog
	{
		void Gerar(string acao);
	}
}
