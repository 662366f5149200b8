/*
 * Pairs a TipoDeMensagemSms value, used as the Id, with the message text for technicians.
 */
using ParceiroRural.Domain.Mensageria.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public class MensagemParaTecnicoViewModel
    {
        public TipoDeMensagemSms Id { get; set; }
        public string Mensagem { get; set; }
    }
}
