/*
 * Sends email notifications for proposal events: kit release, operation registration, Proagro
 * status changes, resource release, routing to Bndes analysis and returns to the agency. It also
 * covers generic messages and development messages.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Mensageria
{
    public interface IEnviadorDeEmail
    {
        /// <summary>
        /// The kit release notice comes in two overloads, one taking the proposal id and the other
        /// a loaded Proposta.
        /// </summary>
        void LiberacaoDoKit(int idProposta);
        void LiberacaoDoKit(Domain.Propostas.Proposta proposta);
        void EncaminarParaCelulaDigitacaoCadastrarOperacao(int id);
        void NotificarMudancaDeStatusDoProagro(int idProposta);
        void RecursoLiberadoParaOperacaoFiname(Domain.Propostas.Proposta proposta);
        void RecursoLiberadoParaOperacaoOnline(Domain.Propostas.Proposta proposta);
        void EncaminharParaBndesPrimeiraAnaliseNaGop(Propostas.Proposta proposta);
        void DevolverParaAgenciaAjustarAnalisesDaGop(Propostas.Proposta proposta);
        void DevolverParaAgenciaReferenteAjustesParaFormalizacao(Domain.Propostas.Proposta proposta);
        void DevolverParaAgenciaReferenteAnaliseTecnica(Domain.Propostas.Proposta proposta, Contas.Usuario[] usuarios);
        void EnviarEmailParaRoboDaAutomacao(int idProposta);
        void Desenvolvimento(string assunto, string mensagem);
        /// <summary>
        /// Takes Contas.Usuario contacts, whereas the email job takes ContaDeEmailResponse
        /// contacts.
        /// </summary>
        void Enviar(List<Contas.Usuario> contatos, string assunto, string mensagem);
    }
}
