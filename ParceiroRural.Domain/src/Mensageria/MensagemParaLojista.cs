/*
 * Holds a TipoDeMensagemSms identifier together with the text sent for it.
 */
using ParceiroRural.Domain.Mensageria.Enums;

namespace ParceiroRural.Domain.Mensageria;

public sealed class MensagemParaLojista
{
	public TipoDeMensagemSms Id { get; set; }
	public string Mensagem { get; set; } = null!;
}
