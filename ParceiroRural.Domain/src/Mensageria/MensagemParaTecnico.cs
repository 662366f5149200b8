/*
 * SMS template for the technician, keyed by message type so each type has one text.
 */
using ParceiroRural.Domain.Mensageria.Enums;

namespace ParceiroRural.Domain.Mensageria
{
    public sealed class MensagemParaTecnico
    {
        public TipoDeMensagemSms Id { get; set; }

        public string Mensagem { get; set; }
    }
}
