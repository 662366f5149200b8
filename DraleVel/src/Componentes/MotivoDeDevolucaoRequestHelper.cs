/*
 * Reads the IdMotivoDeDevolucao[] field as a comma-separated list and builds one record per id,
 * all stamped with the same time and user id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Componentes
{
    public static class MotivoDeDevolucaoRequestHelper
    {
        public static List<MotivoDeDevolucaoDaAnaliseSureg> MotivosDeDevolucaoDaAnaliseSureg(this HttpRequestBase request, int idUsuario)
        {
            var dataAtual = DateTime.Now;

            // A missing field becomes an empty string and blank pieces are dropped, so no
            // selection yields an empty list.
            var motivos = (request.Form["IdMotivoDeDevolucao[]"] ?? "")
                .Split(',')
                .Where(q => !string.IsNullOrWhiteSpace(q))
                .Select(q => q.ToInt32())
                .Select(id => new MotivoDeDevolucaoDaAnaliseSureg { IdMotivoDeDevolucao = id, DataDeCricao = dataAtual, IdUsuarioQueApontou = idUsuario })
                .ToList();

            return motivos;
        }
    }
}
