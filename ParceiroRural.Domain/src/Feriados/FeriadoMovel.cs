/*
 * One concrete date of a holiday, linked to its parent Feriado through IdFeriado.
 */
using System;

namespace ParceiroRural.Domain.Feriados
{
    public class FeriadoMovel
    {
        public int Id { get; set; }

        public int IdFeriado { get; set; }

        public DateTime Data { get; set; }

        public virtual Feriado Feriado { get; set; }
    }
}
