/*
 * Pairs a TipoDeMensagemSms value, used as the Id, with the message text for store users.
 */
using ParceiroRural.Domain.Mensageria.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class MensagemParaLojistaViewModel
    {
        public TipoDeMensagemSms Id { get; set; }
        public string Mensagem { get; set; }
    }
}
