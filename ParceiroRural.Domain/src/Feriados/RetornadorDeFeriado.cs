/*
 * Builds the list of holiday dates for one year by projecting every fixed holiday onto that year
 * and adding the moving dates stored for it, keeping each date once.
 */
using ParceiroRural.Domain.Context;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Feriados
{
    internal sealed class RetornadorDeFeriado : IRetornadorDeFeriado
    {
        private readonly IParceiroRuralContext _context;

        public RetornadorDeFeriado(IParceiroRuralContext context)
        {
            _context = context;
        }

        public List<DateTime> RetornarPorAno(int ano)
        {
            // Fixed holidays need Mes and Dia set; a day that does not exist in ano, such as 29/2
            // in a non-leap year, makes the DateTime constructor throw.
            var feriadosFixos = _context.Feriados.Where(q => q.Fixo);
            var feriadosMoveis = _context.FeriadosMoveis.Where(q => q.Data.Year == ano);

            var feriados = new List<DateTime>();

            foreach (var feriado in feriadosFixos)
            {
                var data = new DateTime(ano, feriado.Mes.Value, feriado.Dia.Value);

                if (!feriados.Contains(data))
                    feriados.Add(data);
            }

            // Moving dates are appended after the fixed ones, so the list is not sorted; a moving
            // date equal to a fixed one, e.g. 25/12 in both, is added only once.
            foreach (var feriado in feriadosMoveis)
            {
                if (!feriados.Contains(feriado.Data))
                    feriados.Add(feriado.Data);
            }

            return feriados;
        }
    }
}
