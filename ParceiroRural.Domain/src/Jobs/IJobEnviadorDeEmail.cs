/*
 * Job that sends one email, with a subject and a message, to a list of ContaDeEmailResponse
 * contacts.
 */
using ParceiroRural.Domain.ViewModels.Mensageria;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Jobs
{
    public interface IJobEnviadorDeEmail
    {
        void Enviar(List<ContaDeEmailResponse> contatos, string assunto, string mensagem);
    }
}
