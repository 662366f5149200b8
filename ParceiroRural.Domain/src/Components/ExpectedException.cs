/*
 * Exception that carries a message; subclasses may also create it without one.
 */
using System;

namespace ParceiroRural.Domain.Components
{
    public class ExpectedException : Exception
    {
        protected ExpectedException() { }

        public ExpectedException(string message) : base(message)
        {
        }
    }
}
