/*
 * Passes when a revenda was supplied and is not null, so a failed lookup yields the message "A
 * revenda deve existir".
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Revendas.Validations.Specifications
{
    public sealed class RevendaDeveExistir : ISpecification
    {
        private readonly Revenda _revenda;

        public RevendaDeveExistir(Revenda revenda)
        {
            _revenda = revenda;
        }

        public bool IsSatisfiedBy()
        {
            return _revenda != null;
        }

        public string ErrorMessage()
        {
            return "A revenda deve existir";
        }
    }
}
