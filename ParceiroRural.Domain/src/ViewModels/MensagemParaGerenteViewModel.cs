/*
 * Pairs a TipoDeMensagemSms value, used as the Id, with the message text for managers.
 */
using ParceiroRural.Domain.Mensageria.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class MensagemParaGerenteViewModel
    {
        public TipoDeMensagemSms Id { get; set; }
        public string Mensagem { get; set; }
    }
}
