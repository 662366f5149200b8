/*
 * Job that sends one SMS message to a phone number given as a string.
 */
namespace ParceiroRural.Domain.Jobs
{
	public interface IJobEnviadorDeSms
	{
		void Enviar(string numero, string mensagem);
	}
}
