using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DraleVel.Enumeradores;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Componentes
{
    public static class SistemaDeProducaoRequestHelper
    {
        /// <summary>
        /// The production systems chosen in the Sureg analysis: one drop-down per
        /// TipoDeSistemaDeProducao, named after the enum member, whose value is the system id
        /// (blank when none is chosen).
        /// </summary>
        public static IEnumerable<AnaliseSuregSistemaDeProducao> AnaliseSuregSistemasDeProducao(HttpRequestBase request)
        {
            return Enum.GetNames(typeof(TipoDeSistemaDeProducao))
                .Select(nome => request.Form[nome].ToInt32(0))
                .Where(id => id > 0)
                .Select(id => new AnaliseSuregSistemaDeProducao { IdSistemaDeProducao = id })
                .ToList();
        }
    }
}
