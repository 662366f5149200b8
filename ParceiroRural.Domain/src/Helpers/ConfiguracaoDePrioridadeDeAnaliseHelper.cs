/*
 * Turns analysis-priority settings into a materialised list of status, colour and priority entries
 * for a dropdown, in ascending Prioridade order.
 */
using ParceiroRural.Domain.Anexos;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class ConfiguracaoDePrioridadeDeAnaliseHelper
    {
        public static object ToDropdown(this IEnumerable<ConfiguracaoPrioridadeAnalise> configuracaoesDePrioridadeDeAnalise)
        {
            return configuracaoesDePrioridadeDeAnalise.OrderBy(q => q.Prioridade).Select(q => new { q.StatusAnexo, q.Cor, q.Prioridade }).ToList();
        }
    }
}
