/*
 * An interest-rate indexer identified by a description, with the loan types that use it.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.TiposDeEmprestimos;

namespace ParceiroRural.Domain.Gerais
{
    public sealed class IndexadorDeJuros
    {
        public int Id { get; set; }
        public string Descricao { get; set; }

        public ICollection<TipoDeEmprestimo> TiposDeEmprestimo { get; set; } =
            new HashSet<TipoDeEmprestimo>();
    }
}
