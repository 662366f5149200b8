/*
 * Sends a notification email about a proposal to a set of users. The subject is built from the
 * proposal's id and its associate's name. The params overload forwards to the enumerable overload.
 * That overload drops null users and users with a blank email, then hands the rest to the email
 * sender.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Propostas;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.AcoesDeAnalises
{
    internal class NotificadorDeAtualizacaoDaProposta : INotificadorDeAtualizacaoDaProposta
    {
        private readonly IEnviadorDeEmail _enviadorDeEmail;

        public NotificadorDeAtualizacaoDaProposta(IEnviadorDeEmail enviadorDeEmail)
        {
            _enviadorDeEmail = enviadorDeEmail;
        }

        public void EnviarEmail(Proposta proposta, string mensagem, params Usuario[] usuarios)
        {
            EnviarEmail(proposta, mensagem, usuarios.AsEnumerable());
        }

        public void EnviarEmail(Proposta proposta, string mensagem, IEnumerable<Usuario> usuarios)
        {
            // Null users and null, empty or whitespace emails are filtered out. If nobody remains,
            // the sender is still called with an empty list.
            var destinatarios = usuarios.Where(u => u != null && !string.IsNullOrWhiteSpace(u.Email)).ToList();
            _enviadorDeEmail.Enviar(
                destinatarios,
                $"Belterel Parceiro Rural - Proposta nº {proposta.Id} - Associado: {proposta.Associado.Nome}",
                mensagem);
        }
    }

    public interface INotificadorDeAtualizacaoDaProposta
    {
        void EnviarEmail(Proposta proposta, string mensagem, params Usuario[] usuarios);
        void EnviarEmail(Proposta proposta, string mensagem, IEnumerable<Usuario> usuarios);
    }
}
