/*
 * Tracks which collaborator holds a proposal in checkout through IdColaboradorCheckout: any value
 * means checked out, and comparing it with a collaborator's IdUsuario tells who holds it. The user
 * overload matches only when the user is a collaborator, and LiberarCheckout clears every checkout
 * field.
 */
using DraleVel.Domain.Pessoas;
using DraleVel.Models;

namespace DraleVel.Domain.Checkout
{
    public static class PropostaCheckoutHelper
    {
        public static bool EstaEmCheckout(this IProposta proposta)
        {
            return proposta.IdColaboradorCheckout.HasValue;
        }

        public static bool EstaEmCheckoutCom(this IProposta proposta, IColaborador colaborador)
        {
            return proposta.IdColaboradorCheckout == colaborador.IdUsuario;
        }

        public static bool EstaEmCheckoutCom(this IProposta proposta, IUsuario usuario)
        {
            return usuario.EColaborador() && proposta.EstaEmCheckoutCom(usuario.Colaborador);
        }


        /// <summary>
        /// True when the proposal is free or held by this collaborator, so a proposal held by
        /// someone else blocks everyone but that holder.
        /// </summary>
        internal static bool EstaEmChekinOuEmCheckoutCom(this IProposta proposta, IColaborador colaborador)
        {
            return !proposta.EstaEmCheckout() || proposta.EstaEmCheckoutCom(colaborador);
        }

        internal static void LiberarCheckout(this IProposta proposta)
        {
            // A proposal that is not checked out is left untouched.
            if (!proposta.EstaEmCheckout())
                return;

            // All three fields are cleared, so EstaEmCheckout, which reads only the id, reports
            // the proposal as free afterwards.
            proposta.DataCheckout = null;
            proposta.ColaboradorCheckout = null;
            proposta.IdColaboradorCheckout = null;
        }
    }
}
