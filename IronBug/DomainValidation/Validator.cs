using System.Collections.Generic;
using IronBug.DomainValidation.Enums;

namespace IronBug.DomainValidation
{
    /// <summary>
    /// Base of the "Pode…" validators: the constructor adds the specifications, in the order they are checked.
    /// </summary>
    public abstract class Validator
    {
        private readonly List<KeyValuePair<ISpecification, string>> _specifications = new List<KeyValuePair<ISpecification, string>>();

        protected void Add(ISpecification specification)
        {
            Add(specification, null);
        }

        /// <summary>
        /// A specification whose failure shows errorMessage instead of its own message.
        /// </summary>
        protected void Add(ISpecification specification, string errorMessage)
        {
            _specifications.Add(new KeyValuePair<ISpecification, string>(specification, errorMessage));
        }

        /// <summary>
        /// Checks every specification and collects the message of each one that fails.
        /// </summary>
        public ValidationResult Validate()
        {
            return Validate(ValidationMode.All);
        }

        /// <summary>
        /// Checks the specifications in order and stops at the first that fails, so the result holds only its message.
        /// </summary>
        public ValidationResult ValidateStopWhenError()
        {
            return Validate(ValidationMode.StopWhenError);
        }

        public bool ValidateStopWhenError(out string errorMessage)
        {
            var result = ValidateStopWhenError();
            errorMessage = result.Message;
            return result.IsValid;
        }

        private ValidationResult Validate(ValidationMode mode)
        {
            var result = new ValidationResult();

            foreach (var specification in _specifications)
            {
                if (specification.Key.IsSatisfiedBy())
                {
                    continue;
                }

                result.Errors.Add(new ValidationError(specification.Value ?? specification.Key.ErrorMessage()));

                if (mode == ValidationMode.StopWhenError)
                {
                    break;
                }
            }

            return result;
        }
    }
}
