/*
 * Join entity linking one FonteDeRecurso to one TipoDeEmprestimo by key; SalvadorDeFonteDeRecurso
 * treats an Id of 0 as not yet stored.
 */
using ParceiroRural.Domain.TiposDeEmprestimos;

namespace ParceiroRural.Domain.FontesDeRecurso
{
    public class FonteDeRecursoTipoEmprestimo
    {
        public int Id { get; set; }
        public int IdFonteDeRecurso { get; set; }
        public int IdTipoEmprestimo { get; set; }
        public virtual FonteDeRecurso FonteDeRecurso { get; set; }
        public virtual TipoDeEmprestimo TipoDeEmprestimo { get; set; }
    }
}
