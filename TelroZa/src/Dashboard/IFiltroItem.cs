/*
 * Dashboard filter that also carries an integer id.
 */
namespace TelroZa.Dashboard
{
    public interface IFiltroItem<T> : IFiltro<T>
    {
        int Id { get; }
    }
}
