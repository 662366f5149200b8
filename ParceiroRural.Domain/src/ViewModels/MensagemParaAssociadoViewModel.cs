/*
 * Pairs a TipoDeMensagemSms value, used as the Id, with its message text for associates.
 */
using ParceiroRural.Domain.Mensageria.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class MensagemParaAssociadoViewModel
    {
        public TipoDeMensagemSms Id { get; set; }
        public string Mensagem { get; set; }
    }
}
