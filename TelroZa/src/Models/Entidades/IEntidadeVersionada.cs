/*
 * Contract for an entity that exposes an integer version number.
 */
namespace TelroZa.Models.Entidades
{
    public interface IEntidadeVersionada
    {
        int Versao { get; }
    }
}
