/*
 * Reuses the inherited access rule unchanged, so both checks always agree.
 */
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Propostas.Validations {
    public sealed class PodeEncaminharParaAguardandoEnvioDeDocumentosDaFormalizacao : PodeAcessarAnaliseDeDocumentosDaFormalizacao {
        /// <summary>
        /// Forwards both arguments to the base constructor and adds no rule of its own.
        /// </summary>
        public PodeEncaminharParaAguardandoEnvioDeDocumentosDaFormalizacao(Proposta proposta, Usuario usuario) : base(proposta, usuario) { }
    }
}
