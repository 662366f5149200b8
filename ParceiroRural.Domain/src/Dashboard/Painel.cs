/*
 * Holds one dashboard group's name and its counters, which start as an empty list.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dashboard
{
    public sealed class Painel
    {
        public string Grupo { get; set; }
        public List<Contador> Contadores { get; set; } = new List<Contador>();
    }
}
