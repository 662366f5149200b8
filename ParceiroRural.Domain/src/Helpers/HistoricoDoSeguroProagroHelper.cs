/*
 * Version numbers are counted separately for each table. VersaoAtual takes the highest Versao
 * among the entries of that table, or 0 when there are none. So the first entry gets 1, and
 * versions 1 and 2 lead to 3.
 */
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class HistoricoDoSeguroProagroHelper
    {
        private static int VersaoAtual(this IEnumerable<HistoricoDoSeguroProagro> historicosDoSeguroProagro, TabelaDoSeguroProagro tabela)
        {
            return historicosDoSeguroProagro.Where(q => q.Tabela == tabela).OrderByDescending(q => q.Versao).FirstOrDefault()?.Versao ?? 0;
        }

        public static int ProximaVersao(this IEnumerable<HistoricoDoSeguroProagro> historicosDoSeguroProagro, TabelaDoSeguroProagro tabela)
        {
            return historicosDoSeguroProagro.VersaoAtual(tabela) + 1;
        }
    }
}
