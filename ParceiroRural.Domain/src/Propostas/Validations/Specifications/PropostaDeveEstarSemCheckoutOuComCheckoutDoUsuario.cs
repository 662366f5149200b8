/*
 * Passes when nobody holds the proposal's checkout, or when the stored checkout id equals the
 * user's Id. On failure the message reads the holder's user name and the checkout date through the
 * proposal's navigation properties, so those must be loaded.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarSemCheckoutOuComCheckoutDoUsuario : ISpecification
    {
        private readonly Usuario _usuario;
        private readonly Proposta _proposta;

        public PropostaDeveEstarSemCheckoutOuComCheckoutDoUsuario(Proposta proposta, Usuario usuario)
        {
            _usuario = usuario;
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.IdColaboradorCheckout == null || _proposta.IdColaboradorCheckout == _usuario.Id;
        }

        public string ErrorMessage()
        {
            return $"Essa proposta está em checkout com {_proposta.ColaboradorQueEfeutouCheckout.Usuario.Nome} efetuado em {_proposta.DataCheckout}";
        }
    }
}
