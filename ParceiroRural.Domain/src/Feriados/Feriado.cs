/*
 * Holiday entity: when Fixo is set, Dia and Mes give its date in every year; otherwise its dates
 * for each year live in FeriadosMoveis, which starts as an empty set.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Feriados
{
    public class Feriado
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public bool Fixo { get; set; }

        public int? Dia { get; set; }

        public int? Mes { get; set; }

        public virtual ICollection<FeriadoMovel> FeriadosMoveis { get; set; } = new HashSet<FeriadoMovel>();
    }
}
