using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Helpers
{
    public static class ValidationHelper
    {
        /// <summary>
        /// Runs the validator up to its first failing rule; false with that rule's message when it
        /// fails, true with a null message when all pass.
        /// </summary>
        public static bool ValidateStopWhenError(Validator validator, out string message)
            => validator.ValidateStopWhenError(out message);
    }
}
