/*
 * Contract for one dashboard entry: filter id, priority flag, count, group and description.
 */
namespace TelroZa.Dashboard
{
    public interface IDashboardItem
    {
        int IdFiltro { get; }

        bool Prioridade { get; }

        int Quantidade { get; }

        string Grupo { get; }

        string Descricao { get; }
    }
}
