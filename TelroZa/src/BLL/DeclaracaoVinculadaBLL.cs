/*
 * Loads, as a materialized list, the linked declarations for one loan type.
 */
using System.Collections.Generic;
using System.Linq;
using DraleVel.Enumeradores;
using TelroZa.Context;
using TelroZa.Models;
using PrivatraUtil3;

namespace TelroZa.BLL
{
    public static class DeclaracaoVinculadaBLL
    {
        public static List<DeclaracaoVinculada> ListarPorTipoEmprestimo(int idTipoEmprestimo)
        {
            // ToList runs the query immediately.
            return BancoDados.GetDataContext().DeclaracaoVinculadas.Where(t => t.IdTipoEmprestimo == idTipoEmprestimo).ToList();
        }
    }
}
