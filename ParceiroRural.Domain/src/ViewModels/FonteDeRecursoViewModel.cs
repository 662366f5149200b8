/*
 * A funding source with its loan-type links. The list starts empty, so it is non-null unless
 * something sets it to null.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    public class FonteDeRecursoViewModel
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public virtual List<FonteDeRecursoTipoEmprestimoViewModel> FontesDeRecursoTipoEmprestimo { get; set; } = new List<FonteDeRecursoTipoEmprestimoViewModel>();
    }
}
