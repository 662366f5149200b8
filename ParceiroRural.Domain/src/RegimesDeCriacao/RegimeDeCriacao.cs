/*
 * Holds a breeding regime: its Id, name, an optional animals-per-hectare figure and the proposal
 * data entries that refer to it.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.RegimesDeCriacao
{
    public sealed class RegimeDeCriacao
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int? AnimaisPorHectare { get; set; }
        public ICollection<DadosDaProposta> DadosDaProposta { get; set; } = new HashSet<DadosDaProposta>();
    }
}
