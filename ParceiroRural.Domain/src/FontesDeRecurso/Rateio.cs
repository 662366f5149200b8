/*
 * Entity for an amount a FonteDeRecurso received on a given date, with the DebitoDeRateio entries
 * charged against it in a collection that starts empty.
 */
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.FontesDeRecurso
{
    public class Rateio
    {
        public int Id { get; set; }
        public int IdFonteDeRecurso { get; set; }
        public decimal Valor { get; set; }
        public DateTime DataDeRecebimento { get; set; }
        public virtual FonteDeRecurso FonteDeRecurso { get; set; }
        public virtual ICollection<DebitoDeRateio> DebitosDeRateio { get; set; } = new HashSet<DebitoDeRateio>();
    }
}
