/*
 * Is satisfied when the case's current status is one of the given statuses, such as a group from
 * StatusDoSeguroProagroAgrupado.
 */
using IronBug.DomainValidation;
using System.Linq;
using ParceiroRural.Domain.SegurosProagro.Enums;
using IronBug.Helpers;

namespace ParceiroRural.Domain.SegurosProagro.Validations.Specifications
{
    /// <summary>
    /// Classe responsável por validar se um seguro proagro está no status informado
    /// </summary>
    public sealed class SeguroProagroDeveEstarNoStatus : ISpecification
    {
        private readonly SeguroProagro _seguroProagro;
        private readonly StatusDoSeguroProagro[] _statuses;
        public SeguroProagroDeveEstarNoStatus(SeguroProagro seguroProagro, params StatusDoSeguroProagro[] statuses)
        {
            _seguroProagro = seguroProagro;
            _statuses = statuses;
        }

        public bool IsSatisfiedBy()
        {
            // Reads the case's status, so the case must not be null. With no statuses given it is
            // never satisfied.
            return _statuses.Contains(_seguroProagro.Status);
        }

        public string ErrorMessage()
        {
            // Names only the first status in the array, so for a group it shows the base status.
            // First throws if the array is empty.
            return $"O seguro proagro {_seguroProagro.IdProposta} não está no status {_statuses.First().DisplayName()}";
        }
    }
}
