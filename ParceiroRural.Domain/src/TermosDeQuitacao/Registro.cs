/*
 * One registration row of a settlement term: Numero, Matricula, Livro and Nome, tied to its term
 * through the IdTermoDeQuitacao foreign key.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ParceiroRural.Domain.TermosDeQuitacao
{
    public class Registro
    {
        public int Id { get; set; }

        public int IdTermoDeQuitacao { get; set; }

        public string Numero { get; set; }

        public string Matricula { get; set; }

        public string Livro { get; set; }

        public string Nome { get; set; }

        [ForeignKey("IdTermoDeQuitacao")]
        public virtual TermoDeQuitacao TermoDeQuitacao { get; set; }
    }
}
