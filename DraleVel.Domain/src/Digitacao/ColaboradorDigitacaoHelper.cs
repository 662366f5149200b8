/*
 * Decides what a collaborator may do on a proposal in the data-entry cell. Each of the three
 * stages (registration update, operation registration, credit approval) needs the proposal in that
 * stage's status, the collaborator to hold the data-entry profile, and the proposal to be free or
 * checked out with that collaborator. The Concluir checks add completion conditions on top, and
 * PodeEfetuarAnaliseCelulaDigitacao allows the analysis when any one stage applies.
 */
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Pessoas;
using DraleVel.Domain.Propostas;
using DraleVel.Models;

namespace DraleVel.Domain.Digitacao
{
    public static class ColaboradorDigitacaoHelper
    {
        public static bool PodeConcluirAtualizacaoDeCadastro(this IColaborador colaborador, IProposta proposta)
        {
            // Completing needs the proposal actually checked out, not merely free, and an analysis
            // record to exist.
            return colaborador.PodeEfetuarAtualizacaoDeCadastro(proposta)
                   && proposta.EstaEmCheckout()
                   && proposta.PossuiAnaliseCelulaDigitacao();
        }

        public static bool PodeConcluirCadastroDaOperacao(this IColaborador colaborador, IProposta proposta)
        {
            // Here the SIAC number and due date must also be filled in before the stage can be
            // completed.
            return colaborador.PodeEfetuarCadastroDaOperacao(proposta)
                   && proposta.EstaEmCheckout()
                   && proposta.AnaliseCelulaDigitacao.EstaPreenchida();
        }

        public static bool PodeConcluirAprovacaoDeCredito(this IColaborador colaborador, IProposta proposta)
        {
            // Approval does not require the proposal to be checked out, only the approval date to
            // be set.
            return colaborador.PodeEfetuarAprovacaoDeCredito(proposta)
                   && proposta.AnaliseCelulaDigitacao.TemDataDeAprovacaoDoCredito();
        }

        public static bool PodeEfetuarAnaliseCelulaDigitacao(this IColaborador colaborador, IProposta proposta)
        {
            return colaborador.PodeEfetuarAtualizacaoDeCadastro(proposta)
                   || colaborador.PodeEfetuarCadastroDaOperacao(proposta)
                   || colaborador.PodeEfetuarAprovacaoDeCredito(proposta);
        }

        private static bool PodeEfetuarAtualizacaoDeCadastro(this IColaborador colaborador, IProposta proposta)
        {
            return proposta.EstaAguardandoAtualizacaoCadastro()
                   && colaborador.EResponsavelPelaDigitacao()
                   && proposta.EstaEmChekinOuEmCheckoutCom(colaborador);
        }

        private static bool PodeEfetuarCadastroDaOperacao(this IColaborador colaborador, IProposta proposta)
        {
            return proposta.EstaAguardandoCadastroDaOperacao()
                   && colaborador.EResponsavelPelaDigitacao()
                   && proposta.EstaEmChekinOuEmCheckoutCom(colaborador);
        }

        private static bool PodeEfetuarAprovacaoDeCredito(this IColaborador colaborador, IProposta proposta)
        {
            return proposta.EstaAguardandoAprovacaoDoCredito()
                   && colaborador.EResponsavelPelaDigitacao()
                   && proposta.EstaEmChekinOuEmCheckoutCom(colaborador);
        }
    }
}
