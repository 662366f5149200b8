/*
 * Exposes analysis priority settings as an IQueryable that callers can filter further.
 */
using System.Linq;

namespace ParceiroRural.Domain.Anexos
{
    public interface IListadorDeConfiguracoesDePrioridadeDeAnalise
    {
        IQueryable<ConfiguracaoPrioridadeAnalise> Consultar();
    }
}
