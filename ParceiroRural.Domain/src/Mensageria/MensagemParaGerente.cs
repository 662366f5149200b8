/*
 * Pairs a TipoDeMensagemSms identifier with its SMS message text.
 */
using ParceiroRural.Domain.Mensageria.Enums;

namespace ParceiroRural.Domain.Mensageria;

public sealed class MensagemParaGerente
{
	public TipoDeMensagemSms Id { get; set; }
	public string Mensagem { get; set; } = null!;
}
