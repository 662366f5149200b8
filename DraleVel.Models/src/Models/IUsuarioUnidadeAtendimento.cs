/*
 * Link from a user to one service unit, by that unit's id.
 */
namespace DraleVel.Models
{
    public interface IUsuarioUnidadeAtendimento
    { 
        int IdUnidadeAtendimento { get; }
    }
}
