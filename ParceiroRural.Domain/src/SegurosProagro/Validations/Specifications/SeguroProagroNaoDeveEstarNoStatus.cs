/*
 * Is the inverse of SeguroProagroDeveEstarNoStatus: satisfied when the case's status is outside
 * the given set.
 */
using IronBug.DomainValidation;
using System.Linq;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.SegurosProagro.Validations.Specifications
{
    /// <summary>
    /// Classe responsável por validar se o seguro proagro não está no status informado
    /// </summary>
    public sealed class SeguroProagroNaoDeveEstarNoStatus : ISpecification
    {
        private readonly SeguroProagro _seguroProagro;
        private readonly StatusDoSeguroProagro[] _statuses;
        public SeguroProagroNaoDeveEstarNoStatus(SeguroProagro seguroProagro, params StatusDoSeguroProagro[] statuses)
        {
            _seguroProagro = seguroProagro;
            _statuses = statuses;
        }

        public bool IsSatisfiedBy()
        {
            // Reads the case's status, so the case must not be null. With no statuses given it is
            // always satisfied.
            return !_statuses.Contains(_seguroProagro.Status);
        }

        public string ErrorMessage()
        {
            return "";
        }
    }
}
