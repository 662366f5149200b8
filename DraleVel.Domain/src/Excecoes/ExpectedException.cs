/*
 * Domain ExpectedException that only passes its message to the PrivatraUtil3 base.
 */
namespace DraleVel.Domain.Excecoes
{
    public class ExpectedException : PrivatraUtil3.Exceptions.ExpectedException
    {
        public ExpectedException(string message)
            : base(message)
        {
        }
    }
}
