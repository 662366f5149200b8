/*
 * Registry office with a description, a Comarca number and its city. The description ends the
 * generated beneficiary text, and the city stands in for registries that have none of their own.
 */
using ParceiroRural.Domain.Gerais;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    public class Oficio
    {
        public Oficio()
        {
            Matriculas = new HashSet<Matricula>();
        }

        public int Id { get; set; }
        public string Descricao { get; set; }
        public int Comarca { get; set; }

        public virtual Cidade Cidade { get; set; }
        public virtual ICollection<Matricula> Matriculas { get; set; }
    }
}
