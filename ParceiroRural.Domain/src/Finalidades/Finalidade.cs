/*
 * Gives a named, coded purpose under a single loan type, linked by IdTipoEmprestimo, and reaches
 * the proposals using it through a virtual collection.
 */
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeEmprestimos;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Finalidades
{
    public class Finalidade
    {
        public int Id { get; set; }
        public int IdTipoEmprestimo { get; set; }
        public string Nome { get; set; }
        public string Codigo { get; set; }

        public virtual TipoDeEmprestimo TipoDeEmprestimo { get; set; }
        public virtual ICollection<Proposta> Propostas { get; set; }
    }
}
