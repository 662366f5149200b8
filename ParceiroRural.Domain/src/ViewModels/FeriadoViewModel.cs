/*
 * Describes a holiday that is either fixed to a day and month or variable. Its display text is
 * worked out when read, and any movable dates are listed in FeriadosMoveis.
 */
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class FeriadoViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Fixo { get; set; }
        public int? Dia { get; set; }
        public int? Mes { get; set; }

        /// <summary>
        /// Computed on each read, not stored. A non-fixed holiday gives "Variável". A fixed one
        /// pads both parts to two digits, so Dia 7 and Mes 9 give "07/09", and a null part prints
        /// as "00".
        /// </summary>
        public string DescricaoDaData
        {
            get
            {
                if (!Fixo)
                {
                    return "Variável";
                }

                return Dia.ToString().PadLeft(2, '0') + "/" + Mes.ToString().PadLeft(2, '0');
            }
        }

        public ICollection<FeriadoMovelViewModel> FeriadosMoveis { get; set; }
    }

    public class FeriadoMovelViewModel
    {
        public int Id { get; set; }
        public int IdFeriado { get; set; }
        public DateTime Data { get; set; }
    }
}
