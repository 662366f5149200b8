/*
 * Is satisfied only when a case was given. The validators add this rule first, and the reanalysis
 * validator stops on null because its later rules read the case.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.SegurosProagro.Validations.Specifications
{
    /// <summary>
    /// Classe responsável por validar se um seguro proagro existe
    /// </summary>
    public sealed class SeguroProagroDeveExistir : ISpecification
    {
        private readonly SeguroProagro _seguroProagro;
        public SeguroProagroDeveExistir(SeguroProagro seguroProagro)
        {
            _seguroProagro = seguroProagro;
        }

        public bool IsSatisfiedBy()
        {
            return _seguroProagro != null;
        }

        public string ErrorMessage()
        {
            return "Proagro ainda não foi iniciado";
        }
    }
}
