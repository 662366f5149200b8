using System.Collections.Generic;
using System.Linq;

namespace IronBug.DomainValidation
{
    public class ValidationError
    {
        public ValidationError(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    /// <summary>
    /// The errors of the specifications that failed. With no error the result is valid.
    /// </summary>
    public class ValidationResult
    {
        public ValidationResult()
        {
            Errors = new List<ValidationError>();
        }

        public IList<ValidationError> Errors { get; }

        public bool IsValid => !Errors.Any();

        /// <summary>
        /// The messages of the failed specifications, one per line; null when valid.
        /// </summary>
        public string Message => IsValid ? null : string.Join("\n", Errors.Select(e => e.Message));
    }
}
