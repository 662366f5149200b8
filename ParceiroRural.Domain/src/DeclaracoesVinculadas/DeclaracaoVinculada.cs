/*
 * Links a loan type to one declaration type; IdTipoEmprestimo holds the key of the loan type that
 * the virtual navigation property refers to.
 */
using ParceiroRural.Domain.DeclaracoesVinculadas.Enums;
using ParceiroRural.Domain.TiposDeEmprestimos;

namespace ParceiroRural.Domain.DeclaracoesVinculadas
{
    public class DeclaracaoVinculada
    {
        public int Id { get; set; }
        public int IdTipoEmprestimo { get; set; }
        public TipoDeDeclaracao Declaracao { get; set; }

        public virtual TipoDeEmprestimo TipoDeEmprestimo { get; set; }
    }
}
