/*
 * Fixed-message ExpectedException for an action the current user may not perform.
 */
namespace DraleVel.Domain.Excecoes
{
    public sealed class AcaoNaoPermitidaException : ExpectedException
    {
        public AcaoNaoPermitidaException() : base("Você não pode efetuar essa ação.")
        {
        }
    }
}
