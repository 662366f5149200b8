using System;

namespace PrivatraUtil3.Exceptions
{
    /// <summary>
    /// A foreseen failure (a rule the user broke) whose message is shown to the user as it is.
    /// </summary>
    public class ExpectedException : Exception
    {
        public ExpectedException(string message) : base(message)
        {
        }
    }
}
