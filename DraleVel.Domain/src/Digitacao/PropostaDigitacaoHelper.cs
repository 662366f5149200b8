/*
 * Reads a proposal's data-entry stage from its status and moves it forward. Marking the operation
 * registered moves it to awaiting credit approval, and marking the credit approved moves it to
 * awaiting kit release. Both run the same guards first (the user must be a data-entry
 * collaborator, the proposal must be in the grouped data-entry status, the SIAC data must be
 * filled), so a failing guard throws before any field changes, and both end by releasing the
 * checkout.
 */
using ParceiroRural.Domain.Propostas.Enums;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Propostas;
using DraleVel.Models;

namespace DraleVel.Domain.Digitacao
{
    public static class PropostaDigitacaoHelper
    {
        public static bool EstaEmAnaliseCelulaDigitacao(this IProposta proposta)
        {
            // Checks membership in the grouped data-entry status rather than one exact status
            // value.
            return proposta.EstaEm(StatusDaPropostaAgrupado.AnaliseCelulaDigitacao);
        }

        public static bool EstaAguardandoAtualizacaoCadastro(this IProposta proposta)
        {
            return proposta.EstaEm(StatusDaProposta.CelulaDigitacaoAguardandoAtualizacaoCadastro);
        }

        public static bool EstaAguardandoCadastroDaOperacao(this IProposta proposta)
        {
            return proposta.EstaEm(StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao);
        }

        public static bool EstaAguardandoAprovacaoDoCredito(this IProposta proposta)
        {
            return proposta.EstaEm(StatusDaProposta.CelulaDigitacaoAguardandoAprovacaoDeCredito);
        }

        public static void MarcarOperacaoComoCadastrada(this IProposta proposta, IUsuario usuario)
        {
            // Each guard throws ExpectedException, so nothing below is written unless the user,
            // the proposal's status and the SIAC data all pass, in that order.
            usuario.DeveSerResponsavelPelaDigitacao();
            proposta.DeveEstarEmAnaliseCelulaDigitacao();
            proposta.AnaliseCelulaDigitacao.DeveEstarPreenchida();

            proposta.SetStatus(StatusDaProposta.CelulaDigitacaoAguardandoAprovacaoDeCredito);
            // The timestamp comes from DateTime.Now, which is local time.
            proposta.AnaliseCelulaDigitacao.DataOperacaoCadastrada = System.DateTime.Now;
            proposta.AnaliseCelulaDigitacao.IdColaboradorCadastrouOperacao = usuario.Id;

            // Releasing the checkout leaves the proposal free for whoever takes the next stage.
            proposta.LiberarCheckout();
        }

        public static void MarcarCreditoComoAprovado(this IProposta proposta, IUsuario usuario)
        {
            // Like registration, this checks the SIAC data: approval is also offered while the
            // operation is still to be registered, so both are done in one go.
            usuario.DeveSerResponsavelPelaDigitacao();
            proposta.DeveEstarEmAnaliseCelulaDigitacao();
            proposta.AnaliseCelulaDigitacao.DeveEstarPreenchida();

            proposta.SetStatus(StatusDaProposta.AguardandoLiberacaoDoKit);
            // The registration date and registering collaborator are filled here only when the
            // operation is approved in the same go; a registered operation keeps its own.
            if (!proposta.AnaliseCelulaDigitacao.DataOperacaoCadastrada.HasValue)
            {
                proposta.AnaliseCelulaDigitacao.DataOperacaoCadastrada = System.DateTime.Now;
                proposta.AnaliseCelulaDigitacao.IdColaboradorCadastrouOperacao = usuario.Id;
            }

            proposta.LiberarCheckout();
        }

        /// <summary>
        /// Only presence is checked; a record may exist without its SIAC data, which EstaPreenchida
        /// checks separately.
        /// </summary>
        public static bool PossuiAnaliseCelulaDigitacao(this IProposta proposta)
        {
            return proposta.AnaliseCelulaDigitacao != null;
        }
    }
}
