/*
 * Binds one TipoDeDeclaracao to a loan type through IdTipoEmprestimo.
 */
using ParceiroRural.Domain.DeclaracoesVinculadas.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class DeclaracaoVinculadaViewModel
    {
        public int Id { get; set; }
        public int IdTipoEmprestimo { get; set; }
        public TipoDeDeclaracao Declaracao { get; set; }
    }
}
