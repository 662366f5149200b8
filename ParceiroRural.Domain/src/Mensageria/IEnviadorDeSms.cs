/*
 * Sends SMS messages: a typed message for either a proposal or a simplified renewal, each by id,
 * and Transmitir for a raw number and text.
 */
using ParceiroRural.Domain.Mensageria.Enums;

namespace ParceiroRural.Domain.Mensageria
{
	public interface IEnviadorDeSms
	{
		void Enviar(TipoDeMensagemSms tipo, int idProposta);
		void Transmitir(string numero, string mensagem);
		void EnviarRenovacaoSimplificada(TipoDeMensagemSms tipo, int idRenovacaoSimplificada);
	}
}
