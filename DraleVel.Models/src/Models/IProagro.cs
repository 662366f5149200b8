/*
 * Proagro record tied to one proposal, with its current StatusProagro stage.
 */
using DraleVel.Enumeradores;

namespace DraleVel.Models
{
    public interface IProagro
    {
        IProposta Proposta { get; }
        StatusProagro Status { get; }
    }
}
