namespace ParceiroRural.Domain.Components
{
    /// <summary>
    /// Outcome of an operation that can fail with a message for the user.
    /// </summary>
    public sealed class Result
    {
        private Result(bool success, string error)
        {
            Success = success;
            Error = error;
        }

        public bool Success { get; }
        public string Error { get; }

        public static Result Ok() => new Result(true, null);
        public static Result Fail(string error) => new Result(false, error);
    }
}
